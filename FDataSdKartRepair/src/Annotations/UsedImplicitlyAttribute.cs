using System;

namespace FDataSdKartRepair.Annotations {
  /// <summary>
  /// Indicates that the marked symbol is used implicitly (e.g. via reflection), so it should not
  /// be marked as unused.
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class UsedImplicitlyAttribute : Attribute { }
}
