/*
 * Reads an Outlook item's importance through OutlookItemGetPropertiesHelper and keeps it in
 * fieldValue, where both condition checks and plain reads use it.
 */
using System;

namespace Dorsaren.Domain.TagAutoAssignment
{
    public class ImportanceFieldCache : FieldCache
    {
        public ImportanceFieldCache(object item)
        {
            this.item = item;
        }

        public override Boolean CheckCondition(ComparisonType comparisonType, String value)
        {
            // A null item never matches any condition and is never read.
            if (item == null)
            {
                return false;
            }

            // An empty result is not remembered as read, so an item with no importance value is
            // queried again on each call.
            if (string.IsNullOrEmpty(fieldValue))
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetImportance(item) ?? string.Empty;
            }

            // Compares against the cached value through the base class.
            return CheckFieldValue(comparisonType, value);
        }


        public override String GetValue()
        {
            if (item == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(fieldValue))
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetImportance(item) ?? string.Empty;
            }

            return fieldValue;
        }
    }
}
