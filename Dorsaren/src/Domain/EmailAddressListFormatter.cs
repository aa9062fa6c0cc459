/*
 * Formats a string array as its first element; any other argument, an empty array or a null first
 * element gives an empty string.
 */
using System;

namespace Dorsaren.Domain
{
	class EmailAddressListFormatter : IFormatProvider, ICustomFormatter
	{
		public object GetFormat(Type type)
		{
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			string[] strArray = arg as string[];
			if ((strArray != null) && (strArray.Length > 0) && strArray[0] != null)
			{
				return strArray[0];
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
