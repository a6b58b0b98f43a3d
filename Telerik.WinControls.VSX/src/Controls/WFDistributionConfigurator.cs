/*
 * Builds the distribution configurator's assembly filter from the base constraints plus a runtime
 * filter for the project's target framework. InitModel must run first, because it stores the
 * framework that GetAssemblyFilter later passes to SupportedTargetRuntimeFilter.
 */
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.DistributionListing;

namespace Telerik.WinControls.VSX.Controls
{
    class WFDistributionConfigurator : Telerik.VSX.Controls.DistributionConfigurator
    {
        // this constructor is not supposed to be called in the wizard, it's a stub for passing argument through inheritance
        public WFDistributionConfigurator(Telerik.VSX.WizardEngine.Configuration.FieldInfo fieldInfo)
            : base(fieldInfo)
        { }

        private TargetFramework targetFramework;
        protected override void InitModel(Telerik.WizardFramework.IPropertyDataDictionary allPropertyValues, WizardContext context)
        {
            // Stored before base.InitModel, so the field is already set if the base initialisation
            // asks for the assembly filter.
            this.targetFramework = context.GetTargetFramework();
            base.InitModel(allPropertyValues, context);
        }
        
        protected override IAssemblyFilter GetAssemblyFilter()
        {
            // Until InitModel runs, targetFramework holds its default value.
            CompositeAssemblyFilter result =  new CompositeAssemblyFilter 
			{ 
				AssemblyFilters = 
				{
					this.DistributionConstraints,
					new SupportedTargetRuntimeFilter(this.targetFramework)					
				}
			};

            return result;
        }
    }
}
