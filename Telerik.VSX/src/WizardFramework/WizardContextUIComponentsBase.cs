using System;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;

namespace Telerik.VSX.WizardFramework
{
    /// <summary>
    /// A wizard context whose target framework is the one given, or else the runtime of the
    /// distribution assemblies the project takes; without a project (the toolbox) .NET 4.0.
    /// </summary>
    public abstract class WizardContextUIComponentsBase : WizardContext
    {
        private readonly TargetFramework? targetFramework;

        protected WizardContextUIComponentsBase(IProjectWrap project, IServiceProvider serviceProvider)
            : base(project, serviceProvider)
        {
        }

        protected WizardContextUIComponentsBase(IProjectWrap project, IServiceProvider serviceProvider, TargetFramework targetFramework)
            : base(project, serviceProvider)
        {
            this.targetFramework = targetFramework;
        }

        public override TargetFramework GetTargetFramework()
        {
            if (targetFramework.HasValue)
            {
                return targetFramework.Value;
            }
            return Project == null ? TargetFramework.Net40 : ((IProjectWrapUIComponents)Project).DistributionTargetFramework;
        }
    }
}
