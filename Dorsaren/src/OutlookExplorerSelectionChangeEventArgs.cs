/*
 * Carries details of an Outlook explorer selection change as plain public fields with no logic.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace Dorsaren {
    public class OutlookExplorerSelectionChangeEventArgs : EventArgs {
        public string Name;
        public EmailAddress EmailAddress;
        public string ConversationIndex;
        public string SelectedEntryId;
        public string ConversationID;
    }
}
