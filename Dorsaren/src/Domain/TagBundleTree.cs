/*
 * Wraps the root of a tag bundle tree for XML serialization and delegates the nested items to
 * TagBundleTreeItem. Reading restores the items and then walks the tree, setting each item's
 * Parent from its position in the nesting.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Dorsaren.Domain;

namespace Dorsaren.Domain
{
    [Serializable]
    public class TagBundleTree : IXmlSerializable
    {
        TagBundleTreeItem root;
        /// <summary>
        /// Ignored by XmlSerializer; ReadXml and WriteXml handle the root themselves.
        /// </summary>
        [XmlIgnore]
        public TagBundleTreeItem Root
        {
            get { return root; }
            set { root = value; }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public TagBundleTree()
        {
        }

        public TagBundleTree(TagBundleTreeItem root)
        {
            this.root = root;
        }

        public void ReadXml(XmlReader reader)
        {
            // An empty element leaves root as it was, which is null for a new tree.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.ReadStartElement();
            root = new TagBundleTreeItem();
            root.ReadXml(reader);
            reader.ReadEndElement();

            //have to go through and re-set the parent references.
            FixParentReference(root, null);
        }

        void FixParentReference(TagBundleTreeItem bundleTreeItem, TagBundleTreeItem parent)
        {
            // The root gets a null parent, and each child is visited depth-first with its
            // enclosing item as parent.
            bundleTreeItem.Parent = parent;
            foreach (TagBundleTreeItem child in bundleTreeItem.Children)
            {
                FixParentReference(child, bundleTreeItem);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("TagBundles");
            // A null root writes an empty TagBundles element.
            if (root != null)
            {
                root.WriteXml(writer);
            }
            writer.WriteEndElement();
        }

        static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(TagBundleTreeItem));
        }
    }
}
