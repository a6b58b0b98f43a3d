using System.Drawing;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// A product's display name, code (as the update feed names it) and icon.
    /// </summary>
    public class ProductInfo
    {
        public ProductInfo(string name, string code, Icon icon)
        {
            Name = name;
            Code = code;
            Icon = icon;
        }

        public string Name { get; private set; }

        public string Code { get; private set; }

        public Icon Icon { get; private set; }
    }
}
