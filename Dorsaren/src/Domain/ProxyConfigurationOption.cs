namespace Dorsaren.Domain
{
    /// <summary>
    /// How the connection to the server finds its proxy. Null means not configured.
    /// </summary>
    public enum ProxyConfigurationOption
    {
        Null = 0,
        NoProxy,
        AutoDetect,
        Manual
    }
}
