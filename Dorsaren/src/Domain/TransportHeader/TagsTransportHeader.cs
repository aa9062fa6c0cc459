/*
 * Specializes TransportHeader for tags by supplying only its start and end marker strings.
 */
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain.Config;

namespace Dorsaren.Domain.TransportHeader
{
	public class TagsTransportHeader : TransportHeader
	{
		
		/// <summary>
		/// The prefix ends with "(" and the suffix begins with ")", so the text placed between them
		/// is enclosed in parentheses.
		/// </summary>
		private const string internetHeaderTaglinePrefix = "x-dorsaren-tags-start(";
		private const string internetHeaderTaglineSuffix = ")x-dorsaren-tags-end";

		protected override string GetInternetHeaderPrefix()
		{
			return internetHeaderTaglinePrefix;
		}


		protected override string GetInternetHeaderSuffix()
		{
			return internetHeaderTaglineSuffix;
		}


		public TagsTransportHeader()
		{
		}
	}
}
