// Stand-in for the control suite's base control (Telerik.WinControls.dll): a plain WinForms control.
namespace Telerik.WinControls
{
    public class RadControl : System.Windows.Forms.Control
    {
    }
}
