/*
 * Pairs an Outlook store name with its store ID in a mutable value type.
 */
namespace Dorsaren.Inf
{
    public struct OutlookStoreIdentifier
    {
        public string storeName;
        public string storeId;

        public OutlookStoreIdentifier(string storeName, string storeId)
        {
            this.storeName = storeName;
            this.storeId = storeId;
        }
    }
}
