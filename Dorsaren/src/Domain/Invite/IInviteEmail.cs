namespace Dorsaren.Domain.Invite
{
    /// <summary>
    /// An invitation mail that can be sent at once or shown to the user first.
    /// </summary>
    public interface IInviteEmail
    {
        event InviteEmail.SendingErrorHandler SendingError;

        void Send();

        void Display();
    }
}
