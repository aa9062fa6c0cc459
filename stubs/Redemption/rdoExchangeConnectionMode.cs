// Stands in for Redemption (the Outlook/MAPI library): how the session reaches an Exchange server; a mailbox file has none.
namespace Redemption
{
    public enum rdoExchangeConnectionMode
    {
        olNoExchange,
        olOnline
    }
}
