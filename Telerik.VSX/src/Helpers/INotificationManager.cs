namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Tells the user something, such as that a newer version is available.
    /// </summary>
    public interface INotificationManager
    {
        void Notify(string message);
    }
}
