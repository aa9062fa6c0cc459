/*
 * Writes a user name into an item as an RFC 822 transport header, using a new
 * TeamFeedUsernameTransportHeader for each call.
 */
using Dorsaren.Domain.TransportHeader;

namespace Dorsaren.Domain
{
    public class TravelingTeamFeedUsername
    {
        public static void Add(object item, string userName)
        {
            TeamFeedUsernameTransportHeader transportHeader = new TeamFeedUsernameTransportHeader();
            transportHeader.AddRfc822Header(item, userName);
        }
    }
}
