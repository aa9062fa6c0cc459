using System.Net;

namespace Dorsaren.Domain.Group.Message
{
    /// <summary>
    /// Reports the server's answer to tagging a group message.
    /// </summary>
    public delegate void TagGroupMessageCallback(HttpStatusCode status, string groupEmail, string messageId);
}
