namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// Reports the subscriptions loaded from the server.
    /// </summary>
    public delegate void LoadCallback(SubscriptionRepositoryStatus status, Subscriptions subscriptions);
}
