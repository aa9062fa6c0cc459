using System;
using System.Drawing;

namespace Dorsaren.Domain
{
    /// <summary>
    /// General event arguments used when a tag is interacted with from the tag collection
    /// or the tag bar.
    /// </summary>
    public class TagInteractedEventArgs : EventArgs
    {
        /// <summary>
        /// The tag that was interacted with.
        /// </summary>
        public Tag InteractedTag{get;set;}
        /// <summary>
        /// The horizontal position of the interaction event (e.g.: click, mouse-over)
        /// </summary>
        public int XPos{get;set;}
        /// <summary>
        /// The vertical position of the interaction event (e.g.: click, mouse-over)
        /// </summary>
        public int YPos{get;set;}
        /// <summary>
        /// The location of the tag on screen. Used to position the context window.
        /// </summary>
        public Point TagScreenLocation{get;set;}

        /// <summary>
        /// Leaves the positions at zero and TagScreenLocation empty.
        /// </summary>
        public TagInteractedEventArgs(Tag tag)
        {
            InteractedTag = tag;
        }

        public TagInteractedEventArgs(Tag selectedTag, int xPos, int yPos)
        {
            InteractedTag = selectedTag;
            XPos = xPos;
            YPos = yPos;
        }
        
        /// <summary>
        /// Splits the click point into XPos and YPos, then keeps the tag's screen location for
        /// placing the context window.
        /// </summary>
        public TagInteractedEventArgs(Tag selectedTag, Point clickLocation, Point tagScreenLocation):this(selectedTag, clickLocation.X, clickLocation.Y)
        {
            TagScreenLocation = tagScreenLocation;
        }
    }
}
