// Stands in for Redemption (the Outlook/MAPI library): the contact interface, its three e-mail addresses.
namespace Redemption
{
    public interface IRDOContactItem
    {
        string Email1Address { get; }

        string Email1AddressType { get; }

        string Email1EntryID { get; }

        string Email2Address { get; }

        string Email2AddressType { get; }

        string Email2EntryID { get; }

        string Email3Address { get; }

        string Email3AddressType { get; }

        string Email3EntryID { get; }
    }
}
