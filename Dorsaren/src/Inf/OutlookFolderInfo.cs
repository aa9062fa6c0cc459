/*
 * Holds the store ID, entry ID and display name that identify an Outlook folder, in a serializable
 * form. Both IDs are needed to count as set.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Inf
{
	[Serializable]
	public class OutlookFolderInfo
	{
		public String EntryID
		{
			get;
			set;
		}

		public String StoreID
		{
			get;
			set;
		}

		public String Name
		{
			get;
			set;
		}

		public OutlookFolderInfo()
		{
			EntryID = String.Empty;
			StoreID = String.Empty;
			Name = String.Empty;
		}

		public OutlookFolderInfo(String StoreID, String EntryID) : this(StoreID, EntryID, String.Empty)
		{
		}

		public OutlookFolderInfo(String StoreID, String EntryID, String Name)
		{
			this.StoreID = StoreID;
			this.EntryID = EntryID;
			this.Name = Name;
		}

		/// <summary>
		/// Only the two IDs are checked, so a folder with both IDs but an empty name is not empty,
		/// while a missing store ID alone makes it empty.
		/// </summary>
		public bool IsEmpty()
		{
			return (String.IsNullOrEmpty(StoreID) || String.IsNullOrEmpty(EntryID));
		}
	}
}
