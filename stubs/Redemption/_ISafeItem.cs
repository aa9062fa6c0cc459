// Stands in for Redemption (the Outlook/MAPI library): the interface of the Safe*Item objects.
namespace Redemption
{
    public interface _ISafeItem
    {
        object Item { set; }

        SafeRecipients Recipients { get; }
    }
}
