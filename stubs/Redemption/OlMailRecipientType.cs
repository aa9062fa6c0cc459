// Stands in for Redemption (the Outlook/MAPI library): the kind of a recipient, numbered as Outlook numbers them.
namespace Redemption
{
    public enum OlMailRecipientType
    {
        olCC = 2
    }
}
