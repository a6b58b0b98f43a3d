/*
 * Holds one eagerly created product description, built from the product name, product code and
 * icon resource; the private constructor leaves Get as the only way to reach it.
 */
using Telerik.VSX.Helpers;

namespace Telerik.WinControls.VSX.Helpers
{
    class WFProductInfo : ProductInfo
    {
        private static WFProductInfo instance = new WFProductInfo();

        public static ProductInfo Get()
        {
            return instance;
        }

        private WFProductInfo()
            : base(GlobalConstants.RadControlsForWinFormsProductName, GlobalConstants.RadControlsForWinFormsProductCode, Properties.Resources.ProductIcon)
        { }
    }
}
