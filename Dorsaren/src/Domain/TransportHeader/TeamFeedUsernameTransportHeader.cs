/*
 * Supplies the start and end markers that enclose a team feed username in an internet header; the
 * TransportHeader base class obtains them through these two overrides.
 */
namespace Dorsaren.Domain.TransportHeader
{
    public class TeamFeedUsernameTransportHeader : TransportHeader
    {
        private const string internetHeaderTeamFeedUsernamePrefix = "x-teamfeed-username-start(";
        private const string internetHeaderTeamFeedUsernameSuffix = ")x-teamfeed-username-end";

        protected override string GetInternetHeaderPrefix()
        {
            return internetHeaderTeamFeedUsernamePrefix;
        }

        protected override string GetInternetHeaderSuffix()
        {
            return internetHeaderTeamFeedUsernameSuffix;
        }
    }
}
