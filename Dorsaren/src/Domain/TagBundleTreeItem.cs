/*
 * Models a tree of tag bundles in which each node's parent link and its parent's child list must
 * be kept in step, and reads and writes nested XML elements. The parented constructor, Move and
 * Copy update both sides. Copy first builds a detached deep copy, then moves it under the target.
 * SortChildren orders children by tag name at every level, and a static find string backs
 * case-insensitive name tests.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Schema;

namespace Dorsaren.Domain
{
	[Serializable]
	public class TagBundleTreeItem : IXmlSerializable
	{
		private TagBundleTreeItem parent;
		private string tagName;
		private int filter;
		private List<TagBundleTreeItem> children = new List<TagBundleTreeItem>();

		public TagBundleTreeItem(TagBundleTreeItem parent, string tagName)
		{
			this.parent = parent;
			this.tagName = tagName;
			// Attaching here keeps the child list in step with the parent link; the parameterless
			// constructor leaves a node detached so that ReadXml can fill it.
			if (this.parent != null)
			{
				parent.children.Add(this);
			}
		}

		public TagBundleTreeItem()
		{
		}

		[XmlIgnore]
		public TagBundleTreeItem Parent
		{
			get { return parent; }
			set { parent = value; }
		}
		[XmlElement]
		public string TagName
		{
			get { return tagName; }
			set { tagName = value; }
		}

		[XmlElement("TagBundle")]
		public List<TagBundleTreeItem> Children
		{
			get { return children; }
			set { children = value; }
		}

		[XmlIgnore]
		public int Filter
		{
			get { return filter; }
			set { filter = value; }
		}

		public void Copy(TagBundleTreeItem newParent)
		{
			TagBundleTreeItem oldItem = InternalCopy();
			oldItem.Move(newParent);
		}

		public void Copy(TagBundleTreeItem newParent, int index)
		{
			TagBundleTreeItem oldItem = InternalCopy();
			oldItem.Move(newParent, index);
		}

		/// <summary>
		/// The copy starts with no parent, and each child is copied under it recursively; Filter is
		/// not carried over.
		/// </summary>
		private TagBundleTreeItem InternalCopy()
		{
			TagBundleTreeItem newItem = new TagBundleTreeItem(null, this.TagName);

			foreach (TagBundleTreeItem childItem in this.Children)
			{
				childItem.Copy(newItem);
			}
			return newItem;
		}

		public void Move(TagBundleTreeItem newParent)
		{
			// Detaching from the old parent's list before relinking means a node moved under the
			// same parent is not listed twice.
			if (this.parent != null)
			{
				parent.children.Remove(this);

			}
			this.parent = newParent;
			if (this.parent != null)
			{
				parent.children.Add(this);
			}
		}

		/// <summary>
		/// The index counts positions after removal from the old parent: with children [a, b, c],
		/// moving a to index 2 first gives [b, c], then [b, c, a].
		/// </summary>
		public void Move(TagBundleTreeItem newParent, int index)
		{
			if (this.parent != null)
			{
				parent.children.Remove(this);
			}
			this.parent = newParent;
			this.parent.children.Insert(index, this);
		}

		public void SortChildren(SortOrder sortOrder)
		{
			SortChildrenInternal(this, sortOrder);
		}

		private void SortChildrenInternal(TagBundleTreeItem currentNode, SortOrder sortOrder)
		{
			if (currentNode.Children != null && currentNode.Children.Count > 0)
			{
				TagBundleTreeItemSorter nodeSorter = new TagBundleTreeItemSorter(sortOrder);
				currentNode.Children.Sort(nodeSorter);
				foreach (TagBundleTreeItem item in currentNode.Children)
				{
					SortChildrenInternal(item, sortOrder);
				}
			}
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}


		public void ReadXml(XmlReader reader)
		{
			reader.ReadStartElement();
			this.tagName = reader.ReadElementString("TagName");

			// Each nested element before the closing tag becomes a child read by a recursive call,
			// which consumes that child's own end element.
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				TagBundleTreeItem node = new TagBundleTreeItem();
				node.ReadXml(reader);
				this.children.Add(node);
			}
			reader.ReadEndElement();
		}


		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("TagBundle");
			writer.WriteElementString("TagName", this.tagName);
			foreach (TagBundleTreeItem node in children)
			{
				node.WriteXml(writer);
			}
			writer.WriteEndElement();
		}


		#endregion
	}

	public class TagBundleTreeItemComparer
	{
		/// <summary>
		/// Static, so it is shared state: it must be set before the predicates below are called,
		/// and every caller sees the same value.
		/// </summary>
		public static string FindString = "";

		public static bool TagNameEqualsFindString(TagBundleTreeItem item)
		{
			return item.TagName.Equals(FindString, StringComparison.CurrentCultureIgnoreCase);
		}

		public static bool TagNameStartsWithFindString(TagBundleTreeItem item)
		{
			return item.TagName.StartsWith(FindString, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	public class TagBundleTreeItemSorter : IComparer<TagBundleTreeItem>
	{
		private readonly SortOrder _sortOrder;

		public TagBundleTreeItemSorter(SortOrder sortOrder)
		{
			_sortOrder = sortOrder;
		}

		public int Compare(TagBundleTreeItem x, TagBundleTreeItem y)
		{
			int result = 0;

			// Any other sort order leaves result at 0, so every pair of names compares as equal.
			switch (_sortOrder)
			{
				case SortOrder.AlphabeticAscending:
					result = x.TagName.CompareTo(y.TagName);
					break;
				case SortOrder.AlphabeticDescending:
					result = y.TagName.CompareTo(x.TagName);
					break;
			}

			return result;
		}
	}
}
