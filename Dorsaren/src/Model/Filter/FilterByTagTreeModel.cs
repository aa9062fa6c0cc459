/*
 * Keeps one filter condition per tag name and turns that set into either a grouped dictionary or a
 * keyword query string. ChangeFilter and Clear raise PropertyChanged with the "Filter" name, and
 * Clear also raises ClearFilter. Filters and Query are rebuilt from the dictionary on every read,
 * so they reflect the latest changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Dorsaren.Domain;

namespace Dorsaren.Model.Filter
{
	/// <summary>
	/// Tag tree view filter model;
	/// connects ViewModel with Model
	/// </summary>
	public class FilterByTagTreeModel : IFilterCriteriaModel, INotifyPropertyChanged
	{
		private readonly ConsolidatedTagBundles bundles;
		/// <summary>
		/// Keyed by tag name, so a tag has at most one condition, and a later ChangeFilter for the
		/// same name replaces it.
		/// </summary>
		private readonly  Dictionary<string, TagFilterCondition> filters = new Dictionary<string, TagFilterCondition>();
		public readonly string PropertyFilterChange = "Filter";

		public FilterByTagTreeModel (ConsolidatedTagBundles bundles)
		{
			this.bundles = bundles;
		
			// Set to all at construction; nothing else in this class reads it.
			CompositionOperator = TagFilterCondition.all;
		}


		public ConsolidatedTagBundles Bundles 
		{
			get { return bundles; }
		}
	

		/// <summary>
		/// Returns the internal dictionary itself, so callers see later changes to it.
		/// </summary>
		public Dictionary<string, TagFilterCondition> FilteredTags
		{
			get
			{
				return filters;
			}
		}

		/// <summary>
		/// Raises PropertyChanged only when the stored value actually changes; a name seen for the
		/// first time always raises it, even when its condition is none.
		/// </summary>
		public void ChangeFilter (string name, TagFilterCondition newFilter)
		{
			if (filters.ContainsKey (name))
			{
				TagFilterCondition currFilter = filters [name];
				if(currFilter == newFilter)
					return;
			}
			
			filters [name] = newFilter;
			NotifyPropertyChanged(PropertyFilterChange);
		}

	
		/// <summary>
		/// Gets dictionary of filters:
		/// key -> filter type
		/// value -> list of tag names
		/// </summary>
		public Dictionary<TagFilterCondition, List<string>> Filters
		{
			get
			{
				// Each read builds a fresh grouping. Names set to none are dropped, and a
				// condition with no names gets no key, so an empty filter set yields an empty
				// dictionary.
				var dictionary = new Dictionary<TagFilterCondition, List<string>> ();
				var listOfAnd = new List<string> ();
				var listOfOr = new List<string> ();
				var listOfNot = new List<string> ();
	
				foreach (KeyValuePair<string, TagFilterCondition> pair in filters)
				{
					string tagName = pair.Key;
					TagFilterCondition tagFilterCondition = pair.Value;
					
						switch (tagFilterCondition)
					{
						case TagFilterCondition.all:
							listOfAnd.Add (tagName);
							break;
						case TagFilterCondition.oneOf:
							listOfOr.Add (tagName);
							break;
						case TagFilterCondition.without:
							listOfNot.Add (tagName);
							break;
					}
				}
				if(listOfAnd.Count > 0)
					dictionary[TagFilterCondition.all] = listOfAnd;
				if(listOfOr.Count > 0)
					dictionary[TagFilterCondition.oneOf] = listOfOr;
				if(listOfNot.Count > 0)
					dictionary[TagFilterCondition.without] = listOfNot;

				return dictionary;
			}
		}


		/// <summary>
		/// Gets filter condition for particular tag
		/// </summary>
		/// <param name="tagName">tag name</param>
		/// <returns>tag filter condition </returns>
		public TagFilterCondition GetTagFilterCondition (string tagName)
		{
			// An unknown name reports none, the same as a name explicitly stored as none.
			if (filters.ContainsKey (tagName))
			{
				return filters [tagName];
			}

			return TagFilterCondition.none;
		}


		/// <summary>
		/// Generate query from filters
		/// </summary>
		public string Query
		{
			get
			{
				var queryBuilder = new StringBuilder ();
				var oneOfBuilder = new StringBuilder ();
				bool firstCondition = true;
				bool firstOneOf = true;
				// all and without terms follow the dictionary's enumeration order, and only the
				// first of them has no leading operator. oneOf terms are joined with OR in their own
				// group, which is ANDed onto the rest. For {a: all, b: oneOf} the result is
				// Keywords = 'a' AND (Keywords = 'b').
				foreach (KeyValuePair<string, TagFilterCondition> pair in filters)
				{
					string query = string.Empty;
					string tagName = pair.Key;
					TagFilterCondition tagFilterCondition = pair.Value;

					if (tagFilterCondition == TagFilterCondition.all)
					{
						if (firstCondition)
						{
							query = "\"urn:schemas-microsoft-com:office:office#Keywords\" = '";
							firstCondition = false;
						}
						else
						{
							query = " AND \"urn:schemas-microsoft-com:office:office#Keywords\" = '";
						}
					}
					else if (tagFilterCondition == TagFilterCondition.oneOf)
					{
						if (firstOneOf)
						{
							query = "\"urn:schemas-microsoft-com:office:office#Keywords\" = '";
							firstOneOf = false;
						}
						else
						{
							query = " OR \"urn:schemas-microsoft-com:office:office#Keywords\" = '";
						}
					}
					else if (tagFilterCondition == TagFilterCondition.without)
					{
						// The first without term is written with "<>" and later ones as "AND NOT
						// ... =", so {x: without} gives Keywords <> 'x'.
						if (firstCondition)
						{
							query = "\"urn:schemas-microsoft-com:office:office#Keywords\" <> '";
							firstCondition = false;
						}
						else
						{
							query = " AND NOT \"urn:schemas-microsoft-com:office:office#Keywords\" = '";
						}
					}

					// Entries set to none add nothing. Single quotes in the name are doubled, so
					// O'Brien is written as 'O''Brien'.
					if (tagFilterCondition != TagFilterCondition.none)
						(tagFilterCondition == TagFilterCondition.oneOf ? oneOfBuilder : queryBuilder).Append (query).Append (tagName == null ? null : tagName.Replace ("'", "''")).Append ("'");
				}

				// With no all or without terms, the oneOf group is returned bare, without
				// parentheses: {b: oneOf, c: oneOf} gives Keywords = 'b' OR Keywords = 'c'.
				if (oneOfBuilder.Length > 0)
				{
					if (queryBuilder.Length > 0)
						queryBuilder.Append (" AND (").Append (oneOfBuilder.ToString ()).Append (")");
					else
						queryBuilder.Append (oneOfBuilder.ToString ());
				}
				
				return queryBuilder.ToString ();
			}
		}


		/// <summary>
		/// Clears filter
		/// </summary>
		public void Clear()
		{
			// PropertyChanged handlers run before ClearFilter handlers, and both see the emptied
			// dictionary.
			filters.Clear ();
			NotifyPropertyChanged (this.PropertyFilterChange);
			OnClearFilter(new EventArgs());
		}


		public TagFilterCondition CompositionOperator { get; set; }

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called with PropertyFilterChange by ChangeFilter and Clear; does nothing when no handler
		/// is attached.
		/// </summary>
		private void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		#endregion

		#region events

		public event FilterCriteriaModelClearFilterHandler ClearFilter;
		/// <summary>
		/// Handlers receive only the event arguments, not the sender.
		/// </summary>
		private void OnClearFilter (EventArgs e)
		{
			if (ClearFilter != null)
				ClearFilter (e);
		}

		#endregion
	}
}
