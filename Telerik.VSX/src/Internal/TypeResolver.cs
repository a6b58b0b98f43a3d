using System;
using System.Collections.Generic;
using System.Reflection;
using Telerik.VSX.Internal.TypeResolution;

namespace Telerik.VSX.Internal
{
    /// <summary>
    /// Resolves the type names that scenario files give (controls, filters, actions) from the
    /// assemblies added, in the order they were added, so that a product's classes win over
    /// same-named framework bases when the product's assembly is added first.
    /// </summary>
    public class TypeResolver
    {
        private static readonly TypeResolver instance = new TypeResolver();

        private readonly List<Assembly> assemblies = new List<Assembly>();

        public static TypeResolver Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Adds the assembly unless it is already there.
        /// </summary>
        public void SafeAddAssembly(Assembly assembly)
        {
            if (!assemblies.Contains(assembly))
            {
                assemblies.Add(assembly);
            }
        }

        /// <summary>
        /// The type of that full name, or else the first type of that short name.
        /// </summary>
        /// <exception cref="TypeResolutionException">No added assembly holds such a type.</exception>
        public Type ResolveType(string name)
        {
            foreach (Assembly assembly in assemblies)
            {
                Type type = assembly.GetType(name);
                if (type != null)
                {
                    return type;
                }

                foreach (Type candidate in assembly.GetTypes())
                {
                    if (candidate.Name == name)
                    {
                        return candidate;
                    }
                }
            }

            throw new TypeResolutionException(name);
        }
    }
}
