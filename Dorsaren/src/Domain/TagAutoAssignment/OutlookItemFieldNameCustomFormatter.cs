/*
 * Turns OutlookItemFieldName values, whether bare or held in an OutlookItemFieldNameWrapper, into
 * display captions taken from resource strings. Because the class is its own format provider,
 * passing it to string.Format sends each argument through Format.
 */
using System;
using Dorsaren.Properties;

namespace Dorsaren.Domain.TagAutoAssignment
{
/// <summary>
/// <see cref="ICustomFormatter"/> for formatting <see cref="OutlookItemFieldName"/> into display name
/// </summary>
public class OutlookItemFieldNameCustomFormatter : IFormatProvider, ICustomFormatter
{
	#region IFormatProvider Members

	/// <summary>
	/// Returns itself whatever formatter type is asked for, including ICustomFormatter, so
	/// string.Format always reaches Format below.
	/// </summary>
	public object GetFormat(Type formatType)
	{
		return this;
	}

	#endregion

	#region ICustomFormatter Members

	public string Format(string format, object arg, IFormatProvider formatProvider)
	{
		// Any argument that is neither type keeps this default, so it is shown with the From
		// caption. arg must not be null, because GetType is called on it.
		OutlookItemFieldName fieldName = OutlookItemFieldName.From;
		// The exact type is compared, so a subclass of the wrapper is not unwrapped and also falls
		// back to From.
		if (arg.GetType() == typeof(OutlookItemFieldName) ) {
			fieldName = (OutlookItemFieldName) arg;
		} else if (arg.GetType() == typeof(OutlookItemFieldNameWrapper))
		{
			fieldName = (arg as OutlookItemFieldNameWrapper).Value;
		}

		switch (fieldName) {
			case OutlookItemFieldName.FromDisplayName:
				return Resources.OutlookItemFieldName_FromName_Caption;

			case OutlookItemFieldName.From:
				return Resources.OutlookItemFieldName_FromEmail_Caption;

			case OutlookItemFieldName.To:
				return Resources.OutlookItemFieldName_TO_Caption;
	
			case OutlookItemFieldName.CC:
				return Resources.OutlookItemFieldName_CC_Caption;

			case OutlookItemFieldName.Body:
				return Resources.OutlookItemFieldName_Body_Caption;
		
			case OutlookItemFieldName.Importance:
				return Resources.OutlookItemFieldName_Importance_Caption;
		
			case OutlookItemFieldName.Subject:
				return Resources.OutlookItemFieldName_Subject_Caption;
		
			default:
				// Field names with no caption case are shown as their enum member name.
				return fieldName.ToString();
		}
	}

	#endregion
}
}
