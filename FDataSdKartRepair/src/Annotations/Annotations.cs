using System;

namespace FDataSdKartRepair.Annotations {
  /// <summary>
  /// Indicates that the value of the marked type (or its derivatives) 
  /// cannot be compared using '==' or '!=' operators and <c>Equals()</c> 
  /// should be used instead. However, using '==' or '!=' for comparison 
  /// with <c>null</c> is always permitted.
  /// </summary>
  /// <example><code>
  /// <para>[CannotApplyEqualityOperator]</para>
  /// <para>class NoEquality { }</para>
  /// <para>class UsesNoEquality {</para>
  /// <para>  void Test() {</para>
  /// <para>    var ca1 = new NoEquality();</para>
  /// <para>    var ca2 = new NoEquality();</para>
  /// <para>    if (ca1 != null) { // OK</para>
  /// <para>      bool condition = ca1 == ca2; // Warning</para>
  /// <para>    }</para>
  /// <para>  }</para>
  /// <para>}</para>
  /// </code></example>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct |
                  AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
  public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }

  /// <summary>
  /// When applied to a target attribute, specifies a requirement for any type marked
  /// with the target attribute to implement or inherit specific type or types.
  /// </summary>
  /// <example><code>
  /// <para>[BaseTypeRequired(typeof(IComponent)] // Specify requirement</para>
  /// <para>public class ComponentAttribute : Attribute { }</para>
  /// <para> </para>
  /// <para>[Component] // ComponentAttribute requires implementing IComponent interface</para>
  /// <para>public class MyComponent : IComponent { }</para>
  /// </code></example>
  [BaseTypeRequired(typeof(Attribute))]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
  public sealed class BaseTypeRequiredAttribute : Attribute {
    /// <summary>
    /// Names the type that classes marked with the target attribute must derive from or implement.
    /// Only analysis tools read it, and nothing at runtime enforces it.
    /// </summary>
    public BaseTypeRequiredAttribute([NotNull] Type baseType) {
      BaseType = baseType;
    }

    /// <summary>
    /// NotNull is a marker for analysis only; the constructor stores null without checking.
    /// </summary>
    [NotNull]
    public Type BaseType { get; private set; }
  }

  /// <summary>
  /// Indicates that the value of the marked element could be <c>null</c> sometimes, 
  /// so the check for <c>null</c> is necessary before its usage
  /// </summary>
  /// <example><code>
  /// <para>[CanBeNull] public object Test() { return null; }</para>
  /// <para>public void UseTest() {</para>
  /// <para>  var p = Test();</para>
  /// <para>  var s = p.ToString(); // Warning: Possible 'System.NullReferenceException'</para>
  /// <para>}</para>
  /// </code></example>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter |
    AttributeTargets.Delegate,
    AllowMultiple = false, Inherited = true)]
  public sealed class CanBeNullAttribute : Attribute { }

  /// <summary>
  /// Indicates that the value of the marked element could never be <c>null</c>
  /// </summary>
  /// <example><code>
  /// <para>[NotNull] public object Foo() {</para>
  /// <para>  return null; // Warning: Possible 'null' assignment</para>
  /// <para>}</para>
  /// </code></example>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter |
    AttributeTargets.Delegate,
    AllowMultiple = false, Inherited = true)]
  public sealed class NotNullAttribute : Attribute { }

  /// <summary>
  /// Indicates that the marked method builds a string by a format pattern and arguments.
  /// The parameter named by <see cref="FormatParameterName"/> holds the format string.
  /// </summary>
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public sealed class StringFormatMethodAttribute : Attribute {
    /// <summary>
    /// The name must match one of the marked method's parameters so analysers can find the format
    /// string. It is stored as given.
    /// </summary>
    public StringFormatMethodAttribute(string formatParameterName) { FormatParameterName = formatParameterName; }

    public string FormatParameterName { get; private set; }
  }

  /// <summary>
  /// Indicates that the function argument should be string literal and match one of the parameters
  /// of the caller function. For example, ReSharper annotates the parameter of 
  /// <see cref="M:System.ArgumentNullException.#ctor(string,string)"/>
  /// </summary>
  /// <example><code>
  /// <para>void Foo(string param) {</para>
  /// <para>  if (param == null)</para>
  /// <para>    throw new ArgumentNullException("par"); // Warning: Cannot resolve symbol</para>
  /// <para>}</para>
  /// </code></example>
  [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
  public sealed class InvokerParameterNameAttribute : Attribute { }

  /// <summary>
  /// Indicates that the marked method is used to notify that a property value has changed.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute {
    /// <summary>
    /// With this constructor, ParameterName stays null.
    /// </summary>
    public NotifyPropertyChangedInvocatorAttribute() { }
    /// <summary>
    /// parameterName names the argument that carries the changed property's name.
    /// </summary>
    public NotifyPropertyChangedInvocatorAttribute(string parameterName) { ParameterName = parameterName; }

    public string ParameterName { get; private set; }
  }

  /// <summary>
  /// Indicates whether the marked element should be localized or not.
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class LocalizationRequiredAttribute : Attribute {
    /// <summary>
    /// Same as passing true, meaning the element requires localization.
    /// </summary>
    public LocalizationRequiredAttribute() : this(true) { }
    public LocalizationRequiredAttribute(bool required) { Required = required; }

    /// <summary>
    /// Set only by the constructors.
    /// </summary>
    public bool Required { get; private set; }
  }
}
