using Telerik.VSX.Internal;

namespace Telerik.VSX.Controls
{
    /// <summary>
    /// Makes the framework's own pages, filters and actions resolvable by the names scenario files
    /// give them.
    /// </summary>
    public static class BaseControlResolverPopulator
    {
        public static void PopulateControlResolver()
        {
            TypeResolver.Instance.SafeAddAssembly(typeof(BaseControlResolverPopulator).Assembly);
        }
    }
}
