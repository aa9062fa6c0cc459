/*
 * Builds a check-box tree of search locations and converts between its checked nodes and a
 * SearchLocations collection. Populate clears and rebuilds the whole tree from the Outlook folder
 * structure and the add-in's user groups, storing a SearchLocation in every node's Tag; all the
 * other methods cast that Tag, so every node must be made through NewNode. When Model is set,
 * Populate then checks the nodes it already covers. MarkFolderSelected and GetSelectedLocations
 * walk the tree recursively, so they only see what the last Populate built.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;
using Dorsaren.Inf;
using Dorsaren.Model.Search;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Search
{
    /// <summary>
    /// Check-box tree of the places a search can cover: everywhere, all local folders and each
    /// Outlook folder, all groups and each TeamFeed group. With OutlookFoldersOnlyView only the
    /// Outlook folders are offered.
    /// </summary>
    public partial class SearchLocationsTree : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SearchLocationsTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When set, Populate checks the locations this search model already covers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchModel Model { get; set; }

        /// <summary>
        /// When true, Populate leaves out the Everywhere, AllLocal and AllGroups nodes, so the
        /// Outlook store nodes sit at the root.
        /// </summary>
        public bool OutlookFoldersOnlyView { get; set; }

        /// <summary>
        /// Rebuilds the tree; the Outlook folders are read from the stores each time.
        /// </summary>
        public void Populate()
        {
            // Repainting is suspended while many nodes are added; the finally block makes sure it
            // resumes even if a step throws.
            treeLocations.BeginUpdate();
            try
            {
                treeLocations.Nodes.Clear();
                TreeNodeCollection folderParent = treeLocations.Nodes;
                if (!OutlookFoldersOnlyView)
                {
                    treeLocations.Nodes.Add(NewNode(LocationCode.Everywhere, Resources.SearchLocationsTree_NodeName_AllLocations, null, null));
                    TreeNode allLocal = NewNode(LocationCode.AllLocal, Resources.SearchLocationsTree_NodeName_AllLocal, null, null);
                    treeLocations.Nodes.Add(allLocal);
                    // Folder nodes go under AllLocal here; in the folder-only view they stay at
                    // the root collection.
                    folderParent = allLocal.Nodes;
                }
                AddFolders(folderParent);
                if (!OutlookFoldersOnlyView)
                {
                    TreeNode allGroups = NewNode(LocationCode.AllGroups, Resources.SearchLocationsTree_NodeName_AllGroups, null, null);
                    treeLocations.Nodes.Add(allGroups);
                    AddGroups(allGroups.Nodes);
                }
                if (Model != null)
                {
                    // Runs only after folders and groups are all added, so saved group locations
                    // can be matched too; the tree has just been cleared, so every node starts
                    // unchecked.
                    MarkSelected(treeLocations.Nodes, Model.SearchLocations);
                }
            }
            finally
            {
                treeLocations.EndUpdate();
            }
        }

        private static void AddFolders(TreeNodeCollection nodes)
        {
            // A failure while reading folders is only logged, so the tree still shows its other
            // nodes, with AllLocal possibly empty.
            try
            {
                OutlookFolderTreeItem root = new OutlookFoldersStructure().Read();
                // The root item itself gets no node; each of its children becomes a node under the
                // given parent.
                foreach (OutlookFolderTreeItem store in root.Children)
                {
                    AddFolder(nodes, store);
                }
            }
            catch (Exception ex)
            {
                log.Error("Could not read the Outlook folders", ex);
            }
        }

        private static void AddFolder(TreeNodeCollection nodes, OutlookFolderTreeItem folder)
        {
            // Argument holds the folder's full path, which MarkSelected compares; FolderInfo keeps
            // the store and entry IDs that MarkFolderSelected compares.
            TreeNode node = NewNode(LocationCode.LocalFolder, folder.Name, folder.GetFullPath(),
                new OutlookFolderInfo(folder.StoreID, folder.EntryID, folder.Name));
            nodes.Add(node);
            foreach (OutlookFolderTreeItem child in folder.Children)
            {
                AddFolder(node.Nodes, child);
            }
        }

        private static void AddGroups(TreeNodeCollection nodes)
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // If the current add-in instance is not an AddinModule, no group nodes are added and
            // AllGroups stays empty.
            if (addin == null)
            {
                return;
            }
            foreach (UserGroup userGroup in addin.MasterConfiguration.UserGroups.Children)
            {
                // The group's e-mail link address becomes the Argument that MarkSelected compares
                // with saved group locations.
                nodes.Add(NewNode(LocationCode.Group, userGroup.Group.Name, userGroup.Group.EmailLink.Address, null));
            }
        }

        private static TreeNode NewNode(LocationCode code, string name, string argument, OutlookFolderInfo folderInfo)
        {
            return new TreeNode(name)
            {
                Tag = new SearchLocation { Code = code, Name = name, Argument = argument, FolderInfo = folderInfo }
            };
        }

        /// <summary>
        /// Checks the folder's node and opens the branch down to it.
        /// </summary>
        public void MarkFolderSelected(OutlookFolderInfo folderInfo)
        {
            TreeNode node = FindNode(treeLocations.Nodes, delegate(SearchLocation location)
            {
                // A node matches only when both EntryID and StoreID are equal; nodes without
                // FolderInfo, such as group nodes, never match, and the first match in depth-first
                // order wins.
                return location.FolderInfo != null &&
                       location.FolderInfo.EntryID == folderInfo.EntryID &&
                       location.FolderInfo.StoreID == folderInfo.StoreID;
            });
            if (node != null)
            {
                node.Checked = true;
                // EnsureVisible expands every ancestor and scrolls the node into view.
                node.EnsureVisible();
            }
        }

        private static void MarkSelected(TreeNodeCollection nodes, SearchLocations locations)
        {
            foreach (TreeNode node in nodes)
            {
                SearchLocation location = (SearchLocation)node.Tag;
                foreach (SearchLocation selected in locations.GetLocationsByCode(location.Code))
                {
                    // A node is checked when a saved location has the same code and an equal
                    // Argument; for example Everywhere nodes have a null Argument, so they match a
                    // saved Everywhere location whose Argument is also null.
                    if (selected.Argument == location.Argument)
                    {
                        node.Checked = true;
                    }
                }
                MarkSelected(node.Nodes, locations);
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, Predicate<SearchLocation> match)
        {
            foreach (TreeNode node in nodes)
            {
                if (match((SearchLocation)node.Tag))
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Every checked node, whatever its level.
        /// </summary>
        public SearchLocations GetSelectedLocations()
        {
            SearchLocations locations = new SearchLocations();
            AddChecked(treeLocations.Nodes, locations);
            return locations;
        }

        private static void AddChecked(TreeNodeCollection nodes, SearchLocations locations)
        {
            foreach (TreeNode node in nodes)
            {
                // Checking a parent does not stand for its children here: a checked AllLocal and a
                // checked folder under it are both added as separate locations.
                if (node.Checked)
                {
                    locations.Add((SearchLocation)node.Tag);
                }
                AddChecked(node.Nodes, locations);
            }
        }
    }
}
