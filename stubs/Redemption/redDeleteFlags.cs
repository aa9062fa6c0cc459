// Stands in for Redemption (the Outlook/MAPI library): how a message is deleted.
namespace Redemption
{
    public enum redDeleteFlags
    {
        dfSoftDelete
    }
}
