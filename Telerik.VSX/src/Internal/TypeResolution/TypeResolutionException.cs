using System;

namespace Telerik.VSX.Internal.TypeResolution
{
    /// <summary>
    /// Thrown when a type name resolves to no type of the added assemblies.
    /// </summary>
    public class TypeResolutionException : Exception
    {
        public TypeResolutionException(string typeName)
            : base(string.Format("The type '{0}' was not found in the assemblies added to the type resolver.", typeName))
        {
        }
    }
}
