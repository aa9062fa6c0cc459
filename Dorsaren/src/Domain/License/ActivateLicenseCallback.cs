namespace Dorsaren.Domain.License
{
    /// <summary>
    /// Reports whether a licence activation succeeded.
    /// </summary>
    public delegate void ActivateLicenseCallback(bool activated);
}
