/*
 * Remembers which nodes of a tag bundle tree are expanded, as slash-separated paths of node names,
 * and restores them later. Paths are built from TagBundleListItem records, and the personal root
 * is written as a fixed token instead of its record name. The list keeps only the deepest expanded
 * path of each branch. CacheNodeExpandedState updates it for one node, CacheAllExpandedNodesState
 * rebuilds it from a whole tree, and LoadCachedTreeNodeStates collapses a tree and expands every
 * stored path. The list round-trips through XML as ExpandedPath elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using log4net;
using System.Reflection;

namespace Dorsaren.Domain
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class ExpandedTags : IXmlSerializable
    {
        private const char pathSeparator = '/';
        private const String personalRootToken = "PersonalRoot";

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private List<String> expandedPaths  = new List<string>();

        public Int32 ExpandedPathCount
        {
            get
            {
                if (expandedPaths != null)
                {
                    return expandedPaths.Count;
                }

                // Not reached while the field keeps its initializer; -1 marks a missing list.
                return -1;
            }
        }

        public bool Contains(String path)
        {
            return expandedPaths.Contains(path);
        }

        public void LoadCachedTreeNodeStates(TreeList tree)
        {
            // Iterates over a copy, so the stored list can change while nodes are expanded without
            // breaking this loop, for instance if expand handlers call CacheNodeExpandedState.
            var allExpandedPaths = new List<String>();
            allExpandedPaths.AddRange(expandedPaths);

            tree.CollapseAll();
            foreach (String path in allExpandedPaths)
            {
                ExpandPath(tree, path);
            }
        }

        private void ExpandPath(TreeList tree, String path)
        {
            // Paths start with the separator, so "/A/B" splits into "", "A" and "B", and the empty
            // first part is skipped below.
            var nodeNames = path.Split(pathSeparator);
            TreeListNodes childNodes = tree.Nodes;
            TreeListNodes newLevel;
            foreach (var nodeName in nodeNames)
            {
                if (string.IsNullOrEmpty(nodeName))
                {
                    continue;
                }

                // If a name is not found, the walk stops there and leaves the ancestors found so
                // far expanded.
                if (!TryExpandNode(childNodes, nodeName, out newLevel))
                {
                    //the node to expand was not found. break out of loop.
                    break;
                }

                childNodes = newLevel;
            }
        }

        private bool TryExpandNode(TreeListNodes currentLevel, String expandingNodeName, out TreeListNodes childNodes)
        {
            foreach (TreeListNode node in currentLevel)
            {
                var record = node.TreeList.GetDataRecordByNode(node) as TagBundleListItem;
                // The first node whose record name matches is expanded, or the personal root when
                // the name is the token. Later siblings with the same name are never reached.
                if (record.Name.Equals(expandingNodeName) || (record.IsPersonalRoot && expandingNodeName.Equals(personalRootToken)))
                {
                    node.Expanded = true;
                    childNodes = node.Nodes;
                    return true;
                }
            }

            childNodes = null;
            return false;
        }

        public void CacheNodeExpandedState(TreeListNode node)
        {
            // A top-level node has an empty parent path, so it yields "/A", and its child yields
            // "/A/B".
            var path = AddParentNodePath(node) + pathSeparator + GetNodeName(node);
            AddRemoveExpandedPathIfNeeded(path, node.Expanded);
        }

        private String AddParentNodePath(TreeListNode currentNode)
        {
            if (currentNode.ParentNode != null)
            {
                var name = GetNodeName(currentNode.ParentNode);
                name = AddParentNodePath(currentNode.ParentNode) + pathSeparator + name;
                return name;
            }

            return String.Empty;
        }

        private void AddRemoveExpandedPathIfNeeded(String newPath, bool addMode)
        {
            if(addMode)
            {
                // Expanding "/A/B" also drops a stored "/A", because replaying the deeper path
                // expands its ancestors anyway.
                expandedPaths.RemoveAll(s => s == newPath || newPath.StartsWith(s + pathSeparator));
                expandedPaths.Add(newPath);
            }
            else
            {
                // Collapsing "/A" drops "/A" and every path below it, such as "/A/B/C".
                expandedPaths.RemoveAll(s => s == newPath || s.StartsWith(newPath + pathSeparator));

                var parentPathIndex = newPath.LastIndexOf(pathSeparator);
                // For "/A/B" the last separator is at index 2, so "/A" is stored as still
                // expanded. For a top-level "/A" the index is 0 and nothing is added.
                if (parentPathIndex > 0)
                {
                    var remainingPath = newPath.Remove(parentPathIndex, newPath.Length - parentPathIndex);
                    expandedPaths.Add(remainingPath);
                }
            }
        }

        private String GetNodeName(TreeListNode node)
        {
            var record = node.TreeList.GetDataRecordByNode(node) as TagBundleListItem;
            return record.IsPersonalRoot ? personalRootToken : record.Name;
        }


        public void CacheAllExpandedNodesState(TreeList tree)
        {
            // Cleared first so that paths from an earlier tree state do not survive the rebuild.
            this.expandedPaths.Clear();
            foreach (TreeListNode node in tree.Nodes)
            {
                CacheNodeAndAllChildNodesExpandedState(node);
            }
        }

        private void CacheNodeAndAllChildNodesExpandedState(TreeListNode node)
        {
            // Children of a collapsed node are not visited, even if some of them are flagged as
            // expanded.
            if (node.Expanded)
            {
                CacheNodeExpandedState(node);
                if (node.Nodes != null)
                {
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        CacheNodeAndAllChildNodesExpandedState(childNode);
                    }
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
            // An empty element holds no paths; Skip moves past it so the caller's reader stays in
            // step.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.ReadStartElement("ExpandedTags");
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                var path = reader.ReadElementString("ExpandedPath");
                // Paths are appended to any already held rather than replacing them.
                this.expandedPaths.Add(path);
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var expandedPath in expandedPaths)
            {
                // Each path is written as one element in the same namespace as the XmlRoot
                // attribute.
                writer.WriteElementString("ExpandedPath", "http://www.zaltefen.net/dorsaren", expandedPath);
            }
        }

        #endregion
    }
}
