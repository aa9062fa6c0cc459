namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Called when a model has finished loading its data from the server.
    /// </summary>
    public delegate void LoadFromServerComletedHandler(object sender, LoadFromServerCompletedEventArgs e);
}
