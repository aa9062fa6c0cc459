namespace Dorsaren
{
    /// <summary>
    /// One step of the add-in's startup, run by <see cref="StartupErrorHandler.Execute"/>.
    /// </summary>
    public delegate void StartupCodeBlock();
}
