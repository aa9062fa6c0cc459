/*
 * Keeps a case-insensitive map from tag name to TagSettings, counts local edits in localVersion
 * and raises PropertyChanged("LocallyModified") whenever that count is set. Adding, replacing or
 * removing an entry, or a PropertyChanged from any subscribed entry, increments the count;
 * assigning LocallyModified false resets it. The indexer creates default settings for unknown
 * names and reads configuration, so Configuration must be set before that path runs. ReadXml and
 * WriteXml use a sequence of Item elements, each holding a TagName and the serialized settings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections;
using log4net;

using Dorsaren.Domain.User;

namespace Dorsaren.Domain {
	/// <summary>
	/// TagsSettings is a simple wrapper around a Dictionary of Tag settings
	/// that introduces change tracking and change notification
	/// </summary>
	[global::System.Serializable]
	public class TagsSettings : IXmlSerializable, INotifyPropertyChanged, IEnumerable    {
		[NonSerialized]
		private Configuration configuration;
		private Dictionary<string, TagSettings> tagsSettings;

		private int localVersion;

		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	
		public TagsSettings() {
			// Current-culture ignore-case comparer: "Work" and "work" map to one entry.
			tagsSettings = new Dictionary<string, TagSettings>(System.StringComparer.CurrentCultureIgnoreCase);
		}
	

		[ XmlIgnore]
		public Configuration Configuration {
			get { return configuration; }
			set { configuration = value; }
		}

		[XmlIgnore]
		public bool LocallyModified {
			get { return localVersion > 0; }
			// True increments (three edits give LocalVersion 3); false resets to 0; listeners are
			// notified either way.
			set {
				if (value) {
					localVersion++;
				} else {
					localVersion = 0;
				}
				OnPropertyChanged("LocallyModified");
			}
		}

		[XmlIgnore]
		public int LocalVersion {
			get { return localVersion; }
		}


		[XmlElement(typeof(Dictionary<string, TagSettings>))]
		public TagSettings this[string TagName] {
			// Unknown names get a new entry, private when configuration says so, stored via Add,
			// which marks the collection modified.
			get {
				if (tagsSettings.ContainsKey(TagName)) {
					return tagsSettings[TagName];
				} else {
					TagSettings ret = new TagSettings();
					if(configuration.TagsPrivateByDefault) {
						ret.IsPrivate = true;
					}
					
					Add(TagName, ret);
					return ret;
				}
			}
		}

		/// <summary>
		/// Unlike the indexer, never creates an entry; returns null for unknown names.
		/// </summary>
		public TagSettings SettingsForTag(string tagName) {
			if (tagsSettings.ContainsKey(tagName)) {
				return tagsSettings[tagName];
			} else {
				return null;
			}
		}

		public bool Remove(string TagName) {
			if (tagsSettings.ContainsKey(TagName)) {
				LocallyModified = true;
				TagSettings oldSettings = tagsSettings[TagName];
				// Unsubscribes first so later edits to the detached object no longer mark this
				// collection.
				oldSettings.PropertyChanged -= new PropertyChangedEventHandler(settings_PropertyChanged);

				return tagsSettings.Remove(TagName);
			}
			return false;
		}

		public void Add(string TagName, TagSettings settings) {
			InternalAdd(TagName, settings);
			
			LocallyModified = true;

		}

		private void InternalAdd(string TagName, TagSettings settings) {
			// A duplicate name is ignored and the new object is not subscribed, although Add still
			// marks the collection modified.
			if (!tagsSettings.ContainsKey(TagName)) {
				tagsSettings.Add(TagName, settings);

				settings.PropertyChanged += new PropertyChangedEventHandler(settings_PropertyChanged);
			} 
		}

		public void AddOrReplace(string TagName, TagSettings settings) {
			if (!tagsSettings.ContainsKey(TagName)) { 
				Add(TagName, settings); 
			} else {
				TagSettings oldSettings = tagsSettings[TagName];
				// Moves the subscription from the old object to the new one.
				oldSettings.PropertyChanged -= new PropertyChangedEventHandler(settings_PropertyChanged);
				
				tagsSettings[TagName] = settings;
				
				settings.PropertyChanged += new PropertyChangedEventHandler(settings_PropertyChanged);
				
				LocallyModified = true;
			}
		}


		public void AddDefaultSettigns(string tagName) {
			// Reading the indexer is what creates and stores the default entry; the value itself
			// is discarded.
			TagSettings settings = this[tagName]; // Simply having it means we create a new empty one!
		}



		#region PropertyChange Stuff

		private void settings_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			LocallyModified = true;
		}

		#endregion

		#region IXmlSerializable Members

		public XmlSchema GetSchema() {
			return null;
		}
			
		public void ReadXml(XmlReader reader) {
			XmlSerializer keySerializer = new XmlSerializer(typeof(string));
			XmlSerializer ivSerializer = new XmlSerializer(typeof(TagSettings));

			// Must be read before Read(), which moves past the element; an empty wrapper has no
			// end tag to consume.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();
			if (wasEmpty)
				return;

		while(reader.NodeType != XmlNodeType.EndElement) {
				reader.ReadStartElement("Item");

				reader.ReadStartElement("TagName");
				string key = (string)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				TagSettings keyValue = (TagSettings)ivSerializer.Deserialize(reader);

				// InternalAdd stores without bumping localVersion, so a freshly loaded collection
				// is not locally modified; for duplicate names the first one read is kept.
				this.InternalAdd(key, keyValue);

				reader.ReadEndElement();//this skips forward to the next NodeType=Element, i.e. the next item, OR the EndElement for the entire Dictionary
				reader.MoveToContent();
			}
			// Consumes the wrapper's end element so the caller's reader continues after it.
			reader.ReadEndElement();

		}

		public void WriteXml(XmlWriter writer) {
			XmlSerializer keySerializer = new XmlSerializer(typeof(string));
			XmlSerializer ivSerializer = new XmlSerializer(typeof(TagSettings));

			// Only the Items are written; the surrounding element is written by the caller's
			// serializer.
			foreach(string key in this.tagsSettings.Keys) {
				writer.WriteStartElement("Item");
				
				writer.WriteStartElement("TagName");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				TagSettings keyValue = this.tagsSettings[key];
				ivSerializer.Serialize(writer, keyValue);

				writer.WriteEndElement();

			}
		}
		#endregion


		#region INotifyPropertyChanged Members

		/// <summary>
		/// The field: target keeps the event's delegate list out of binary serialization.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator() {
			return this.tagsSettings.Values.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Attaches the change handler to every held entry, so later edits to them bump
		/// localVersion.
		/// </summary>
		public void HookupPropertyListeners() {
			foreach (TagSettings settings in this.tagsSettings.Values) {
				settings.PropertyChanged += settings_PropertyChanged;
			}
		}
	}
}
