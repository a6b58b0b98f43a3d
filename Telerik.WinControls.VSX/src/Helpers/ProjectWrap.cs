/*
 * Wraps a DTE project with two answers the extension needs: whether it is a supported project, and
 * where the style builder for its referenced controls version lives. Both answers are computed on
 * first read and cached behind a flag, and ResetReferenceDependencies clears the flags so that the
 * next read recomputes them. The style builder lookup runs the product's distribution search and
 * keeps installed or retargeted distributions whose version equals the referenced assembly's. It
 * then probes their folder for the executable through a replaceable FileOperator.
 */
using VSLangProj;
using System.Reflection;
using EnvDTE;
using System.Collections.Generic;
using Telerik.VSX.ProjectListing;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.Internal;
using Telerik.VSX.WizardEngine;
using Telerik.WinControls.VSX.AssemblyDiscovery;
using Telerik.VSX.DistributionListing.DistributionDiscovery;

namespace Telerik.WinControls.VSX.Helpers
{
    class ProjectWrap : ProjectWrapUIComponentsBase
    {
        private string styleBuilderPath;
        private bool isSupportedProject;

        /// <summary>
        /// These flags, rather than a null check, mark the caches as filled, because null and false
        /// are valid cached results.
        /// </summary>
        private bool styleBuilderPathSet = false;
        private bool isSupportedProjectSet = false;

        IFileOperator fileOperator;

        public ProjectWrap(EnvDTE.Project dteProject)
            : base(dteProject)
        { }
        public override bool IsSupportedProject
        {
            get
            {
                // Without a DTE project nothing is cached and false is returned, so a later read
                // can still compute the answer.
                if (!isSupportedProjectSet && this.DteProject != null)
                {
                    this.isSupportedProject = GetIsSupportedProject();
                    this.isSupportedProjectSet = true;
                }

                return this.isSupportedProject;
            }
        }

        public string StyleBuilderPath
        {
            get
            {
                if (!styleBuilderPathSet)
                {
                    // The flag is raised before the search runs, so a null result is cached too,
                    // and the search is not repeated until the flags are reset.
                    styleBuilderPathSet = true;
                    styleBuilderPath = GetStyleBuilderPath();
                }

                return styleBuilderPath;
            }
        }

        public override string TelerikControlsAssemblyName
        {
            get
            {
                return ConfigurationConstants.WinControlsAssemblyName;
            }
        }

		public override TargetFramework DistributionTargetFramework
		{
			get
			{
				// A fixed value, whatever framework the project itself targets.
				return TargetFramework.Net40;
			}
		}

        /// <summary>
        /// Both cached answers depend on the project's references, so they are dropped together.
        /// </summary>
        protected override void ResetReferenceDependencies()
        {
            this.styleBuilderPathSet = false;
            this.isSupportedProjectSet = false;
        }

        #region private stuff
        /// <summary>
        /// Created lazily as a FileOperator; the virtual property and its setter let a subclass or
        /// a test supply another IFileOperator before the first style builder lookup.
        /// </summary>
        protected virtual IFileOperator FileOperator
        {
            get
            {
                if (this.fileOperator == null)
                {
                    this.fileOperator = new FileOperator();
                }

                return this.fileOperator;
            }
            set
            {
                this.fileOperator = value;
            }
        }

        private string GetStyleBuilderPath()
        {
            // first let's get the assembly version we are using
            ProjectAssemblyReferenceBase telerikControlsReference = GetAssemblyReference(TelerikControlsAssemblyName);
            // A project without the Telerik.WinControls reference has no style builder.
            if (telerikControlsReference == null)
            {
                return null;
            }
            AssemblyWrap telerikControlsAssemblyWrap = telerikControlsReference.GetAssemblyReference();

            DistributionSearcher distributionSearcher = new WFDistributionSearcher();
            IList<DistributionToken> tokens = distributionSearcher.GetDistributions();

            // ApplyTo is given the token list itself and its result is not kept, so the loop runs
            // over whatever the filter leaves in tokens.
            var distinctFilterer = new DistinctAssemblyWrapFilterer();
            distinctFilterer.ApplyTo(tokens);

            foreach (DistributionToken token in tokens)
            {
                // we need only installations. In addition, the distribution which contains the same assembly version as we're using
                // will contain VSB too
                if (token.Kind == DistributionKind.Installation || token.Kind == DistributionKind.Retargeted)
                {
                    if (token.Version == telerikControlsAssemblyWrap.AssemblyName.Version)
                    {
                        // ok, this is what we need. We must find the VSB in this installation
                        string assemblyPath = FileOperator.GetDirectoryName(token.GetLoadInformation());

                        // For example, load information in folder D\Bin gives
                        // D\Bin\VisualStyleBuilder.exe; if that file is missing, the loop moves on
                        // to the next matching distribution.
                        string styleBuilderPath = FileOperator.CombinePath(assemblyPath, ConfigurationConstants.StyleBuilderExecutableFileName);

                        if (FileOperator.CheckExists(styleBuilderPath))
                        {
                            return styleBuilderPath;
                        }
                    }
                }
            }

            // Returns null when no matching distribution has the executable, which keeps the style
            // builder command hidden.
            return null;
        }

        private bool GetIsSupportedProject()
        {
            // The project must match one of two project-type GUIDs; any other project type is
            // unsupported.
            if (!this.CheckIsProjectOfType("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") && !this.CheckIsProjectOfType("{F184B08F-C81C-45F6-A57F-5ABD9991F28F}"))
            {
                return false;
            }

            // Only Windows executable output qualifies, so class libraries are rejected.
            if (this.ProjectOutputType != prjOutputType.prjOutputTypeWinExe)
            {
                return false;
            }

            // WinForms dependency.
            if (this.GetAssemblyReference(ConfigurationConstants.WinFormsAssemblyName) == null)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
