/*
 * Gives cached access to an item's body text for tag auto-assignment conditions: the first call
 * that needs the text fetches it, and later calls reuse fieldValue. A null item yields false or an
 * empty string. An empty body is fetched again on every call, because empty counts as not yet
 * loaded.
 */
namespace Dorsaren.Domain.TagAutoAssignment
{
	public class BodyFieldCache : FieldCache
	{
		public BodyFieldCache(object item)
		{
			this.item = item;
		}

		public override bool CheckCondition(ComparisonType comparisonType, string value)
		{
			if (item == null)
				return false;

			if (string.IsNullOrEmpty(fieldValue))
				fieldValue = OutlookItemGetPropertiesHelper.GetBodyText(item) ?? string.Empty;

			return CheckFieldValue(comparisonType, value);
		}

	    public override string GetValue()
	    {
            if (item == null)
                return string.Empty;

            if (string.IsNullOrEmpty(fieldValue))
                fieldValue = OutlookItemGetPropertiesHelper.GetBodyText(item) ?? string.Empty;

	        return fieldValue;
	    }
	}
}
