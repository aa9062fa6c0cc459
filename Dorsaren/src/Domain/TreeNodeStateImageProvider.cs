/*
 * Picks the icon for a tag tree node. Root and group-root nodes use fixed resource images,
 * switching to the shared tree root image when IsRootNodeSecondIcon is set. Ordinary tag nodes use
 * a colour-based icon when isOL2007 is true, or a private or public dark-green image otherwise.
 */
using System.Drawing;
using Dorsaren.Properties;

namespace Dorsaren.Domain
{
    public class TreeNodeStateImageProvider
    {
        public static Image GetImage(TagTreeNodeState state, bool isOL2007)
        {
            if (state.IsRootNode)
            {
                if (!state.IsRootNodeSecondIcon)
                {
                    return Resources.category_root_node;
                }
                else
                {
                    return Resources.tree_root_node;
                }
            }
            else if (state.IsGroupRoot)
            {
                if (!state.IsRootNodeSecondIcon)
                {
                    return Resources.teamFeedWhtBg16x16;
                }
                else
                {
                    return Resources.tree_root_node;
                }
            }
            else
            {
                if (isOL2007)
                {
                    // Only this branch uses the node's colour; the other branches ignore TagColor.
                    return TagColorConverter.ToIconWithTravelAction(state.TagColor, state.IsPrivate);
                }
                else
                {
                    if (state.IsPrivate)
                    {
                        return Resources.category_darkGreen_private;
                    }
                    else
                    {
                        return Resources.category_darkGreen_public;
                    }
                }
            }
        }
    }
}
