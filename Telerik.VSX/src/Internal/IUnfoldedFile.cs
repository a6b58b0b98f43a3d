namespace Telerik.VSX.Internal
{
    /// <summary>
    /// A file whose content has been produced (for example from a template) and can be saved.
    /// </summary>
    public interface IUnfoldedFile
    {
        string Content { get; }

        void Save(string path);
    }
}
