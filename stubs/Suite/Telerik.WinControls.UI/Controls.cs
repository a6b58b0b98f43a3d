// Stand-in for the control suite's UI controls (Telerik.WinControls.UI.dll): two plain controls on the suite's base control.
namespace Telerik.WinControls.UI
{
    public class RadButton : RadControl
    {
    }

    public class RadLabel : RadControl
    {
    }
}
