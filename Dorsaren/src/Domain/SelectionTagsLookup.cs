/*
 * Answers whether a tag is on every selected item, in one of two modes fixed by the constructor.
 * With per-tag counts for a multi-item selection, it compares counts. With one item's tag string,
 * it searches that string with a case-insensitive regex built from the tag name and
 * Tagger.TagSeparators.
 */
using System.Collections.Specialized;
using log4net;
using System.Text.RegularExpressions;
using Dorsaren.Forms;

namespace Dorsaren.Domain
{
	public class SelectionTagsLookup
	{

		#region Implementation

		private OrderedDictionary tagCounts;
		private int selectedItemsCount;

        public int SelectedItemsCount
        {
            get { return selectedItemsCount; }
            set { selectedItemsCount = value; }
        }
        private bool isSingleItemSelectedMode;
        private string tags = "";
		#endregion

		#region Public API
		public SelectionTagsLookup(OrderedDictionary tagCount, int selectedItemsCount)
		{
			tagCounts = tagCount;
			this.selectedItemsCount = selectedItemsCount;
		}

        public SelectionTagsLookup(string tags)
        {
            isSingleItemSelectedMode = true;
            this.tags = tags;
        }

		public bool IsTagOnAllItems(string tagName)
		{
            if (isSingleItemSelectedMode)
            {
                return isTagOnTheItem(tagName);
            }
            else
            {
                return isTagOnAllItems(tagName);
            }
		}

        /// <summary>
        /// A tag is on all items only when its count equals SelectedItemsCount; e.g. with 3
        /// selected and a count of 2 the answer is false, and a tag absent from the dictionary also
        /// gives false.
        /// </summary>
        private bool isTagOnAllItems(string tagName)
        {
            object objTagCount = tagCounts[tagName];
            if (objTagCount != null)
            {
                int tagCount = (int)objTagCount;
                return (tagCount == selectedItemsCount);
            }
            return false;
        }

        private bool isTagOnTheItem(string tagName)
        {
            string searchPattern = Tags.GetTagNameSearchPattern(tagName, Tagger.TagSeparators);
            Regex r = new Regex(searchPattern, RegexOptions.IgnoreCase);
            MatchCollection matches = r.Matches(tags);
            return (matches.Count != 0);
        }

		#endregion

	}
}
