/*
 * Carries one recipient name as event data; the name is set in the constructor and read-only
 * afterwards.
 */
using System;

namespace Dorsaren.Domain.Invite
{
    public class SendingErrorEventArgs : EventArgs
    {
        public string Recipient { get; private set; }

        public SendingErrorEventArgs(string recipientName)
        {
            Recipient = recipientName;
        }
    }
}
