/*
 * Holds the tag filter state for a tag-tree search: a map from tag name to filter condition, plus
 * a one-step undo record of the last change. ChangeFilter, Clear, ReplaceFilter and Undo change
 * the map and raise PropertyChanged with the Filter or UndoAvailable names, so views can refresh.
 * Filters regroups the map by condition on every read, and Accept hands the whole model to a
 * criteria builder.
 */
using System.Collections.Generic;

using Dorsaren.Domain;
using Dorsaren.Domain.Search;

using System.ComponentModel;
using System;

namespace Dorsaren.Model.Search
{
    public class SearchByTagTreeModel : ISearchByTagTreeModel
    {
        #region Private fields
        private readonly ConsolidatedTagBundles bundles;
        /// <summary>
        /// Keys are compared ignoring case under the current culture, so "Work" and "work" share
        /// one entry.
        /// </summary>
        private readonly Dictionary<string, TagFilterCondition> filters = new Dictionary<string, TagFilterCondition>(StringComparer.CurrentCultureIgnoreCase);
        private TagFilterCondition defaultFilterCondition = TagFilterCondition.all;
        /// <summary>
        /// Holds a tag name and the condition it had before the last ChangeFilter. An empty key
        /// means there is nothing to undo. A condition of none means the tag had no entry, so Undo
        /// removes it.
        /// </summary>
        private KeyValuePair<string, TagFilterCondition> undoTagFilter = new KeyValuePair<string, TagFilterCondition>(string.Empty, TagFilterCondition.none);
        #endregion

        public readonly string PropertyFilterChange = "Filter";
        public readonly string PropertyUndoAvailable = "UndoAvailable";

        /// <summary>
        /// Exposes the live map itself; edits made through it bypass undo tracking and change
        /// notifications.
        /// </summary>
        public Dictionary<string, TagFilterCondition> FilteredTags
        {
            get { return filters; }
        }

        public SearchByTagTreeModel(ConsolidatedTagBundles bundles)
        {
            this.bundles = bundles;
        }

        #region ISearchByTagTreeModel Members

        public ConsolidatedTagBundles Bundles
        {
            get { return bundles; }
        }

        #endregion

        #region ISearchCriteriaModel Members

        public TagFilterCondition DefaultFilterCondition
        {
            get
            {
                return defaultFilterCondition;
            }
            set
            {
                defaultFilterCondition = value;
            }
        }

        /// <summary>
        /// Setting a tag to the condition it already has returns early, leaving the undo record and
        /// listeners untouched. Otherwise the previous condition, or none for a new tag, becomes
        /// the only undo entry, replacing any earlier one.
        /// </summary>
        public void ChangeFilter(string name, TagFilterCondition newFilter)
        {
            if (filters.ContainsKey(name))
            {
                TagFilterCondition oldFilter = filters[name];
                if (oldFilter == newFilter)
                {
                    return;
                }
                undoTagFilter = new KeyValuePair<string, TagFilterCondition>(name, oldFilter);
            }
            else
            {
                undoTagFilter = new KeyValuePair<string, TagFilterCondition>(name, TagFilterCondition.none);
            }

            filters[name] = newFilter;
            NotifyPropertyChanged(PropertyFilterChange);
            NotifyPropertyChanged(PropertyUndoAvailable);
        }

        /// <summary>
        /// Creates a new dictionary whose keys are TagFilterCondition values, and values are List<string>s that contain the tagnames
        /// of tag filters whose condition is the key in question.
        /// </summary>
        public Dictionary<TagFilterCondition, List<string>> Filters
        {
            get
            {
                return SortFiltersByCondition(filters);
            }
        }

        /// <summary>
        /// Groups tag names by condition, leaving out empty groups and ignoring any condition other
        /// than all, oneOf and without. For example, {a: all, b: without, c: all} gives {all: [a,
        /// c], without: [b]}, with no oneOf key.
        /// </summary>
        public static Dictionary<TagFilterCondition, List<string>> SortFiltersByCondition(Dictionary<string, TagFilterCondition> filters)
        {
            Dictionary<TagFilterCondition, List<string>> results = new Dictionary<TagFilterCondition, List<string>>();
            List<string> all = new List<string>();
            List<string> oneOf = new List<string>();
            List<string> without = new List<string>();

            foreach (KeyValuePair<string, TagFilterCondition> pair in filters)
            {
                string tagName = pair.Key;
                TagFilterCondition condition = pair.Value;
                switch (condition)
                {
                    case TagFilterCondition.all:
                        all.Add(tagName);
                        break;
                    case TagFilterCondition.oneOf:
                        oneOf.Add(tagName);
                        break;
                    case TagFilterCondition.without:
                        without.Add(tagName);
                        break;
                }
            }

            if (all.Count > 0)
            {
                results[TagFilterCondition.all] = all;
            }
            if (oneOf.Count > 0)
            {
                results[TagFilterCondition.oneOf] = oneOf;
            }
            if (without.Count > 0)
            {
                results[TagFilterCondition.without] = without;
            }

            return results;
        }


        /// <summary>
        /// Returns none for a tag that has no entry.
        /// </summary>
        public TagFilterCondition GetTagFilterCondition(string tagName)
        {
            if (filters.ContainsKey(tagName))
            {
                return filters[tagName];
            }
            return TagFilterCondition.none;
        }

        public event SearchCriteriaModelClearSearchHandler ClearSearch;

        /// <summary>
        /// Empties the map and the undo record, notifies both property names, and then raises
        /// ClearSearch.
        /// </summary>
        public void Clear()
        {
            filters.Clear();
            undoTagFilter = new KeyValuePair<string, TagFilterCondition>(string.Empty, TagFilterCondition.none);
            NotifyPropertyChanged(PropertyFilterChange);
            NotifyPropertyChanged(PropertyUndoAvailable);
            OnClearSearch(new EventArgs());
        }

        public void Accept(ISearchCriteriaBuilder criteriaBuilder)
        {
            // Passes this model to the builder, which reads whatever filter state it needs from
            // it.
            criteriaBuilder.Visit(this);
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;


        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        private void OnClearSearch(EventArgs e)
        {
            if (ClearSearch != null)
            {
                ClearSearch(e);
            }
        }

        public void ReplaceFilter(TagFilterCondition oldCondition, TagFilterCondition newCondition)
        {
            // Builds a new grouping first, so the loop below iterates a separate list while it
            // updates the dictionary. The undo record is left unchanged and UndoAvailable is not
            // raised. Nothing is raised when no tag currently has oldCondition.
            Dictionary<TagFilterCondition, List<string>> current = Filters;
            if (current.ContainsKey(oldCondition))
            {
                List<string> toReplace = current[oldCondition];
                foreach (string tagName in toReplace)
                {
                    filters[tagName] = newCondition;
                }
                NotifyPropertyChanged(PropertyFilterChange);
            }
        }

        public bool UndoAvailable
        {
            get { return !string.IsNullOrEmpty(undoTagFilter.Key);  }
        }

        /// <summary>
        /// Will revert the state of the last changed tag filter.  Calling Undo() a second consecutive time
        /// will do nothing.
        /// </summary>
        public void Undo()
        {
            // After reverting, the record is cleared, so a second call finds an empty key and does
            // nothing.
            if (!string.IsNullOrEmpty(undoTagFilter.Key))
            {
                if (undoTagFilter.Value == TagFilterCondition.none)
                {
                    filters.Remove(undoTagFilter.Key);
                }
                else
                {
                    filters[undoTagFilter.Key] = undoTagFilter.Value;
                }
                undoTagFilter = new KeyValuePair<string, TagFilterCondition>(string.Empty, TagFilterCondition.none);
                NotifyPropertyChanged(PropertyFilterChange);
                NotifyPropertyChanged(PropertyUndoAvailable);
            }
        }
    }
}
