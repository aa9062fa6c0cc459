/*
 * Wraps one explorer selection by its entry id, opening the Outlook item only when LoadItem is
 * called. The conversation id is read once, on first request, through the running add-in's
 * session. Subclasses can override LoadItem, IsGroupMessage and GroupMessageInfo.
 */
namespace Dorsaren.Model.Tagger
{
    using System;
    using Dorsaren.Inf;
    using Outlook = Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// An item selected in the explorer, held by its entry id and opened only when needed.
    /// </summary>
    public class ExplorerTagItemInfo : TagItemInfo
    {
        private readonly string entryId;
        /// <summary>
        /// Null until first read; because null also means unread, an item whose id comes back null
        /// is opened again on every later request.
        /// </summary>
        private string conversationId;

        public ExplorerTagItemInfo(string entryId)
        {
            this.entryId = entryId;
        }

        public virtual object LoadItem(Outlook.NameSpace ns)
        {
            // Type.Missing leaves out the store id, so Outlook looks up the entry id in the
            // default store.
            return ns.GetItemFromID(entryId, Type.Missing);
        }

        public virtual bool IsGroupMessage
        {
            get { return false; }
        }

        /// <summary>
        /// Read from the item the first time it is asked for.
        /// </summary>
        public string ConversationID
        {
            get
            {
                if (conversationId == null)
                {
                    var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                    Outlook.NameSpace session = null;
                    object item = null;
                    try
                    {
                        session = addin.OutlookApp.Session;
                        item = LoadItem(session);
                        conversationId = OutlookConversationIdHelper.GetConversationID(item);
                    }
                    finally
                    {
                        // Released in reverse order of acquisition, inside finally so that a
                        // throwing lookup still frees both COM references; either may still be
                        // null if the failure came earlier.
                        Utils.ReleaseCOMIfNotNull(item);
                        Utils.ReleaseCOMIfNotNull(session);
                    }
                }
                return conversationId;
            }
        }

        public string EntryID
        {
            get { return entryId; }
        }

        public string Tags { get; set; }

        public virtual GroupMessageInfo GroupMessageInfo
        {
            get { return null; }
        }
    }
}
