/*
 * Reads an item's conversation topic through OutlookItemGetPropertiesHelper on first use and keeps
 * it in the inherited fieldValue. Later condition checks and GetValue calls then reuse it.
 */
namespace Dorsaren.Domain.TagAutoAssignment
{
    public class ConversationTopicFieldCache : FieldCache
    {
        public ConversationTopicFieldCache(object item)
        {
            this.item = item;
        }

        public override bool CheckCondition(ComparisonType comparisonType, string value)
        {
            if (item == null)
            {
                return false;
            }
            // An empty cached value counts as not yet loaded, so an item whose topic is empty is
            // queried again on every call.
            if (string.IsNullOrEmpty(fieldValue))
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetConversationTopic(item);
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
                fieldValue = OutlookItemGetPropertiesHelper.GetConversationTopic(item);
            }
            return fieldValue;
        }
    }
}
