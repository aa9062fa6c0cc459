/*
 * Event arguments that add no data of their own to EventArgs.
 */
using System;

namespace Dorsaren.Domain
{
	public class TagsChangeEventArgs : EventArgs
    {
        public TagsChangeEventArgs()
        {
        }
    }
}
