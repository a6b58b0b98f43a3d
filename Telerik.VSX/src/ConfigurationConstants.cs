namespace Telerik.VSX
{
    /// <summary>
    /// The base of a product's configuration constants; each product derives its own and adds its values.
    /// </summary>
    public class ConfigurationConstants
    {
    }
}
