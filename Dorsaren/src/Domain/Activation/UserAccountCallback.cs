namespace Dorsaren.Domain.Activation
{
    /// <summary>
    /// Reports the outcome of a user account lookup or creation.
    /// </summary>
    public delegate void UserAccountCallback(UserAccountStatus status);
}
