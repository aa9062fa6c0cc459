// Part of the stand-in for Redemption (the Outlook/MAPI library): what the Safe*Item objects share. Item is set to an
// Outlook item (or an RDOMail); the safe item then reads and writes that item's recipients and MAPI properties.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public abstract class SafeItem : _ISafeItem
    {
        internal Outlook.OutlookItem OutlookItem;

        public object Item
        {
            set { OutlookItem = value as Outlook.OutlookItem ?? ((RDOMail)value).Item; }
        }

        public SafeRecipients Recipients
        {
            get { return new SafeRecipients(OutlookItem); }
        }

        public object get_Fields(int PropTag)
        {
            return MapiProperties.Get(OutlookItem, PropTag);
        }

        public void set_Fields(int PropTag, object Value)
        {
            MapiProperties.Set(OutlookItem, PropTag, Value);
        }

        /// <summary>The tag of a named property in a property set: the name is a string or a number.</summary>
        public int GetIDsFromNames(string GUID, object ID)
        {
            return MapiProperties.NamedTag(OutlookItem, GUID, ID);
        }
    }
}
