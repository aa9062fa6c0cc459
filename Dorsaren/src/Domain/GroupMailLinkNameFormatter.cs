/*
 * Custom formatter that renders a MailLink argument in String.Format as the name of the user's
 * group with that address. The format string is ignored, and any other argument becomes an empty
 * string.
 */
using System;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain
{
	class GroupMailLinkNameFormatter : System.IFormatProvider, System.ICustomFormatter
	{
		private readonly MasterConfiguration configuration;

		public GroupMailLinkNameFormatter(MasterConfiguration configuration)
		{
			this.configuration = configuration;
		}
		
		public object GetFormat(Type type)
		{
			// Returns itself for every requested type, so String.Format calls Format below.
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider) {
			if (arg is MailLink)
			{
				return LookupGroupName((MailLink) arg);
			}
			return string.Empty;
		}
		
		string LookupGroupName(MailLink mailLink)
		{
			return configuration.UserGroups.FindGroupNameForEmailAddress(mailLink);
		}
	}
}
