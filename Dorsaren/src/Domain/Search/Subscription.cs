/*
 * Holds a saved search's name, query, description, notification kinds and group mail link, and
 * maps to XML in a fixed namespace. Notification kinds live in a flags enum but are serialized
 * through a string property, which writes nothing when no flag is set and parses text back
 * leniently.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Search
{
	[XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren")]
	public class Subscription
	{
		public const string XMLNS = "http://www.zaltefen.net/dorsaren";
		public const string ElementName = "Subscription";
		private string name;
		private string query;
		private string description;
		public class NotifyTypeDefinition
		{
			/// <summary>
			/// Parsing ignores case, and comma-separated names such as "mail, rss" combine into
			/// Mail|RSS (3). Null or unrecognized text becomes Unknown instead of throwing.
			/// </summary>
			public static NotifyTypeFlag Parse(string value)
			{
				try
				{
					return (NotifyTypeFlag)Enum.Parse(typeof(NotifyTypeFlag), value, true);
				}
				catch
				{
					return NotifyTypeFlag.Unknown;
				}
			}
		}
		[Flags]
		public enum NotifyTypeFlag
		{
			/// <summary>
			/// Zero means no notification, and NotifyTypeValue writes no element for it.
			/// </summary>
			Unknown = 0,
			Mail = 1,
			RSS = 2,
			Digest = 4,
			Web = 8
		}
		private NotifyTypeFlag notifyType;
		private MailLink groupEmail;

		#region Constructor
		public Subscription()
		{
		}

		public Subscription(string name)
		{
			this.name = name;
		}
		#endregion

		#region Properties
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string Query
		{
			get { return query; }
			set { query = value; }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		[XmlElement(ElementName = "NotifyType")]
		public string NotifyTypeValue
		{
			get
			{
				// helps in decluttering XmlElement values
				return notifyType != 0 ? notifyType.ToString() : null;
			}
			set
			{
				// helps in putting values back into the enumeration flag
				notifyType = NotifyTypeDefinition.Parse(value);
			}
		}
		/// <summary>
		/// This is hidden from XML so the flags are written only once, through NotifyTypeValue.
		/// </summary>
		[XmlIgnore]
		public NotifyTypeFlag NotifyType
		{
			get { return notifyType; }
			set { notifyType = value; }
		}
		public MailLink GroupEmail
		{
			get { return groupEmail; }
			set { groupEmail = value; }
		}
		#endregion
	}
}
