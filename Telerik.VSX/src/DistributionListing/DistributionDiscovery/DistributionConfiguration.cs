using System.Reflection;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// The build configuration of a distribution, as its main assembly states it.
    /// </summary>
    public class DistributionConfiguration
    {
        private readonly string name;

        public DistributionConfiguration(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Reads the AssemblyConfiguration attribute of the assembly file (empty when it has none).
        /// </summary>
        public static DistributionConfiguration FromAssemblyFile(string path)
        {
            object[] attributes = Assembly.LoadFile(path).GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
            return new DistributionConfiguration(attributes.Length > 0 ? ((AssemblyConfigurationAttribute)attributes[0]).Configuration : string.Empty);
        }

        public override string ToString()
        {
            return name;
        }
    }
}
