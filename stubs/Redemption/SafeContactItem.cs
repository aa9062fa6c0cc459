// Stands in for Redemption's SafeContactItem (the Outlook/MAPI library): an Outlook contact.
using System.Runtime.InteropServices;

namespace Redemption
{
    /// <summary>
    /// Reads the contact's names through a new RDOContactItem over the Outlook item set through
    /// Item.
    /// </summary>
    [ProgId("DorsarenMAPI2.MySafeContactItem")]
    public class SafeContactItem : SafeItem
    {
        public string FirstName
        {
            get { return Contact.FirstName; }
        }

        public string LastName
        {
            get { return Contact.LastName; }
        }

        public string FullName
        {
            get { return Contact.FullName; }
        }

        private RDOContactItem Contact
        {
            get { return new RDOContactItem(OutlookItem, null); }
        }
    }
}
