using System;
using Telerik.VSX.Helpers;
using Telerik.VSX.Internal.ProjectManagement;

namespace Telerik.VSX.WizardEngine
{
    /// <summary>
    /// What a wizard's pages and actions work with: the project, the host, the product's
    /// configuration and the log.
    /// </summary>
    public abstract class WizardContext
    {
        private ConfigurationBase configuration;
        private ProductInfo productInfo;
        private LogService logService;

        protected WizardContext(IProjectWrap project, IServiceProvider serviceProvider)
        {
            Project = project;
            ServiceProvider = serviceProvider;
        }

        /// <summary>
        /// The project the wizard works on; null while there is none (a new project, the toolbox).
        /// </summary>
        public IProjectWrap Project { get; private set; }

        public IServiceProvider ServiceProvider { get; private set; }

        public EnvDTE.DTE DTE
        {
            get { return (EnvDTE.DTE)ServiceProvider.GetService(typeof(EnvDTE.DTE)); }
        }

        /// <summary>
        /// The product's configuration, created once.
        /// </summary>
        public ConfigurationBase Configuration
        {
            get
            {
                if (configuration == null)
                {
                    configuration = CreateConfiguration();
                }

                return configuration;
            }
        }

        public ProductInfo ProductInfo
        {
            get
            {
                if (productInfo == null)
                {
                    productInfo = GetProductInfo();
                }

                return productInfo;
            }
        }

        public LogService LogService
        {
            get
            {
                if (logService == null)
                {
                    logService = new LogService(DTE, ProductInfo.Name);
                }

                return logService;
            }
        }

        protected abstract ConfigurationBase CreateConfiguration();

        protected abstract ProductInfo GetProductInfo();

        /// <summary>
        /// The runtime the project targets.
        /// </summary>
        public virtual TargetFramework GetTargetFramework()
        {
            return Project.TargetFramework;
        }

        /// <summary>
        /// Binds the context to another project, such as the one a new-project wizard created.
        /// </summary>
        public virtual void Reinitialize(IProjectWrap project)
        {
            Project = project;
        }
    }
}
