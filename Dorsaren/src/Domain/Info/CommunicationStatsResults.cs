namespace Dorsaren.Domain.Info
{
    /// <summary>
    /// How many mails were received from, sent to and copied to a contact.
    /// </summary>
    public class CommunicationStatsResults
    {
        public int received;
        public int sent;
        public int CCed;
    }
}
