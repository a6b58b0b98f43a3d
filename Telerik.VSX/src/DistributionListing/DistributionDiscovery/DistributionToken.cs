using System;
using System.Collections.Generic;
using System.IO;
using Telerik.VSX.Internal;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// One distribution found: a folder holding the product's assemblies, named by its main one.
    /// </summary>
    public class DistributionToken
    {
        public DistributionToken(string title, DistributionKind kind, DistributionConfiguration configuration, AssemblyWrap mainAssembly, string folder)
        {
            Title = title;
            Kind = kind;
            Configuration = configuration;
            MainAssembly = mainAssembly;
            Folder = folder;
        }

        public string Title { get; private set; }

        /// <summary>
        /// The main assembly's version.
        /// </summary>
        public Version Version
        {
            get { return MainAssembly.AssemblyName.Version; }
        }

        public DistributionKind Kind { get; private set; }

        public DistributionConfiguration Configuration { get; private set; }

        public AssemblyWrap MainAssembly { get; private set; }

        /// <summary>
        /// The binary folder holding the main assembly.
        /// </summary>
        public string Folder { get; private set; }

        /// <summary>
        /// The main assembly's path.
        /// </summary>
        public string GetLoadInformation()
        {
            return MainAssembly.Path;
        }

        /// <summary>
        /// Every assembly (*.dll) of the folder.
        /// </summary>
        public IList<AssemblyWrap> GetAssemblies()
        {
            List<AssemblyWrap> assemblies = new List<AssemblyWrap>();
            foreach (string file in Directory.GetFiles(Folder, "*.dll"))
            {
                assemblies.Add(AssemblyWrap.FromFile(file));
            }

            return assemblies;
        }
    }
}
