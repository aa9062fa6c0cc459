namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// Reports the outcome of deleting subscriptions on the server.
    /// </summary>
    public delegate void DeleteCallback(SubscriptionRepositoryStatus status);
}
