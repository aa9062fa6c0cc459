/*
 * Holds the display state of one node in the tag tree and turns it into a string key through
 * ToString. A node built from TagSettings copies its privacy and color. Root and group-root nodes
 * are marked through the constructor or the setters.
 */
using Dorsaren.Inf;
using log4net;

using AddinExpress.MSO;

using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using System.Windows.Forms;


namespace Dorsaren.Domain
{
    /// <summary>
    /// state is only known and stored at the TagNode level and where calculations are performed with
    /// ADD/REMOVE/SyncLocalAndRemote workflows
    /// </summary>
    public class TagTreeNodeState
    {
        public TagTreeNodeState()
        {
        }

        public TagTreeNodeState(bool IsRootNode)
        {
            this.IsRootNode = IsRootNode;
        }

        public TagTreeNodeState(TagSettings settings)
        {
            this.IsPrivate = settings.IsPrivate;
            this.TagColor = settings.TagColor;
        }

        public bool IsPrivate { get; set; }
        public TagColor TagColor { get; set; }
        public bool IsRootNode { get; set; }
        public bool IsGroupRoot { get; set; }

        public bool IsRootNodeSecondIcon
        {
            get
            {
                return this.isRootNodeSecondIcon;
            }
            set
            {
                this.isRootNodeSecondIcon = value;
            }
        }
        private bool isRootNodeSecondIcon = false;
        public override string ToString()
        {
            string s;
            // Group root wins over second icon, which wins over plain root, so a root with both
            // flags set gives "GroupRootNode". isRootNodeSecondIcon is ignored on non-root nodes.
            if (IsRootNode)
            {
                s = "RootNode";
                if (this.isRootNodeSecondIcon)
                {
                    s = "RootNodeSecondIcon";
                }
                if (IsGroupRoot)
                {
                    s = "GroupRootNode";
                }
            }
            else if (IsGroupRoot)
            {
                s = "GroupRootNode";
            }
            else
            {
                // An ordinary tag combines color and visibility, e.g. a public tag gives its
                // TagColor text followed by ",Public".
                s = this.TagColor.ToString() + ",";
                s += this.IsPrivate ? "Private" : "Public";
            }

            return s;
        }
    }
}
