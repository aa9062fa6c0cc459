/*
 * Formats a Group argument as its Name; anything that is not a Group formats as an empty string.
 */
using System;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain
{
	class GroupNameFormatter : IFormatProvider, ICustomFormatter
	{
		public object GetFormat(Type type)
		{
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			Group.Group group = arg as Group.Group;
			if (group != null)
			{
				return group.Name;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
