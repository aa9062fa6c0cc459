
/*
 * Supplies an item's sender or recipient display name, as returned by
 * OutlookItemGetPropertiesHelper, for condition checks and value reads. The name is fetched on
 * first use and kept in the inherited fieldValue field.
 */
namespace Dorsaren.Domain.TagAutoAssignment
{
    class FromDisplayNameFieldCache : FieldCache
    {
        public FromDisplayNameFieldCache(object item)
        {
            this.item = item;
        }

        public override bool CheckCondition(ComparisonType comparisonType, string value)
        {
            if (item == null)
            {
                return false;
            }
            // An empty value counts as not yet loaded, so an item with no name is queried again on
            // every call.
            if (string.IsNullOrEmpty(fieldValue))
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetSenderOrRecipientName(item) ?? string.Empty;
            }

            return CheckFieldValue(comparisonType, value);
        }

        public override string GetValue()
        {
            if (item == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(fieldValue))
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetSenderOrRecipientName(item) ?? string.Empty;
            }

            return fieldValue;
        }
    }
}
