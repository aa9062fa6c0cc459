namespace Dorsaren.Domain.License
{
    /// <summary>
    /// Knows this machine's client id and checks a licence's client id against it.
    /// </summary>
    public interface IClientIdVerifier
    {
        bool Verify(string clientId);

        string GetClientId();
    }
}
