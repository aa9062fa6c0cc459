namespace Dorsaren.Model.Tagger
{
    using Outlook = Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// The item open in an inspector. A mail not saved yet has no entry id and is taken from the
    /// active inspector; a copy of a group message carries the group and message id.
    /// </summary>
    public class InspectorTagItemInfo : ExplorerTagItemInfo
    {
        private readonly GroupMessageInfo groupMessageInfo;

        public InspectorTagItemInfo(string entryId, string groupMessageId, string groupEmail)
            : base(entryId)
        {
            if (!string.IsNullOrEmpty(groupMessageId))
            {
                groupMessageInfo = new GroupMessageInfo { groupEmail = groupEmail, groupMessageId = groupMessageId };
            }
        }

        public override object LoadItem(Outlook.NameSpace ns)
        {
            if (!string.IsNullOrEmpty(EntryID))
            {
                return base.LoadItem(ns);
            }
            var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.Inspector inspector = addin.OutlookApp.ActiveInspector();
            try
            {
                return inspector == null ? null : inspector.CurrentItem;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(inspector);
            }
        }

        public override bool IsGroupMessage
        {
            get { return groupMessageInfo != null; }
        }

        public override GroupMessageInfo GroupMessageInfo
        {
            get { return groupMessageInfo; }
        }
    }
}
