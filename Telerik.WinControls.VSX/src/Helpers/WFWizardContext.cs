/*
 * The wizard context for this product. It optionally accepts a target framework, creates a new
 * WFConfiguration whenever the base asks for configuration, and reports the shared WFProductInfo
 * instance as its product.
 */
using System;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.Helpers;
using Telerik.VSX.WizardFramework;

namespace Telerik.WinControls.VSX.Helpers
{
    class WFWizardContext : WizardContextUIComponentsBase
    {
        public WFWizardContext(IProjectWrap project, IServiceProvider serviceProvider) : base(project, serviceProvider) { }

				public WFWizardContext(IProjectWrap project, IServiceProvider serviceProvider, TargetFramework targetFramework) : base(project, serviceProvider, targetFramework) { }

        protected override Telerik.VSX.ConfigurationBase CreateConfiguration()
        {
            return new WFConfiguration();
        }

        protected override ProductInfo GetProductInfo()
        {
            return WFProductInfo.Get();
        }
    }
}
