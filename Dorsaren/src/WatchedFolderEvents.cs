using System;
using AddinExpress.MSO;
using Dorsaren.Domain;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Domain.TagAutoAssignment;
using log4net;

namespace Dorsaren
{
    /// <summary>
    /// Processes mail arriving in the Inbox or in a watched folder: the tags that traveled with the
    /// message are applied, the user's auto-assignment rules run, and watched or muted
    /// conversations are followed. Items are queued and handled after the inbox processing delay,
    /// as for the sent folder.
    /// </summary>
    public class WatchedFolderEvents : WatchedSentFolderEvents
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const string ProcessedFlag = "true";

        public WatchedFolderEvents(ADXAddinModule module) : base(module)
        {
        }

        protected override void ProcessQueuedItem(object item)
        {
            // An item moved on from one watched folder to another is handled only once.
            if (ProcessedFlag.Equals(MAPIProperty.OLGetDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.TravellingTagsProcessed, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8) as string))
            {
                log.Info("Item already processed");
                return;
            }
            MAPIProperty.OLAddDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.TravellingTagsProcessed, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8, ProcessedFlag);
            Utils.SaveItem(item, false);

            TravelingTag.ParseItemObjectForTagline(item);

            // The actions of tags that came with the message run now only where the tag says so;
            // the others wait in the deferred inbox actions until the user confirms them.
            string travelingTags = Tags.GetTagsFromItem(item);
            if (!string.IsNullOrEmpty(travelingTags))
            {
                TagActions.ExecuteActions(item, travelingTags, TagActions.Actions.ExcludeCreateActions | TagActions.Actions.DeferActionsOnIncomingMail);
            }

            TagAutoAssignments.Run(item, TagActions.Actions.ExcludeCreateActions);

            // Last, as muting moves the item to the muted messages folder.
            WatchedConversations.CheckAndApplyActions(item, TagActions.Actions.ExcludeCreateActions);
        }
    }
}
