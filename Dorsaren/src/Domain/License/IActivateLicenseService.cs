namespace Dorsaren.Domain.License
{
    /// <summary>
    /// Activates a licence with the server in the background and reports through AsyncCallback.
    /// </summary>
    public interface IActivateLicenseService
    {
        ActivateLicenseCallback AsyncCallback { get; set; }

        void ActivateLicense(string activationCode);
    }
}
