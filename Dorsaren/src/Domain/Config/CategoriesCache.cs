/*
 * Records category edits as pending actions, at most one per category name, and later replays them
 * onto another ICategories. Keys compare by name only, so a lookup built with TagColor.None finds
 * the entry whatever color it stores. RemoveCategory, AddCategory and ChangeColor each merge the
 * new request with the pending action for that name. ApplyChanges then calls the matching method
 * on the target for each entry.
 */
using System;
using System.Collections.Generic;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;

namespace Dorsaren.Domain.Config
{
	public class ConfigCategoriesCache : ICategories
	{
		/// <summary>
		/// Updating a value keeps the existing key and its color, so the methods remove and re-add
		/// an entry whenever the stored color must change.
		/// </summary>
		private readonly Dictionary<CategoryDefinition, ActionType> actions =
			new Dictionary<CategoryDefinition, ActionType>(new ColorInsensitiveCategoryComparer());

		/// <summary>
		/// Equality and hash use only the name, so "Work" in any two colors is one key; a null name
		/// throws here.
		/// </summary>
		private class ColorInsensitiveCategoryComparer : IEqualityComparer<CategoryDefinition>
		{
			public bool Equals(CategoryDefinition x, CategoryDefinition y)
			{
				return x.category.Equals(y.category);
			}

			public int GetHashCode(CategoryDefinition obj)
			{
				return obj.category.GetHashCode();
			}
		}

		#region ICategories Members

		/// <summary>
		/// Removing a pending Add cancels it, and removing a pending ChangeColor replaces that
		/// entry with a Remove. A name with no entry gets a Remove.
		/// </summary>
		public void RemoveCategory(String categoryName)
		{
			ActionType actionToPerform;

			if (!actions.TryGetValue(new CategoryDefinition(categoryName, TagColor.None),
				out actionToPerform))
			{
				// ApplyChanges does not read the color of a Remove; the default tag color only
				// fills the key.
				actions.Add(new CategoryDefinition(categoryName, Tags.TAG_OL2007_DEFAULT_COLOR),
					ActionType.Remove);
				return;
			}

			if (actionToPerform == ActionType.Add)
			{
				actions.Remove(new CategoryDefinition(categoryName, TagColor.None));
				return;
			}

			if (actionToPerform == ActionType.ChangeColor)
			{
				actions.Remove(new CategoryDefinition(categoryName, TagColor.None));
				actions.Add(new CategoryDefinition(categoryName, Tags.TAG_OL2007_DEFAULT_COLOR),
					ActionType.Remove);
			}
		}

		public void AddCategory(String categoryName, TagColor categoryColor, bool skipDuplicateCheck)
		{
			ActionType actionToPerform;

			if (!actions.TryGetValue(new CategoryDefinition(categoryName, categoryColor), out actionToPerform))
			{
				actions.Add(new CategoryDefinition(categoryName, categoryColor), ActionType.Add);
				return;
			}

			// Adding after a pending Remove drops the entry, so nothing is queued and the color
			// passed here is not kept.
			if (actionToPerform == ActionType.Remove)
			{
				actions.Remove(new CategoryDefinition(categoryName, categoryColor));
				return;
			}

			// A pending Add or ChangeColor becomes an Add with the new color, so ChangeColor
			// followed by AddCategory leaves one Add. The break ends enumeration right after the
			// dictionary changes.
			foreach (var action in actions)
			{
				if (action.Key.category.Equals(categoryName))
				{
					actions.Remove(action.Key);
					actions.Add(new CategoryDefinition(categoryName, categoryColor), ActionType.Add);
					break;
				}
			}
		}

		public void ChangeColor(string categoryName, TagColor newColor)
		{
			ActionType actionToPerform;

			if (!actions.TryGetValue(new CategoryDefinition(categoryName, TagColor.None), out actionToPerform))
			{
				actions.Add(new CategoryDefinition(categoryName, newColor), ActionType.ChangeColor);
				return;
			}

			// A pending Add keeps its type and takes the new color; a pending Remove is left
			// unchanged.
			if (actionToPerform == ActionType.Add)
			{
				actions.Remove(new CategoryDefinition(categoryName, TagColor.None));
				actions.Add(new CategoryDefinition(categoryName, newColor), ActionType.Add);
				return;
			}

			if (actionToPerform == ActionType.ChangeColor)
			{
				actions.Remove(new CategoryDefinition(categoryName, TagColor.None));
				actions.Add(new CategoryDefinition(categoryName, newColor), ActionType.ChangeColor);
			}
		}

		#endregion

		public Dictionary<CategoryDefinition, ActionType> Actions
		{
			get { return actions; }
		}

		/// <summary>
		/// Entries replay in the dictionary's enumeration order, and the cache is not cleared
		/// afterwards.
		/// </summary>
		public void ApplyChanges(ICategories categories)
		{
			foreach (var action in actions)
			{
				switch (action.Value)
				{
					case ActionType.Add:
						categories.AddCategory(action.Key.category, action.Key.color, false);
						break;
					case ActionType.Remove:
						categories.RemoveCategory(action.Key.category);
						break;
					case ActionType.ChangeColor:
						categories.ChangeColor(action.Key.category, action.Key.color);
						break;
					default:
						break;
				}
			}
		}
	}

	public struct CategoryDefinition
	{
		public string category;
		public TagColor color;

		public CategoryDefinition(string category, TagColor color)
		{
			this.category = category;
			this.color = color;
		}

		public override string ToString()
		{
			return string.Format("{0}:{1}", category, color);
		}
	}
}
