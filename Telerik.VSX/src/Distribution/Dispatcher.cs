using System.Collections.Generic;
using Telerik.WizardFramework;

namespace Telerik.VSX.Distribution
{
    /// <summary>
    /// Passes wizard data between the framework's parts.
    /// </summary>
    public static class Dispatcher
    {
        /// <summary>
        /// Copies every value of source into target, replacing values of the same name.
        /// </summary>
        public static void MergePropertyData(IPropertyDataDictionary target, IPropertyDataDictionary source)
        {
            foreach (KeyValuePair<string, PropertyData> pair in source)
            {
                target[pair.Key] = pair.Value;
            }
        }
    }
}
