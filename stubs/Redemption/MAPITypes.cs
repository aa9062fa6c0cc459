// Stands in for Redemption (the Outlook/MAPI library): MAPI type codes, the low word of a property tag.
namespace Redemption
{
    public class MAPITypes
    {
        public enum PropTypes
        {
            PT_UNICODE = 0x001F
        }
    }
}
