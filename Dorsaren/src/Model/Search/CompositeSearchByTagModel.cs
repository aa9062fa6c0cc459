/*
 * Merges two tag-tree models, a main tree and a prune tree, into a single tag search criterion.
 * Clear resets both models, then raises ClearSearch. Filters overlays the prune model's conditions
 * on the tree model's conditions and returns them sorted by condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dorsaren.Domain.Search;

namespace Dorsaren.Model.Search
{
    public class CompositeSearchByTagModel : ISearchByTagTreeModel
    {
        private readonly SearchByTagTreeModel tagTreeModel;
        private readonly SearchByTagTreeModel tagPruneModel;

        public CompositeSearchByTagModel(SearchByTagTreeModel tagTreeModel, SearchByTagTreeModel tagPruneModel)
        {
            this.tagTreeModel = tagTreeModel;
            this.tagPruneModel = tagPruneModel;
        }

        public event SearchCriteriaModelClearSearchHandler ClearSearch;

        public void Clear()
        {
            tagTreeModel.Clear();
            tagPruneModel.Clear();
            // Raised after both models are cleared, so handlers see the emptied state.
            OnClearSearch(new EventArgs());
        }

        private void OnClearSearch(EventArgs e)
        {
            if (ClearSearch != null)
            {
                ClearSearch(e);
            }
        }

        public void Accept(ISearchCriteriaBuilder criteriaBuilder)
        {
            // Double dispatch: the builder's Visit overload for this composite type decides how
            // criteria are built.
            criteriaBuilder.Visit(this);
        }

        public Dictionary<Domain.TagFilterCondition, List<string>> Filters
        {
            get
            {
                var criteriaModel1 = tagTreeModel.FilteredTags;
                var criteriaModel2 = tagPruneModel.FilteredTags;
                // Copies the tree entries under a case-insensitive current-culture comparer, so
                // "Work" and "work" share one entry. The copy throws ArgumentException if the
                // tree's own keys differ only in case.
                var tags= new Dictionary<string, Domain.TagFilterCondition>(criteriaModel1, StringComparer.CurrentCultureIgnoreCase);
                foreach (var pair in criteriaModel2)
                {
                    // With tree {"work": X} and prune {"Work": NoOp}, the result keeps X. Any
                    // other prune condition replaces the tree entry or adds a new one.
                    if (pair.Value != Domain.TagFilterCondition.NoOp)
                    {
                        tags[pair.Key] = pair.Value;
                    }
                }
                return SearchByTagTreeModel.SortFiltersByCondition(tags);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
