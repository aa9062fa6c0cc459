using System;
using System.Collections.Generic;
using Dorsaren.Domain;

namespace Dorsaren.Forms.Config
{
	/// <summary>
	/// Carries the tag tree entries selected when TagBundler raises SelectionChanged.
	/// </summary>
	public class SelectionChangedEventArgs : EventArgs
	{
		private readonly List<TagBundleListItem> selectedTags;

		public SelectionChangedEventArgs(List<TagBundleListItem> selectedTags)
		{
			this.selectedTags = selectedTags;
		}

		public List<TagBundleListItem> SelectedTags
		{
			get { return selectedTags; }
		}
	}
}
