// Stands in for Redemption (the Outlook/MAPI library): the kind of a message store; the mailbox file's stores are Unicode PST-like stores.
namespace Redemption
{
    public enum TxStoreKind
    {
        skPstAnsi,
        skPstUnicode,
        skPrimaryExchangeMailbox
    }
}
