/*
 * Implements a small keyword search box that shows gray hint text built from a resource string and
 * the configured quick-search shortcut. Gaining focus clears the hint and highlights the border,
 * and losing focus with an empty box restores the hint. Pressing Enter sends the typed keywords
 * either to a search view in the explorer pane, when a folder named "Dorsaren Search" exists, or
 * to the add-in's search form. When the configuration changes, the hint is rebuilt, and it
 * replaces the box's text only if the box still shows the old hint.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms.Controls
{
    public partial class SearchMiniKeywordBar : System.Windows.Forms.UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stays null when no add-in instance is found. The previous value is kept so the old hint
        /// can still be recognized after it is rebuilt.
        /// </summary>
        private string watermarkText;
        private string previousWatermarkText;

        private AddinModule _addin;

        public SearchMiniKeywordBar()
        {
            log.Info("SearchMiniKeywordBar contructor entered");
            InitializeComponent();
            this.EnabledChanged += new EventHandler(SearchMiniKeywordBar_EnabledChanged);
            textEdit.GotFocus += new EventHandler(textEdit_GotFocus);
            textEdit.LostFocus += new EventHandler(textEdit_LostFocus);
            textEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(textEdit_KeyDown);

            // Resolved once here; if the cast yields null, no hint text is built and configuration
            // changes are not followed.
            _addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            UpdateWatermarkTextFromConfiguration();

            setPreviewText();

            if (_addin != null)
            {
                _addin.MasterConfiguration.ConfigurationChanged += new System.EventHandler(MasterConfiguration_Changed);
            }
        }

        private void MasterConfiguration_Changed(Object sender, System.EventArgs e)
        {
            UpdateWatermarkTextFromConfiguration();
            setPreviwTextIfNeeded();
        }

        private void UpdateWatermarkTextFromConfiguration()
        {
            // Saved before rebuilding so that setPreviwTextIfNeeded can compare the box's text
            // against the old hint.
            previousWatermarkText = watermarkText;
            if (_addin != null)
            {
                // The hint is the resource text, two spaces, then the shortcut in parentheses,
                // e.g. "(Ctrl+Q)" when the shortcut is Ctrl+Q.
                watermarkText = string.Format("{0}  ({1})", Properties.Resources.MiniSearch_PreviewText, _addin.Configuration.QuickSearchKeyboardShortcut);
            }
        }

        private void SearchMiniKeywordBar_EnabledChanged(object sender, EventArgs e)
        {
            // Acts only on the control's own event and pushes the new Enabled value down to each
            // nested child explicitly.
            if (object.ReferenceEquals(sender, this))
            {
                tableLayout_OuterBorder.Enabled = (sender as System.Windows.Forms.Control).Enabled;
                panelBorder.Enabled = (sender as System.Windows.Forms.Control).Enabled;
                tableLayout_Components.Enabled = (sender as System.Windows.Forms.Control).Enabled;
                textEdit.Enabled = (sender as System.Windows.Forms.Control).Enabled;
            }
        }

        public void FocusTextBox()
        {
            textEdit.Focus();
        }

        private void clearTextBox()
        {
            textEdit.Text = "";
            // Black is set so that typed text does not stay gray like the hint.
            textEdit.ForeColor = System.Drawing.Color.Black;
            textEdit.SelectionLength = 0;
        }

        private void setPreviewText()
        {
            textEdit.ForeColor = System.Drawing.Color.Gray;
            textEdit.Text = watermarkText;
            textEdit.SelectionLength = 0;
        }

        private void setPreviwTextIfNeeded()
        {
            // Text the user typed is left alone; only a box still showing the old hint gets the
            // new one.
            if (textEdit.Text == previousWatermarkText)
            {
                setPreviewText();
            }
        }

        private void textEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter with an empty box, or with the hint still showing, does nothing.
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.Return) &&
                !string.IsNullOrEmpty(textEdit.Text) &&
                textEdit.Text != watermarkText)
            {
                AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                Outlook.MAPIFolder searchFolder = null;
                try
                {
                    // The finally block releases the folder's COM reference even if the search
                    // throws.
                    searchFolder = Utils.FindFirstFolder("Dorsaren Search");
                    if (searchFolder != null)
                    {
                        Utils.SelectFolder(searchFolder);
                        RunSearchInSearchFolder(addin);
                    }
                    else
                    {
                        Dorsaren.Forms.Search.SearchForm form = addin.SearchForm;
                        form.ExecuteKeywordsQuery(textEdit.Text, true, false);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(searchFolder);
                }
                // The box is reset to the hint after each search run, whichever path was taken.
                setPreviewText();
            }
        }

        private void RunSearchInSearchFolder(AddinModule addin)
        {
            Outlook.Explorer explorer = addin.OutlookApp.ActiveExplorer();
            try
            {
                // The pane is applied to the active explorer before its form instances are read.
                // The loop stops at the first SearchView, and if there is none, no search runs.
                addin.formsManagerHandler.adxExplorerSearch.ApplyTo(explorer);
                int numberOfFormInstances = addin.formsManagerHandler.adxExplorerSearch.FormInstanceCount;

                for (int i = 0; i < numberOfFormInstances; i++)
                {
                    AddinExpress.OL.ADXOlForm form = addin.formsManagerHandler.adxExplorerSearch.FormInstances(i);

                    if (form is Dorsaren.Forms.Search.SearchView)
                    {
                        (form as Dorsaren.Forms.Search.SearchView).AddKeywordsSearchCriteria(textEdit.Text);
                        (form as Dorsaren.Forms.Search.SearchView).RunSearch();
                        break;
                    }
                }
            }
            finally
            {
                // The explorer's COM reference is released even if the search throws.
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        private void textEdit_GotFocus(object sender, EventArgs e)
        {
            // An orange border marks focus, and LostFocus sets it back to dark gray.
            panelBorder.Appearance.BorderColor = System.Drawing.Color.FromArgb(255, 189, 105);
            if (textEdit.Text == watermarkText)
            {
                clearTextBox();
            }
        }

        private void textEdit_LostFocus(object sender, EventArgs e)
        {
            panelBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            // Only an empty box gets the hint back, so typed keywords survive losing focus.
            if (String.IsNullOrEmpty(textEdit.Text))
            {
                setPreviewText();
            }
        }
    }
}
