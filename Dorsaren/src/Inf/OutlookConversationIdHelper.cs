using System;

namespace Dorsaren.Inf
{
    /// <summary>
    /// Gives the id shared by every message of one conversation.
    /// </summary>
    public static class OutlookConversationIdHelper
    {
        /// <summary>
        /// A ConversationIndex starts with a 22-byte header (a reserved byte, a 5-byte time stamp
        /// and a 16-byte GUID) set by the first message; each reply only appends 5-byte blocks.
        /// </summary>
        private const int HeaderHexLength = 44;

        /// <summary>
        /// The header of the item's ConversationIndex in upper-case hex, or an empty string when the
        /// item has no conversation index (e.g. contacts).
        /// </summary>
        public static string GetConversationID(object outlookItem)
        {
            if (outlookItem == null)
            {
                return string.Empty;
            }

            string index;
            try
            {
                index = Utils.OLLateBoundPropertyGetHelper(outlookItem, "ConversationIndex", true) as string;
            }
            catch (MissingMemberException)
            {
                // The item kind has no conversation index.
                return string.Empty;
            }

            if (string.IsNullOrEmpty(index))
            {
                return string.Empty;
            }
            index = index.ToUpperInvariant();
            return index.Length > HeaderHexLength ? index.Substring(0, HeaderHexLength) : index;
        }
    }
}
