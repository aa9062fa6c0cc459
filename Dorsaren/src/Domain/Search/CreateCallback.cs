namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// Reports the outcome of creating a subscription on the server.
    /// </summary>
    public delegate void CreateCallback(SubscriptionRepositoryStatus status, Subscription subscription);
}
