/*
 * Stores, for each TagTreeLocation, which tags of that tree are expanded, and writes or reads the
 * whole map through IXmlSerializable. Each entry is an Item element holding a TreeLocation element
 * with the enum name, followed by an ExpandedTags element handled by XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using log4net;

namespace Dorsaren.Domain {
    [XmlRoot(Namespace=@"http://www.tagvendor.example/tags")]
    [Serializable]
    public class TagTreeExpandedTags : IXmlSerializable
    {
        private readonly Dictionary<TagTreeLocation, ExpandedTags> tagsExpandedStates =
            new Dictionary<TagTreeLocation, ExpandedTags>();

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reading a missing location creates, stores and returns an empty ExpandedTags, so reads
        /// alone raise LocationCount; the setter adds or replaces.
        /// </summary>
        public ExpandedTags this[TagTreeLocation location] {
            get
            {
                ExpandedTags expandedTags;
                if (tagsExpandedStates.TryGetValue(location, out expandedTags))
                    return expandedTags;

                expandedTags = new ExpandedTags();
                tagsExpandedStates.Add(location, expandedTags);
                return expandedTags;
            }
            set {
                if (tagsExpandedStates.ContainsKey(location)) {
                    tagsExpandedStates[location] = value;
                } else {
                    tagsExpandedStates.Add(location, value);
                }
            }
        }

        public int LocationCount {
            get { return tagsExpandedStates.Count; }
        }

        public XmlSchema GetSchema() {
            return null;
        }

        /// <summary>
        /// Entries are added to the existing map without clearing it. A location that appears
        /// twice, or is already present, makes Add throw, and an unknown location name makes
        /// Enum.Parse throw; names match case-insensitively. The root must be named
        /// TagTreeExpandedTags.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.IsEmptyElement) {
                reader.Skip();
                return;
            }

            XmlSerializer expandedTagsSerializer = new XmlSerializer(typeof(ExpandedTags));
            reader.ReadStartElement("TagTreeExpandedTags");
            while (reader.NodeType != XmlNodeType.EndElement) {
                reader.ReadStartElement("Item");
                string treeLocationString = reader.ReadElementString("TreeLocation");
                TagTreeLocation treeLocation = (TagTreeLocation)Enum.Parse(typeof(TagTreeLocation), treeLocationString, true);
                ExpandedTags expandedTags = (ExpandedTags)expandedTagsSerializer.Deserialize(reader);
                tagsExpandedStates.Add(treeLocation, expandedTags);
                reader.ReadEndElement();
                // MoveToContent skips whitespace between Item elements, so the loop sees either
                // the next element or the closing tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Only the Item elements are written; the enclosing root element is written by the
        /// XmlSerializer that calls this method, as IXmlSerializable requires.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer expandedTagsSerializer = new XmlSerializer(typeof(ExpandedTags));
            foreach (var treeLocation in tagsExpandedStates) {
                writer.WriteStartElement("Item");
                writer.WriteElementString("TreeLocation", "http://www.tagvendor.example/tags", treeLocation.Key.ToString());
                expandedTagsSerializer.Serialize(writer, treeLocation.Value);
                writer.WriteEndElement();
            }
        }
    }
}
