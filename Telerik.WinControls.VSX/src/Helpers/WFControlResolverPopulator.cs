/*
 * Registers this assembly with the shared TypeResolver before running the base populator, so this
 * assembly's types are already in the resolver when the base populator runs.
 */
using Telerik.VSX.Controls;
using Telerik.VSX.Internal;

namespace Telerik.WinControls.VSX.Helpers
{
    class WFControlResolverPopulator
    {
        public static void PopulateControlResolver()
        {
            TypeResolver.Instance.SafeAddAssembly(typeof(WFControlResolverPopulator).Assembly);
            BaseControlResolverPopulator.PopulateControlResolver();
        }
    }
}
