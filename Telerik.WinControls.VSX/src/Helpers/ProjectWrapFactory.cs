/*
 * Exposes one lazily created factory, handing its base class a delegate that builds a new
 * ProjectWrap around whatever project it receives.
 */
using Telerik.VSX.Internal.ProjectManagement;
using EnvDTE;

namespace Telerik.WinControls.VSX.Helpers
{
    /// <summary>
    /// Default factory for project wrappers
    /// </summary>
    class ProjectWrapFactory : ProjectWrapFactoryBase<ProjectWrap>
    {
        private static ProjectWrapFactory instance;

        /// <summary>
        /// Static delegate given to the base constructor, so every factory instance uses the same
        /// wrapping rule.
        /// </summary>
        private static ProjectWrapCreator<ProjectWrap> createWizardProject = (p) => new ProjectWrap(p);
        
        private ProjectWrapFactory()
            :base(createWizardProject)
        {
        }

        /// <summary>
        /// Gets the factory's only instance
        /// </summary>
        public static ProjectWrapFactory Instance
        {
            get
            {
                // Built on the first read of Instance; later reads return that same object.
                if (instance == null)
                {
                    instance = new ProjectWrapFactory();
                }

                return instance;
            }
        }
    }
}
