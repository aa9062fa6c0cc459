/*
 * Shows a tag bar as ribbon buttons in two places in the Outlook explorer ribbon: a group on the
 * tab passed in, and a group added to the built-in Mail home tab. Each tag gets one button in each
 * group, and each group tracks its buttons in a dictionary keyed by tag name. Both buttons share a
 * click handler that assigns or removes the tag named by the button caption. Colour images and
 * tooltips are refreshed across both dictionaries, and CleanupToolbar clears both groups and both
 * lookups together.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.User;
using Dorsaren.Forms;
using Dorsaren.Model.Tagger;
using Dorsaren.Properties;

namespace Dorsaren
{
	public class RibbonButtonGroupTagBarHandler : TagBarHandlerBase, ITagBarHandler
	{
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private ADXRibbonGroup _tagBarGroup;
		private ADXRibbonBox _tagBarBox;
		private ADXRibbonGroup _tagBarGroupMailHome;
		private ADXRibbonBox _tagBarBoxMailHome;


		/// <summary>
		/// Keyed by tag name. Dictionary.Add throws on a duplicate key, so each tag name can be
		/// added only once between clears.
		/// </summary>
		private Dictionary<string, ADXRibbonButton> buttonLookup = new Dictionary<string, ADXRibbonButton>();
		private Dictionary<string, ADXRibbonButton> homeButtonLookup = new Dictionary<string, ADXRibbonButton>();
		private readonly AddinModule _addin;

		private bool canReset = true;

		public RibbonButtonGroupTagBarHandler(AddinModule addin, ADXRibbonTab tab)
			: base(addin)
		{
			_addin = addin;
			InitializeComponent(tab);

			// Reset runs while canReset is still true; after this, CanReset reports false for the
			// life of this handler.
			Reset();

			canReset = false;
		}

		public static void ShowTagBarRestartWarning(Configuration userConfig)
		{
			MessageAndProgressForm.ShowIfPropertySet(userConfig,
				"ShowOl2010TagBarWarning",
				DialogResultEx.Yes,
				Resources.EM_TagBar_Ribbon_Warning,
				Resources.EM_TagBar_Ribbon_Warning_Caption,
				MessageBoxButtonsEx.OK,
				MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Builds both ribbon groups. The home group goes on a tab whose IdMso is TabMail, which
		/// attaches it to Outlook's built-in Mail home tab instead of creating a new tab.
		/// </summary>
		private void InitializeComponent(ADXRibbonTab tab)
		{
			_tagBarGroup = new ADXRibbonGroup(_addin.GetContainer());
			_tagBarBox = new ADXRibbonBox(_addin.GetContainer());

			// 
			// _tagBarGroup
			// 
			this._tagBarGroup.Caption = Resources.Ribbon_Group_TagBar;
			this._tagBarGroup.Controls.Add(this._tagBarBox);
            this._tagBarGroup.Id = "adxRibbonGroup_33B60466-05E0-43f5-9536-F945588E2D33";
			this._tagBarGroup.Ribbons = ADXRibbons.msrOutlookExplorer;
			this._tagBarGroup.ImageList = _addin.imageListForADXCommandBarIcons;
			this._tagBarGroup.ImageTransparentColor = System.Drawing.Color.White;
			this._tagBarGroup.Image = 12;
			// 
			// _tagBarBox
			// 
			this._tagBarBox.Id = "adxRibbonBox_8C4C5439-DD21-4c8f-A03F-632FA04BD347";
			this._tagBarBox.Ribbons = ADXRibbons.msrOutlookExplorer;
            this._tagBarBox.BoxStyle = ADXRibbonXBoxStyle.Horizontal;

            tab.Controls.Add(this._tagBarGroup);

			ADXRibbonTab homeTab = new ADXRibbonTab(_addin.GetContainer());
            _tagBarGroupMailHome = new ADXRibbonGroup(_addin.GetContainer());
            _tagBarBoxMailHome = new ADXRibbonBox(_addin.GetContainer());
			// 
			// homeTab
			//
			homeTab.Caption = Resources.EM_MessageBox_DefaultCaption;
			homeTab.Controls.Add(this._tagBarGroupMailHome);
            homeTab.Id = "adxRibbonTab_F40E9B09-CCEF-4369-95B6-4081021B9279";
            homeTab.IdMso = "TabMail";
			homeTab.Ribbons = ADXRibbons.msrOutlookExplorer;
			// 
			// _tagBarGroupMailHome
			// 
			this._tagBarGroupMailHome.Caption = Resources.Ribbon_Group_TagBar;
            this._tagBarGroupMailHome.Controls.Add(this._tagBarBoxMailHome);
            this._tagBarGroupMailHome.Id = "adxRibbonGroup_34B20466-05E0-43f5-9336-F445598E2B33";
			this._tagBarGroupMailHome.Ribbons = ADXRibbons.msrOutlookExplorer;
			this._tagBarGroupMailHome.ImageList = _addin.imageListForADXCommandBarIcons;
			this._tagBarGroupMailHome.ImageTransparentColor = System.Drawing.Color.White;
			this._tagBarGroupMailHome.Image = 12;
            this._tagBarBoxMailHome.Id = "adxRibbonBox_894C2436-DD21-4c8f-B03D-652FA04BF142";
            // 
            // _tagBarBoxMailHome
            // 
            this._tagBarBoxMailHome.Ribbons = ADXRibbons.msrOutlookExplorer;
            this._tagBarBoxMailHome.BoxStyle = ADXRibbonXBoxStyle.Horizontal;
		}

		protected override void RefreshColoursAndTooltips()
		{
			foreach (KeyValuePair<string, ADXRibbonButton> kvp in buttonLookup)
			{
				ADXRibbonButton button = kvp.Value;

				RefreshButtonTagColor(button, kvp.Key, true);
				RefreshButtonToolTip(button, kvp.Key);
			}

			foreach (KeyValuePair<string, ADXRibbonButton> kvp in homeButtonLookup)
			{
				ADXRibbonButton button = kvp.Value;

				RefreshButtonTagColor(button, kvp.Key, true);
				RefreshButtonToolTip(button, kvp.Key);
			}
		}

		protected override void HideTagBar()
		{
			_tagBarGroup.Visible = false;
		}

		protected override void ShowTagBar()
		{
            _tagBarGroup.Visible = true;
		}

		protected override void CleanupToolbar()
		{
			Log.Info("RemoveAllTagsFromToolBar");

			_tagBarBox.Controls.Clear();
			_tagBarBoxMailHome.Controls.Clear();
			buttonLookup.Clear();
			homeButtonLookup.Clear();
		}

		protected override void AddButton(BarTag tag)
		{
            ADXRibbonButton tagButton = new ADXRibbonButton(_addin.GetContainer());
            // Tag names can contain characters that are not allowed in ribbon ids.
            // XmlConvert.EncodeName escapes them; for example, "My Tag" becomes "My_x0020_Tag".
            string encodedTagName = System.Xml.XmlConvert.EncodeName(tag.Item.Name);

            tagButton.Id = string.Format("adxRibbonButton_{0}_{1}", encodedTagName, "276254AF9BBD4f6597CDF890AA9D279F");

			tagButton.Caption = tag.Item.Name;
			tagButton.SuperTip = ToolTipTextForOneTag(tag.Item.Name);
			RefreshButtonTagColor(tagButton, tag.Item.Name, true);
			tagButton.ScreenTip = tag.Item.Name;
            tagButton.Ribbons = ADXRibbons.msrOutlookExplorer;
			tagButton.OnClick += ButtonOnClick;

			_tagBarBox.Controls.Add(tagButton);
			buttonLookup.Add(tag.Item.Name, tagButton);

			ADXRibbonButton homeTagButton = new ADXRibbonButton(_addin.GetContainer());
            // A different constant suffix keeps this id distinct from the explorer-tab button for
            // the same tag.
            homeTagButton.Id = string.Format("adxRibbonButton_{0}_{1}", encodedTagName, "176254AF9BBD4f6597CDF890AA9D279A");
			homeTagButton.Caption = tag.Item.Name;
			homeTagButton.SuperTip = ToolTipTextForOneTag(tag.Item.Name);
			RefreshButtonTagColor(homeTagButton, tag.Item.Name, true);
			homeTagButton.ScreenTip = tag.Item.Name;
			homeTagButton.Ribbons = ADXRibbons.msrOutlookExplorer;
			homeTagButton.OnClick += ButtonOnClick;

			_tagBarBoxMailHome.Controls.Add(homeTagButton);
			homeButtonLookup.Add(tag.Item.Name, homeTagButton);
		}

		private void ButtonOnClick(object sender, IRibbonControl control, bool pressed)
		{
			ADXRibbonButton button = sender as ADXRibbonButton;
			if (button == null)
			{
				return;
			}

			// Notifications to the active explorer's tagger model wrap the assign or remove step.
			TaggerModel taggerModel = _addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();
			taggerModel.OnTagBarAboutToApplyTags();

			// The caption holds the tag name, so the same handler serves buttons from both groups.
			string tagName = button.Caption;
            if (ShouldAssignTags(tagName))
			{
                AssignTagAndRunActions(tagName);
			}
			else
			{
				RemoveTag(tagName);
			}

			taggerModel.OnTagBarAppliedTags();
		}

        public override bool CanReset()
        {
            return canReset;
        }

        private void RefreshButtonToolTip(ADXRibbonButton button, string tagName)
		{
			string toolTip = ToolTipTextForOneTag(tagName);
			button.SuperTip = toolTip;
        }

        private void RefreshButtonTagColor(ADXRibbonButton button, string tagName, bool showNoColourIcon)
		{
			if (button == null)
			{
				return;
			}

			int imageIndex = GetButtonImageIndex(tagName, showNoColourIcon);
			// An index of -1 means this tag has no image, so the image list is removed. Otherwise
			// the image is reassigned only when the index changes.
			if (imageIndex != -1)
			{
				if (imageIndex != button.Image)
				{
					button.ImageTransparentColor = System.Drawing.Color.White;
					button.ImageList = _addin.imageListTagColors;
					button.Image = imageIndex;
				}
			}
			else
			{
				button.ImageList = null;
			}
		}
	}
}
