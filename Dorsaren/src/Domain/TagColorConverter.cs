/*
 * Maps the TagColor enum to three things: Outlook's numeric color constant, a position in a
 * category image list, and icon images held in resources. ToOutlook2007Color depends on the enum's
 * underlying values matching the Outlook constants. The other methods switch on named members, so
 * a color with no case gets 0 from ColorToImageIndex and null from the image methods. Only
 * ToIconWithTravelAction has a case for TagColor.None, and it picks a private or public variant
 * for each color.
 */
using System.Drawing;
using Dorsaren.Properties;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Has only static methods and keeps no state, so every call depends only on its arguments.
    /// </summary>
    public class TagColorConverter
    {
        /// <summary>
        /// Converts between a <code>TagColor</code> and the corresponding Outlook 2007 Color constants.
        /// NOTE: The Outlook Color constants are just ints from 0 to 31.
        /// </summary>
        /// <param name="color">A <code>TagColor</code></param>
        public static int ToOutlook2007Color(TagColor color)
        {
            // Returns the member's underlying value with no range check, so the mapping holds only
            // while TagColor's values line up with the Outlook constants.
            return (int)color;
        }

        /// <summary>
        /// Converts between a <code>TagColor</code> and the 0-based index of the corresponding image
        /// in the Outlook category images collection.
        /// </summary>
        public static int ColorToImageIndex(TagColor color)
        {
            // Stays 0 for TagColor.None and for any member with no case, so that entry in the list
            // acts as the fallback image.
            int index = 0;
            switch (color)
            {
                // The ten base colors Red through Maroon take 1 to 10.
                case TagColor.Red:
                    index = 1;
                    break;
                case TagColor.Orange:
                    index = 2;
                    break;
                case TagColor.Peach:
                    index = 3;
                    break;
                case TagColor.Yellow:
                    index = 4;
                    break;
                case TagColor.Green:
                    index = 5;
                    break;
                case TagColor.Teal:
                    index = 6;
                    break;
                case TagColor.Olive:
                    index = 7;
                    break;
                case TagColor.Blue:
                    index = 8;
                    break;
                case TagColor.Purple:
                    index = 9;
                    break;
                case TagColor.Maroon:
                    index = 10;
                    break;
                // Steel, DarkSteel, Gray, DarkGray and Black fill 11 to 15, between the base
                // colors and their dark variants.
                case TagColor.Steel:
                    index = 11;
                    break;
                case TagColor.DarkSteel:
                    index = 12;
                    break;
                case TagColor.Gray:
                    index = 13;
                    break;
                case TagColor.DarkGray:
                    index = 14;
                    break;
                case TagColor.Black:
                    index = 15;
                    break;
                // Each dark variant of the first ten colors sits exactly 15 above its base color:
                // Red 1 gives DarkRed 16, and Blue 8 gives DarkBlue 23.
                case TagColor.DarkRed:
                    index = 16;
                    break;
                case TagColor.DarkOrange:
                    index = 17;
                    break;
                case TagColor.DarkPeach:
                    index = 18;
                    break;
                case TagColor.DarkYellow:
                    index = 19;
                    break;
                case TagColor.DarkGreen:
                    index = 20;
                    break;
                case TagColor.DarkTeal:
                    index = 21;
                    break;
                case TagColor.DarkOlive:
                    index = 22;
                    break;
                case TagColor.DarkBlue:
                    index = 23;
                    break;
                case TagColor.DarkPurple:
                    index = 24;
                    break;
                case TagColor.DarkMaroon:
                    index = 25;
                    break;                  
            }
            return index;
        }

        /// <summary>
        /// Get's an <code>Image</code> corresponding to the given <code>TagColor</code>
        /// </summary>
        /// <returns>an <code>Image</code> corresponding to the given <code>TagColor</code></returns>
        public static Image ToIcon(TagColor color)
        {
            // Stays null for TagColor.None and for any member with no case, so callers must be
            // ready for a null image.
            Image image = null;
            switch (color)
            {
                case TagColor.Red:
                    image = Resources.category_red;
                    break;
                case TagColor.Orange:
                    image = Resources.category_orange;
                    break;
                case TagColor.Peach:
                    image = Resources.category_peach;
                    break;
                case TagColor.Yellow:
                    image = Resources.category_yellow;
                    break;
                // Case order in a switch does not matter; Teal comes before Green here, while
                // ColorToImageIndex lists them the other way round.
                case TagColor.Teal:
                    image = Resources.category_teal;
                    break;
                case TagColor.Green:
                    image = Resources.category_green;
                    break;
                case TagColor.Olive:
                    image = Resources.category_olive;
                    break;
                case TagColor.Blue:
                    image = Resources.category_blue;
                    break;
                case TagColor.Purple:
                    image = Resources.category_purple;
                    break;
                case TagColor.Maroon:
                    image = Resources.category_maroon;
                    break;
                case TagColor.Steel:
                    image = Resources.category_steel;
                    break;
                // The resource property names must match exactly: this one is spelled
                // category_darksteel, while ToIconWithTravelAction uses category_darkSteel_private
                // and category_darkSteel_public.
                case TagColor.DarkSteel:
                    image = Resources.category_darksteel;
                    break;
                case TagColor.Gray:
                    image = Resources.category_gray;
                    break;
                case TagColor.DarkGray:
                    image = Resources.category_darkGray;
                    break;
                case TagColor.Black:
                    image = Resources.category_black;
                    break;
                case TagColor.DarkOrange:
                    image = Resources.category_darkOrange;
                    break;
                case TagColor.DarkPeach:
                    image = Resources.category_darkPeach;
                    break;
                case TagColor.DarkYellow:
                    image = Resources.category_darkYellow;
                    break;
                case TagColor.DarkGreen:
                    image = Resources.category_darkGreen;
                    break;
                case TagColor.DarkRed:
                    image = Resources.category_darkRed;
                    break;
                case TagColor.DarkTeal:
                    image = Resources.category_darkTeal;
                    break;
                case TagColor.DarkOlive:
                    image = Resources.category_darkOlive;
                    break;
                case TagColor.DarkBlue:
                    image = Resources.category_darkBlue;
                    break;
                case TagColor.DarkPurple:
                    image = Resources.category_darkPurple;
                    break;
                case TagColor.DarkMaroon:
                    image = Resources.category_darkMaroon;
                    break;
            }
            return image;
        }

        /// <summary>
        /// Like ToIcon, but each case picks between a private and a public variant of the color's
        /// icon, chosen by isPrivate.
        /// </summary>
        public static Image ToIconWithTravelAction(TagColor color, bool isPrivate)
        {
            // Stays null only for a color with no case below.
            Image image = null;
            switch (color)
            {
                case TagColor.Red:
                    // For example, Red with isPrivate true gives category_red_private, and with
                    // false gives category_red_public.
                    image = isPrivate ? Resources.category_red_private : Resources.category_red_public;
                    break;
                case TagColor.Orange:
                    image = isPrivate ? Resources.category_orange_private : Resources.category_orange_public;
                    break;
                case TagColor.Peach:
                    image = isPrivate ? Resources.category_peach_private : Resources.category_peach_public;
                    break;
                case TagColor.Yellow:
                    image = isPrivate ? Resources.category_yellow_private : Resources.category_yellow_public;
                    break;
                case TagColor.Teal:
                    image = isPrivate ? Resources.category_teal_private : Resources.category_teal_public;
                    break;
                case TagColor.Green:
                    image = isPrivate ? Resources.category_green_private : Resources.category_green_public;
                    break;
                case TagColor.Olive:
                    image = isPrivate ? Resources.category_olive_private : Resources.category_olive_public;
                    break;
                case TagColor.Blue:
                    image = isPrivate ? Resources.category_blue_private : Resources.category_blue_public;
                    break;
                case TagColor.Purple:
                    image = isPrivate ? Resources.category_purple_private : Resources.category_purple_public;
                    break;
                case TagColor.Maroon:
                    image = isPrivate ? Resources.category_maroon_private : Resources.category_maroon_public;
                    break;
                case TagColor.Steel:
                    image = isPrivate ? Resources.category_steel_private : Resources.category_steel_public;
                    break;
                case TagColor.DarkSteel:
                    image = isPrivate ? Resources.category_darkSteel_private : Resources.category_darkSteel_public;
                    break;
                case TagColor.Gray:
                    image = isPrivate ? Resources.category_gray_private : Resources.category_gray_public;
                    break;
                case TagColor.DarkGray:
                    image = isPrivate ? Resources.category_darkGray_private : Resources.category_darkGray_public;
                    break;
                case TagColor.Black:
                    image = isPrivate ? Resources.category_black_private : Resources.category_black_public;
                    break;
                case TagColor.DarkOrange:
                    image = isPrivate ? Resources.category_darkOrange_private : Resources.category_darkOrange_public;
                    break;
                case TagColor.DarkPeach:
                    image = isPrivate ? Resources.category_darkPeach_private : Resources.category_darkPeach_public;
                    break;
                case TagColor.DarkYellow:
                    image = isPrivate ? Resources.category_darkYellow_private : Resources.category_darkYellow_public;
                    break;
                case TagColor.DarkGreen:
                    image = isPrivate ? Resources.category_darkGreen_private : Resources.category_darkGreen_public;
                    break;
                case TagColor.DarkRed:
                    image = isPrivate ? Resources.category_darkRed_private : Resources.category_darkRed_public;
                    break;
                case TagColor.DarkTeal:
                    image = isPrivate ? Resources.category_darkTeal_private : Resources.category_darkTeal_public;
                    break;
                case TagColor.DarkOlive:
                    image = isPrivate ? Resources.category_darkOlive_private : Resources.category_darkOlive_public;
                    break;
                case TagColor.DarkBlue:
                    image = isPrivate ? Resources.category_darkBlue_private : Resources.category_darkBlue_public;
                    break;
                case TagColor.DarkPurple:
                    image = isPrivate
                                ? Resources.category_darkPurple_private
                                : Resources.category_darkPurple_public;
                    break;
                case TagColor.DarkMaroon:
                    image = isPrivate ? Resources.category_darkMaroon_private : Resources.category_darkMaroon_public;
                    break;
                // Unlike ToIcon, TagColor.None has its own pair of images here, so an item with no
                // color still gets a private or public icon.
                case TagColor.None:
                    image = isPrivate
                                ? Resources.category_none_private
                                : Resources.category_none_public;
                    break;
            }
            return image;
        }
    }
}
