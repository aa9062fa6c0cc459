using System.ComponentModel;

namespace Dorsaren.Domain.TagAutoAssignment
{
    /// <summary>
    /// A mail field name that shows as its caption, for combo boxes.
    /// </summary>
    [TypeConverter(typeof(WrapperConverter))]
    public class OutlookItemFieldNameWrapper
    {
        private readonly OutlookItemFieldName value;

        public OutlookItemFieldNameWrapper(OutlookItemFieldName value)
        {
            this.value = value;
        }

        public OutlookItemFieldName Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return new OutlookItemFieldNameCustomFormatter().Format(null, this, null);
        }
    }
}
