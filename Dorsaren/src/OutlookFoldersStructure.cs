/*
 * Reads the Outlook profile's folder hierarchy through Redemption RDO objects attached to the
 * add-in's Outlook session. Only primary Exchange mailboxes and ANSI or Unicode PST stores are
 * visited. Read() builds a tree under a nameless root with one node per store. Read(type) walks
 * the same way but puts folders whose default item type matches into a flat list with full paths
 * instead. GetDefaultFolders gathers the entry IDs of one default folder kind across those stores.
 */
using System;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;
using C5;
using System.Runtime.InteropServices;
using Dorsaren.Domain;
using Dorsaren.Inf;
using System.Diagnostics;
using log4net;
using log4net.Config;
using System.Reflection;
using Redemption;
using AddinExpress.MSO;

namespace Dorsaren
{
	public class OutlookFoldersStructure
	{
		/// <summary>
		/// Folder names, not IDs, built once per instance by GetFilteredFolders.
		/// </summary>
		private List<String> filteredFolders = null;
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public bool UseFoldersFilter
		{
			get;
			set;
		}

		public OutlookFoldersStructure()
		{
			UseFoldersFilter = true;
		}

		/// <summary>
		/// An exception for one store is logged and that store is skipped. A failure before the
		/// loop, such as a null module when the current instance is not an AddinModule, is logged
		/// and yields an empty set.
		/// </summary>
		public static C5.HashSet<string> GetDefaultFolders(rdoDefaultFolders folderType)
		{
			log.InfoFormat("Loading default folders: {0}", folderType);
			Stopwatch watch = new Stopwatch();
			watch.Start();

			C5.HashSet<string> defaultFolders = new C5.HashSet<string>();
			AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			RDOSession session = null;
			Outlook.NameSpace nativeSession = null;
			RDOStores rs = null;
			try
			{
				nativeSession = module.OutlookApp.Session;
				session = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
				// Hands Outlook's own MAPI session to RDO, so the stores read are those of the
				// running Outlook profile.
				session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(nativeSession, "MAPIOBJECT");

				rs = session.Stores;
				foreach (RDOStore rstore in rs)
				{
					try
					{
						TxStoreKind storeKind = rstore.StoreKind;
						// Other store kinds are skipped.
						if (storeKind == TxStoreKind.skPrimaryExchangeMailbox || storeKind == TxStoreKind.skPstAnsi || storeKind == TxStoreKind.skPstUnicode)
						{
							RDOFolder rootFolder = rstore.GetDefaultFolder(folderType);
							defaultFolders.Add(rootFolder.EntryID);
						}
					}
					catch (Exception ex)
					{
						log.Info(string.Format("Error loading Outbox for store: {0}", rstore.Name), ex);
					}
					finally
					{
						Utils.ReleaseCOMIfNotNull(rstore);
					}
				}
			}
			catch (Exception ex)
			{
				log.Warn("Error loading Outlook default folders", ex);
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(rs);
				Utils.ReleaseCOMIfNotNull(session);
				Utils.ReleaseCOMIfNotNull(nativeSession);
			}
			watch.Stop();
			log.InfoFormat("Reading default folders structure completed after: {0}ms", watch.ElapsedMilliseconds);

			return defaultFolders;
		}

        /// <summary>
        /// returns all the folders that process the specified item type
        /// </summary>
		public List<OutlookFolderItem> Read(Outlook.OlItemType filterByType)
		{
            // A class is used so that null can mean no type filter, which is what Read() passes.
            OutlookItemTypeWrapper filterByTypeWrap = new OutlookItemTypeWrapper() { ItemType = filterByType };
            List<OutlookFolderItem> itemsOfType = new List<OutlookFolderItem>();
			Read(filterByTypeWrap, itemsOfType);
            return itemsOfType;
		}

        private class OutlookItemTypeWrapper
        {
            public Outlook.OlItemType ItemType
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Returns the tree and, when a filter is given, fills itemsOfType. Matching folders are
        /// left out of the tree, but their subfolders are still walked, so nested matches reach the
        /// list too.
        /// </summary>
        private OutlookFolderTreeItem Read(OutlookItemTypeWrapper filterByType, List<OutlookFolderItem> itemsOfType)
		{
			log.Info("Reading folders structure");
			Stopwatch watch = new Stopwatch();
			watch.Start();

			AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			// The nameless root makes every full path start with the separator, e.g.
			// "/Mailbox/Inbox".
			OutlookFolderTreeItem rootFolder = new OutlookFolderTreeItem() { Name = "", Parent = null };
			RDOSession session = null;
			Outlook.NameSpace nativeSession = null;
			RDOStores rs = null;
			try
			{
				nativeSession = module.OutlookApp.Session;
				session = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
				session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(nativeSession, "MAPIOBJECT");

				rs = session.Stores;
				foreach (RDOStore rstore in rs)
				{
					try
					{
                        TxStoreKind storeKind = rstore.StoreKind;
                        if (storeKind == TxStoreKind.skPrimaryExchangeMailbox || storeKind == TxStoreKind.skPstAnsi || storeKind == TxStoreKind.skPstUnicode)
                        {
                            Stopwatch folderWatch = new Stopwatch();
                            folderWatch.Start();
                            RDOFolder rootMAPIFolder = rstore.IPMRootFolder;
                            try
                            {
                                OutlookFolderTreeItem rootTreeItem = new OutlookFolderTreeItem(rstore.Name, rootFolder, rootMAPIFolder.EntryID, rootMAPIFolder.StoreID);
                                log.DebugFormat("Loading Root Folder {0}: {1}ms", rstore.Name, folderWatch.ElapsedMilliseconds);

                                if (filterByType != null && rootMAPIFolder.DefaultItemType == (int)filterByType.ItemType)
                                {
                                    itemsOfType.Add(new OutlookFolderItem(rootTreeItem.GetFullPath(), rootMAPIFolder.EntryID, rootMAPIFolder.StoreID));
                                }
                                else
                                {
                                    rootFolder.Children.Add(rootTreeItem);
                                }
                                AddChildren(rootTreeItem, rootMAPIFolder, filterByType, itemsOfType);
                                log.DebugFormat("Loading Children for Root Folder {0}: {1}ms", rstore.Name, folderWatch.ElapsedMilliseconds);
                            }
                            catch (COMException cex)
                            {
                                log.Error("Error occured while trying to read folder structure..", cex);
                            }
                            finally
                            {
                                Utils.ReleaseCOMIfNotNull(rootMAPIFolder);
                            }
                        }
					}
					finally
					{
						Utils.ReleaseCOMIfNotNull(rstore);
					}
				}
			}
			catch (Exception ex)
			{
				log.Info("Error loading Outlook folder structure", ex);
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(rs);
				Utils.ReleaseCOMIfNotNull(session);
				Utils.ReleaseCOMIfNotNull(nativeSession);
			}
			watch.Stop();
			log.InfoFormat("Reading folders structure completed after: {0}ms", watch.ElapsedMilliseconds);

			return rootFolder;
		}

		public OutlookFolderTreeItem Read()
		{
			return Read(null, null);
		}

		/// <summary>
		/// RDO collections are 1-based, hence the loop from 1 to Count. A failure on one subfolder
		/// is logged and skipped, and the walk goes on with its siblings.
		/// </summary>
		private void AddChildren(OutlookFolderTreeItem parentTreeNode, RDOFolder parentMAPIFolder, OutlookItemTypeWrapper filterByType, List<OutlookFolderItem> itemsOfType)
		{
			RDOFolders rFolders = parentMAPIFolder.Folders;
			try
			{
				int count = rFolders.Count;
				for (int i = 1; i <= count; i++)
				{
					RDOFolder subMAPIFolder = null;
					try
					{
						try
						{
							subMAPIFolder = rFolders.Item(i);

							if ((UseFoldersFilter) && FilteredOutFolder(subMAPIFolder))
							{
								// continue still passes through the finally below, so the skipped
								// folder is released.
								continue;
							}

							OutlookFolderTreeItem ti = new OutlookFolderTreeItem(subMAPIFolder.Name, parentTreeNode, subMAPIFolder.EntryID, subMAPIFolder.StoreID);

							if (filterByType != null && subMAPIFolder.DefaultItemType == (int)filterByType.ItemType)
							{
								itemsOfType.Add(new OutlookFolderItem(ti.GetFullPath(), subMAPIFolder.EntryID, subMAPIFolder.StoreID));
							}
							else
							{
								// add the node
								parentTreeNode.Children.Add(ti);
							}

							// Recurses only when the folder has subfolders. The new node is passed
							// as the parent even when it went to itemsOfType instead of the tree.
							if (subMAPIFolder.Folders.Count > 0)
							{
								AddChildren(ti, subMAPIFolder, filterByType, itemsOfType);
							}
						}
						catch (Exception ex)
						{
							log.Error("Coudn't get the folder info..", ex);
						}
					}
					finally
					{
						Utils.ReleaseCOMIfNotNull(subMAPIFolder);
					}
				}
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(rFolders);
			}
		}

		/// <summary>
		/// Exact, case-sensitive name match. Any folder with one of these names is skipped at any
		/// depth below a store root, not only the default folder itself; store roots are never
		/// checked.
		/// </summary>
		private bool FilteredOutFolder(RDOFolder checkedFolder)
		{
			String folderName = checkedFolder.Name;
			List<String> filteredNames = GetFilteredFolders();
			foreach (String filteredFolder in filteredNames)
			{
				if (folderName == filteredFolder)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Built on first use and cached for the life of this instance, so later name changes are
		/// not seen. Empty names are left out, so they can never hide a folder.
		/// </summary>
		private List<String> GetFilteredFolders()
		{
			if (filteredFolders == null)
			{
				filteredFolders = new List<String>();
				OutlookFolderNames folderNames = Utils.GetOutlookFolderNames();

				if (!String.IsNullOrEmpty(folderNames.junk))
				{
					filteredFolders.Add(folderNames.junk);
				}
				if (!String.IsNullOrEmpty(folderNames.syncIssues))
				{
					filteredFolders.Add(folderNames.syncIssues);
				}
				String strDefaultFolder = Utils.GetDefaultFolderName(ADXOlDefaultFolders.olFolderOutbox);
				if (!String.IsNullOrEmpty(strDefaultFolder))
				{
					filteredFolders.Add(strDefaultFolder);
				}
				strDefaultFolder = Utils.GetDefaultFolderName(ADXOlDefaultFolders.olFolderJournal);
				if (!String.IsNullOrEmpty(strDefaultFolder))
				{
					filteredFolders.Add(strDefaultFolder);
				}
			}
			return filteredFolders;
		}
	}

	public class OutlookFolderTreeItem
	{
		const char separator = '/';

		public string Name
		{
			get;
			set;
		}

		public OutlookFolderTreeItem Parent
		{
			get;
			set;
		}

		private List<OutlookFolderTreeItem> children = new List<OutlookFolderTreeItem>();
		public List<OutlookFolderTreeItem> Children
		{
			get { return children; }
			set { children = value; }
		}

		public string EntryID
		{
			get;
			set;
		}

		public string StoreID
		{
			get;
			set;
		}

		public OutlookFolderTreeItem()
		{
		}

		public OutlookFolderTreeItem(string Name, OutlookFolderTreeItem Parent, string EntryID, string StoreID)
		{
			this.Name = Name;
			this.Parent = Parent;
			this.StoreID = StoreID;
			this.EntryID = EntryID;
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Joins ancestor names with '/' and trims trailing separators. A child named "Inbox" under
		/// store "Mailbox" gives "/Mailbox/Inbox". A node with an empty name under "/Mailbox" gives
		/// "/Mailbox" rather than "/Mailbox/".
		/// </summary>
		public string GetFullPath()
		{
			string path = Name;
			if (Parent != null)
			{
				path = Parent.GetFullPath() + separator + path;
			}
            return path.TrimEnd(separator);
		}
	}
}
