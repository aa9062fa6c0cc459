using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dorsaren.Domain
{
    /// <summary>
    /// The tags shown on the tag bar, in bar order. Each BarTag's Order is its 1-based position,
    /// so the XML holds only the tags, in order, as Tag elements.
    /// </summary>
    [Serializable]
    public class ToolBarTags : IXmlSerializable
    {
        private readonly List<BarTag> datasource = new List<BarTag>();

        public List<BarTag> Datasource
        {
            get { return datasource; }
        }

        /// <summary>
        /// Appends the tag at the end of the bar; a tag already on the bar is left where it is.
        /// </summary>
        public void AddTag(Tag tag)
        {
            if (IndexOf(tag) == -1)
            {
                datasource.Add(new BarTag(tag, datasource.Count + 1));
            }
        }

        public void RemoveTag(Tag tag)
        {
            int index = IndexOf(tag);
            if (index != -1)
            {
                datasource.RemoveAt(index);
                Renumber();
            }
        }

        public void RemoveTag(BarTag barTag)
        {
            RemoveTag(barTag.Item);
        }

        public void MoveUp(Tag tag)
        {
            Swap(IndexOf(tag), -1);
        }

        public void MoveDown(Tag tag)
        {
            Swap(IndexOf(tag), 1);
        }

        private void Swap(int index, int step)
        {
            int other = index + step;
            if (index == -1 || other < 0 || other >= datasource.Count)
            {
                return;
            }
            BarTag barTag = datasource[index];
            datasource[index] = datasource[other];
            datasource[other] = barTag;
            Renumber();
        }

        private int IndexOf(Tag tag)
        {
            return datasource.FindIndex(delegate(BarTag barTag) { return tag.Equals(barTag.Item); });
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Tags.ReadTagElements(reader, AddTag, null);
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (BarTag barTag in datasource)
            {
                barTag.Item.WriteXml(writer);
            }
        }

        private void Renumber()
        {
            for (int i = 0; i < datasource.Count; i++)
            {
                datasource[i].Order = i + 1;
            }
        }
    }
}
