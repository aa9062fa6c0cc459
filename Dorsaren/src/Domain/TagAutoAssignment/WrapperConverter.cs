using System;
using System.ComponentModel;
using System.Globalization;

namespace Dorsaren.Domain.TagAutoAssignment
{
    /// <summary>
    /// Converts the wrapper a rule's combo box holds to the value it wraps, so that a grid cell edited through the
    /// combo box stores the chosen field name or comparison in the rule.
    /// </summary>
    internal class WrapperConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(OutlookItemFieldName) || destinationType == typeof(ComparisonType)
                || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is OutlookItemFieldNameWrapper && destinationType == typeof(OutlookItemFieldName))
            {
                return ((OutlookItemFieldNameWrapper)value).Value;
            }
            if (value is ComparisonTypeWrapper && destinationType == typeof(ComparisonType))
            {
                return ((ComparisonTypeWrapper)value).Value;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
