using System.ComponentModel;

namespace Dorsaren.Domain.TagAutoAssignment
{
    /// <summary>
    /// A comparison type that shows as its caption, for combo boxes and rule descriptions.
    /// </summary>
    [TypeConverter(typeof(WrapperConverter))]
    public class ComparisonTypeWrapper
    {
        private readonly ComparisonType value;

        public ComparisonTypeWrapper(ComparisonType value)
        {
            this.value = value;
        }

        public ComparisonType Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return new ComparisonTypeCustomFormatter().Format(null, this, null);
        }
    }
}
