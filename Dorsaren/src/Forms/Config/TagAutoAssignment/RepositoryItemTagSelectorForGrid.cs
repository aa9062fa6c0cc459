/*
 * Registers a custom DevExpress text editor type under a fixed name and carries the tag data and
 * event handlers that the grid cell editor needs. The static constructor runs the registration.
 * EditorTypeName returns the same name so the grid can match this repository item to the
 * TagSelectorForGrid editor. Assign copies the tag sources, font and event subscribers whenever
 * the item is copied.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using Dorsaren.Domain;
using System.Collections.Generic;

namespace Dorsaren.Forms.Config.TagAutoAssignment
{
	[global::DevExpress.XtraEditors.Registrator.UserRepositoryItem("RegisterCustomEdit")]
    public class RepositoryItemTagSelectorForGrid : RepositoryItemTextEdit
	{
		public const string TagSelectorName = "TagSelectorForGrid";
		static RepositoryItemTagSelectorForGrid()
		{
			RegisterCustomEdit();
		}
		public static void RegisterCustomEdit()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(TagSelectorName,
				typeof(TagSelectorForGrid), typeof(RepositoryItemTagSelectorForGrid),
				typeof(TextEditViewInfo), new TextEditPainter(), true));
		}

		//  use a constant for name
		public override string EditorTypeName
		{
			get
			{
				return TagSelectorName;
			}
		}

		public Dorsaren.Domain.ConsolidatedTagBundles AllBundles { get; set; }

		public Dorsaren.Domain.Tags PersonalTags { get; set; }

		public void OnClick()
		{
			if (Click != null) {
				Click(this, null);
			}
		}

		/// <summary>
		/// The other two event-argument values are passed as null, so only the tag list reaches the
		/// handlers.
		/// </summary>
		public void OnLostFocus(List<Tag> tags)
		{
			if (LostFocus != null)
			{
				LostFocus(this, new TagsChangedEventArgs(tags, null, null));
			}
		}

		public event TagsChangedEventHandler LostFocus;

		public event EventHandler Click;

		public override void Assign(RepositoryItem item)
		{
			this.BeginUpdate();
			try
			{
				base.Assign(item);
				RepositoryItemTagSelectorForGrid source = item as RepositoryItemTagSelectorForGrid;
				// When the source is some other repository item type, only the base properties
				// copied above apply.
				if (source == null) return;

				AllBundles = source.AllBundles;
				PersonalTags = source.PersonalTags;
				LostFocus = source.LostFocus;
				Click = source.Click;
				Font = source.Font;
			}
			finally
			{
				this.EndUpdate();
			}
		}

		public System.Drawing.Font Font { get; set; }
	}
}
