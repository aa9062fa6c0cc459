/*
 * Turns a ComparisonType into its localized caption. The value may come directly or inside a
 * ComparisonTypeWrapper. GetFormat returns the object itself, so String.Format with this provider
 * sends each argument through Format and ignores the format string.
 */
using System;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Properties;

public class ComparisonTypeCustomFormatter : IFormatProvider, ICustomFormatter
{
    public object GetFormat(Type formatType)
    {
        return this;
    }

    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
        ComparisonType ct = ComparisonType.Is;
        // Types are matched exactly, so any other argument keeps the Is default and shows the Is
        // caption.
        if (arg.GetType() == typeof(ComparisonType))
        {
            ct = (ComparisonType)arg;
        }
        else if (arg.GetType() == typeof(ComparisonTypeWrapper))
        {
            ct = (arg as ComparisonTypeWrapper).Value;
        }

        switch (ct)
        {
            case ComparisonType.Is:
                return Resources.ComparisonType_Is_Caption;
            case ComparisonType.Has:
                return Resources.ComparisonType_Has_Caption;
            case ComparisonType.StartsWith:
                return Resources.ComparisonType_StartsWith_Caption;
            case ComparisonType.DoesNotHave:
                return Resources.ComparisonType_DoesNotHave_Caption;
            default:
                return ct.ToString();
        }
    }
}
