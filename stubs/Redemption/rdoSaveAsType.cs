// Stands in for Redemption (the Outlook/MAPI library): file formats a message is saved to or imported from.
namespace Redemption
{
    public enum rdoSaveAsType
    {
        olEML
    }
}
