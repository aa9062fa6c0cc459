/*
 * Shows the tag bar in the Outlook Explorer ribbon as a gallery of small coloured items, five
 * columns by three rows. The constructor builds the group, box and gallery, attaches them to the
 * given tab, then calls Reset. The base class fills the bar through CleanupToolbar and AddButton,
 * and updates it through RefreshColoursAndTooltips. buttonLookup maps each tag name to its gallery
 * item. A click finds the tag from the item's ScreenTip, then assigns or removes it between the
 * tagger model's before and after notifications.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using AddinExpress.MSO;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Model.Tagger;

namespace Dorsaren
{
	/// <summary>
	/// Implementation of tag bar which is displayed in the ribbon area
	/// of Outlook Explorer using a gallery to display the tags.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "No interop types need disposing - ADX does it automatically.")]
	public class RibbonGalleryTagBarHandler : TagBarHandlerBase, ITagBarHandler
	{
		#region Instance fields

		private ADXRibbonGroup _tagBarGroup;
		private ADXRibbonBox _tagBarBox;
		private ADXRibbonGallery _tagBarGallery;
		
		private readonly AddinModule _addin;
		private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Keyed by tag name. Dictionary.Add throws if a name repeats before CleanupToolbar clears
		/// the map.
		/// </summary>
		private readonly Dictionary<String, ADXRibbonItem> buttonLookup = new Dictionary<String, ADXRibbonItem>();

		#endregion

		#region Constructors

		public RibbonGalleryTagBarHandler(AddinModule addin, ADXRibbonTab tab)
			: base(addin)
		{

			_addin = addin;

			// Initializes ADXRibbonGroup, ADXRibbonBox, ADXRibbonGallery
			InitializeComponent(tab);

			// Called after InitializeComponent because the overrides Reset drives use the gallery
			// and lookup.
			Reset();
		}

		#endregion

		#region Initialisation - called when creating ADX RIbbon

		private void InitializeComponent(ADXRibbonTab tab)
		{
			_tagBarGroup = new AddinExpress.MSO.ADXRibbonGroup(_addin.GetContainer());
			_tagBarBox = new AddinExpress.MSO.ADXRibbonBox(_addin.GetContainer());
			_tagBarGallery = new AddinExpress.MSO.ADXRibbonGallery(_addin.GetContainer());
			// adxRibbonGroup_FA09B31E-355A-4c66-83E3-F5EE95AAC5BE


			_tagBarGroup.Caption = Properties.Resources.Ribbon_Group_TagBarMenu;
			_tagBarGroup.Controls.Add(_tagBarBox);
			_tagBarGroup.Id = "adxRibbonGroup_FA09B31E-355A-4c66-83E3-F5EE95AAC5BE";
			_tagBarGroup.Ribbons = ADXRibbons.msrOutlookExplorer;

			_tagBarGroup.ImageList = _addin.imageListForADXCommandBarIcons;
			_tagBarGroup.ImageTransparentColor = Color.White;
			_tagBarGroup.Image = 12;

			// adxRibbonBox_8D5977C4-26DC-4224-8557-DF2391F1EC23
			_tagBarBox.Id = "adxRibbonBox_8D5977C4-26DC-4224-8557-DF2391F1EC23";
			_tagBarBox.Ribbons = ADXRibbons.msrOutlookExplorer;
			_tagBarBox.BoxStyle = ADXRibbonXBoxStyle.Vertical;
			_tagBarBox.Controls.Add(_tagBarGallery);

			// adxRibbonGallery_b7603319b07045fd8c858185d4046c6f
			_tagBarGallery.Caption = Properties.Resources.Ribbon_Group_TagBar;
			_tagBarGallery.Columns = 5;
			_tagBarGallery.Rows = 3;
			_tagBarGallery.Id = "adxRibbonGallery_b7603319b07045fd8c858185d4046c6f";
			_tagBarGallery.ImageList = _addin.imageListForADXCommandBarIcons;
			_tagBarGallery.ImageTransparentColor = Color.White;
			_tagBarGallery.Image = 12;
			_tagBarGallery.Ribbons = ADXRibbons.msrOutlookExplorer;
			_tagBarGallery.Size = ADXRibbonXControlSize.Regular;
			_tagBarGallery.ItemWidth = 15;
			_tagBarGallery.ItemHeight = 15;
			_tagBarGallery.OnAction +=TagBarGalleryOnAction;
			tab.Controls.Add(_tagBarGroup);
		}

		#endregion

		#region Tag bar button action handling

		private void TagBarGalleryOnAction(object sender, IRibbonControl control, string selectedId, int selectedIndex)
		{
			// selectedIndex follows the order in which AddButton added items. Anything that is not
			// an ADXRibbonItem is ignored.
			ADXRibbonItem item = _tagBarGallery.Items[selectedIndex] as ADXRibbonItem;
			if (item == null)
				return;

			Model.Tagger.TaggerModel model = _addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();
			model.OnTagBarAboutToApplyTags();

			// ScreenTip holds the plain tag name set in AddButton.
			String tagName = item.ScreenTip;
			if (ShouldAssignTags(tagName)) {
				AssignTagAndRunActions(tagName);
			} else {
				RemoveTag(tagName);
			}

			model.OnTagBarAppliedTags();
		}

		#endregion Tag bar button action handling

		#region Tag bar - Methods related to refreshing the UI.

		protected override void RefreshColoursAndTooltips()
		{
			foreach (var pair in buttonLookup)
			{
				var button = pair.Value;
				var name = pair.Key;

				this.RefreshButtonTagColor(button, name, true);
				this.RefreshButtonToolTip(button, name);
			}
		}

		protected override void HideTagBar()
		{
			this._tagBarGroup.Visible = false;
		}

		protected override void ShowTagBar()
		{
			this._tagBarGroup.Visible = true;
		}

		protected override void CleanupToolbar()
		{
			Log.Info("RemoveAllTagsFromToolBar");

			// The gallery and the lookup are cleared together so they stay in step.
			this._tagBarGallery.Items.Clear();
			this.buttonLookup.Clear();
		}

		protected override void AddButton(BarTag tag)
		{
			ADXRibbonItem item = new ADXRibbonItem(_addin.GetContainer());
			// A fresh Guid gives each item a unique ribbon id every time the bar is rebuilt.
			item.Id = "adxRibbonItem_" + Guid.NewGuid();
			item.Caption = tag.Item.Name;
			item.SuperTip = ToolTipTextForOneTag(tag.Item.Name);
			RefreshButtonTagColor(item, tag.Item.Name, true);
			item.ScreenTip = tag.Item.Name;
			_tagBarGallery.Items.Add(item);
			buttonLookup.Add(tag.Item.Name, item);
		}

		public override bool CanReset()
		{
			return true;
		}

		private void RefreshButtonToolTip(ADXRibbonItem button, string tagName)
		{
			String newText = ToolTipTextForOneTag(tagName);
			button.SuperTip = newText;
		}

		private void RefreshButtonTagColor(ADXRibbonItem button, string tagName, bool showNoColourIcon)
		{
			if (button == null)
			{
				return;
			}

			// -1 means the tag has no image to show, so the image list is cleared. Otherwise the
			// image is only reassigned when the index has changed.
			int imageTagIndex = GetButtonImageIndex(tagName, showNoColourIcon);
			if(imageTagIndex != -1)
			{
				if (imageTagIndex != button.Image)
				{
					button.ImageTransparentColor = Color.White;
					button.ImageList = _addin.imageListTagColors;
					button.Image = imageTagIndex;
				}
			}
			else
			{
				button.ImageList = null;
			}
		}

		#endregion Methods related to refreshing the UI.

	}
}
