/*
 * Models one entry in a list of tags grouped into bundles. It raises change notifications for Id,
 * ParentId, Index and Name so a bound view can refresh. Each item points to the root item of its
 * bundle, and a root made by the first constructor points to itself. An entry for adding a tag
 * starts from the parameterless constructor and is filled in later by InitStartAddingTag. Equality
 * and hashing cover the stored fields except the adding flag, and handle a self-referencing root
 * so that neither recurses.
 */
using System;
using System.ComponentModel;

namespace Dorsaren.Domain
{
	public class TagBundleListItem : INotifyPropertyChanged,IEquatable<TagBundleListItem>
	{
		private int id;
		private int parentId;
		private string name;
		private BundleTypeFlag bundleType;
		private bool readOnly;
		private TagBundleListItem bundleRoot;
		private int index;
		private bool adding;

		/// <summary>
		/// Creates a bundle root, which becomes its own bundle root; Equals and GetHashCode detect
		/// this by reference.
		/// </summary>
		public TagBundleListItem(int id, int parentId, int index, string name, BundleTypeFlag type)
		{
			this.id = id;
			this.parentId = parentId;
			this.index = index;
			this.name = name;
			this.bundleType = type;

			this.bundleRoot = this;
		}

		/// <summary>
		/// Creates an item under the given root with its type fixed to User; the next overload
		/// takes the type as an argument.
		/// </summary>
		public TagBundleListItem(TagBundleListItem bundleRoot, int id, int parentId, int index, string name)
		{
			this.bundleRoot = bundleRoot;
			this.id = id;
			this.parentId = parentId;
			this.index = index;
			this.name = name;
			this.bundleType = BundleTypeFlag.User;
		}

		public TagBundleListItem(TagBundleListItem bundleRoot, int id, int parentId, int index, string name, BundleTypeFlag type)
		{
			this.bundleRoot = bundleRoot;
			this.id = id;
			this.parentId = parentId;
			this.index = index;
			this.name = name;
			this.bundleType = type;
		}

		/// <summary>
		/// Id, parent id and index stay zero, and name and bundle root stay null, until
		/// InitStartAddingTag fills them.
		/// </summary>
		public TagBundleListItem() // Add tag
		{
			this.bundleType = BundleTypeFlag.NewTag;
			this.adding = true;
		}

		public int Id
		{
			get { return id; }
			set
			{
				id = value;
				OnNotifyPropertyChanged("Id");
			}
		}

		public int ParentId
		{
			get { return parentId; }
			set
			{
				parentId = value;
				OnNotifyPropertyChanged("ParentId");
			}
		}

		public int Index
		{
			get { return index; }
			set
			{
				OnNotifyPropertyChanged("Index");
				index = value;
			}
		}

		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				OnNotifyPropertyChanged("Name");
			}
		}

		public BundleTypeFlag BundleType
		{
			get { return bundleType; }
			set
			{
				bundleType = value;
			}
		}

		public bool IsPersonalRoot
		{
			get { return bundleType == BundleTypeFlag.PersonalRoot; }
		}

		public bool IsOtherPeoplesTagsRoot
		{
			get { return bundleType == BundleTypeFlag.OtherPeoplesTagsRoot; }
		}

		public bool IsGroupRoot
		{
			get { return bundleType == BundleTypeFlag.GroupRoot; }
		}

		/// <summary>
		/// Tests whole values with ==, not flag bits, so a combined value such as System (0x07)
		/// gives false here and in the other Is properties.
		/// </summary>
		public bool IsBundleRoot
		{
			get { return bundleType == BundleTypeFlag.PersonalRoot || bundleType == BundleTypeFlag.GroupRoot || bundleType == BundleTypeFlag.OtherPeoplesTagsRoot; }
		}

		public bool IsNewTagPlaceholder
		{
			get { return bundleType == BundleTypeFlag.NewTagPlaceholder; }
		}

		public bool IsUser
		{
			get { return bundleType == BundleTypeFlag.User; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		public bool Adding
		{
			get { return adding; }
			set { adding = value; }
		}

		public TagBundleListItem BundleRoot
		{
			get { return bundleRoot; }
			set
			{
				bundleRoot = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers the event is null and nothing is raised.
		/// </summary>
		private void OnNotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Compares field by field and stops at the first difference; adding is not compared, so an
		/// entry still being added can equal an otherwise identical item.
		/// </summary>
		public bool Equals(TagBundleListItem tagBundleListItem)
		{
			// If parameter is null, return false.
			if (tagBundleListItem == null)
			{
				return false;
			}

			// Return true if the fields match:
			if (this.id != tagBundleListItem.id) return false;
			if (this.parentId != tagBundleListItem.parentId) return false;
			if (!(Object.Equals(this.name, tagBundleListItem.name))) return false;
			if (!(Object.Equals(this.bundleType, tagBundleListItem.bundleType))) return false;
			if (!(Object.Equals(this.readOnly, tagBundleListItem.readOnly))) return false;
			// A root item holds itself as bundle root, so two such items match on this field
			// without comparing the roots again, which would recurse without end.
			if (Object.ReferenceEquals(this.bundleRoot, this) != Object.ReferenceEquals(tagBundleListItem.bundleRoot, tagBundleListItem)) return false;
			if (!Object.ReferenceEquals(this.bundleRoot, this) && !(Object.Equals(this.bundleRoot, tagBundleListItem.bundleRoot))) return false;
			if (this.index != tagBundleListItem.index) return false;

			return true;
		}

		public override bool Equals(object obj)
		{
			if (Object.ReferenceEquals(this, obj))
			{
				return true;
			}

			// The as cast yields null for any other type, which the typed overload turns into
			// false.
			return Equals(obj as TagBundleListItem);
		}

		public override int GetHashCode()
		{
			// Mixes the fields Equals compares, using multiplier 29; with id 1 and parentId 2 the
			// first two steps give 29 * 1 + 2 = 31. Large values wrap around in the default
			// unchecked context.
			int hash = this.id;
			hash = (29 * hash) + this.parentId;
			hash = (29 * hash) + (this.name != null ? this.name.GetHashCode() : 0);
			hash = (29 * hash) + this.bundleType.GetHashCode();
			hash = (29 * hash) + this.readOnly.GetHashCode();
			// A null or self-referencing root adds 0, in line with Equals, so hashing a root does
			// not recurse into itself.
			hash = (29 * hash) + (this.bundleRoot != null && !Object.ReferenceEquals(this.bundleRoot, this) ? this.bundleRoot.GetHashCode() : 0);
			hash = (29 * hash) + this.index;

			return hash;
		}

		/// <summary>
		/// Turns the add-tag entry into a User item by writing fields directly, so no
		/// PropertyChanged events fire and adding keeps its value.
		/// </summary>
		public void InitStartAddingTag(TagBundleListItem newBundleRoot, int newId, int newParentId, int newIndex, string newName)
		{
			this.bundleRoot = newBundleRoot;
			this.id = newId;
			this.parentId = newParentId;
			this.index = newIndex;
			this.name = newName;
			this.bundleType = BundleTypeFlag.User;
		}

		/// <summary>
		/// System and Semantic are unions of single bits (0x07 and 0x30), so membership in them is
		/// tested with HasFlag or a bitwise and.
		/// </summary>
		[Flags]
		public enum BundleTypeFlag
		{
			PersonalRoot = 0x01,
			GroupRoot = 0x02,
			NewTagPlaceholder = 0x04,
			System = PersonalRoot | GroupRoot | NewTagPlaceholder,
			User = 0x08,
			OtherPeoplesTagsRoot = 0x10,
			NewTag = 0x20,
			Semantic = OtherPeoplesTagsRoot | NewTag
		}
	}
}
