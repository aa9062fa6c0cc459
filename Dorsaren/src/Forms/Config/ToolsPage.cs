/*
 * The page's buttons each launch one tool, and only the bracket conversion keeps state between
 * calls. The converter field is the "conversion running" flag: StartConversion sets it, the
 * worker's completion clears it, and PopulateControls reads it to enable either the start buttons
 * or Stop. Stop and closing the window only set the converter's Cancel flag, so the page stays in
 * its running state until the worker completes. Both tag-list imports go through AddTags, which
 * merges the new names into the model's user tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Forms.Config.Tools;
using Dorsaren.Model.Config.Tags;

namespace Dorsaren.Forms.Config
{
    /// <summary>
    /// The "Tools &amp; Support" page: bulk tagging, importing tags, adding or removing brackets
    /// around tag names on the mail, a support request and the update check. Imported tags go into
    /// the page model's configuration, so OK keeps them.
    /// </summary>
    public partial class ToolsPage : XtraUserControl
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by the caller through Model. The import handlers read its configuration, so it must
        /// be set before those buttons are used.
        /// </summary>
        private TagsConfigModel model;
        /// <summary>
        /// Non-null exactly while a conversion runs, from StartConversion until
        /// worker_RunWorkerCompleted.
        /// </summary>
        private TagConverter converter;

        public ToolsPage()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TagsConfigModel Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// Called each time the page is shown.
        /// </summary>
        public void PopulateControls()
        {
            // While converting, Add and Remove are disabled and Stop is enabled. Once completion
            // nulls converter, the three buttons flip back.
            bool converting = converter != null;
            simpleButtonAddBrackets.Enabled = !converting;
            simpleButtonRemoveBrackets.Enabled = !converting;
            simpleButtonStopConversion.Enabled = converting;
        }

        /// <summary>
        /// A conversion still running is stopped when the configuration window closes.
        /// </summary>
        public void OnParentClosing()
        {
            if (converter != null)
            {
                // This only requests a stop. The field stays set until the worker completes, so
                // the buttons keep their running state until then.
                converter.Cancel = true;
            }
        }

        private void simpleButtonTagFolders_Click(object sender, EventArgs e)
        {
            using (TagFolderForm form = new TagFolderForm())
            {
                form.ShowDialog(this);
            }
        }

        private void simpleButtonImportCategories_Click(object sender, EventArgs e)
        {
            TagImporter importer = new TagImporter(model.MasterConfiguration);
            // This import does not go through AddTags, so its status line shows no count.
            importer.ImportUserCategoriesAsTagsAsyncCompleted += delegate { labelControlImportStatus.Text = "Outlook categories imported."; };
            importer.ImportUserCategoriesAsTagsAsync();
        }

        private void simpleButtonImportV1_Click(object sender, EventArgs e)
        {
            AddTags(new TagImporter(model.MasterConfiguration).ReadDorsarenV1Tags());
        }

        private void simpleButtonImportDelicious_Click(object sender, EventArgs e)
        {
            AddTags(new TagImporter(model.MasterConfiguration).ReadAllDelicious(textEditDeliciousUser.Text, textEditDeliciousPassword.Text));
        }

        /// <summary>
        /// Adds the names that are not tags yet to the personal tags; null (nothing read) adds
        /// nothing, as the importer has already said why.
        /// </summary>
        private void AddTags(List<string> names)
        {
            if (names == null)
            {
                return;
            }
            List<Tag> newTags = new List<Tag>();
            foreach (string name in names)
            {
                Tag tag = new Tag(name.Trim());
                // This skips blank names, names that are already tags, and repeats within this
                // list as Tag's equality sees them. For example, " Work " and "" with no existing
                // Work add at most the one tag Work.
                if (tag.Name.Length > 0 && !model.MasterConfiguration.AllTags.TagExists(tag) && !newTags.Contains(tag))
                {
                    newTags.Add(tag);
                }
            }
            // The value BeginLoad returns is handed back to EndLoad. The finally block makes sure
            // the pair is closed even if Add throws.
            bool loading = model.MasterConfiguration.AllBundles.BeginLoad();
            try
            {
                model.MasterConfiguration.UserConfiguration.Tags.Add(newTags, false);
            }
            finally
            {
                model.MasterConfiguration.AllBundles.EndLoad(loading);
            }
            // This counts only the tags actually added, so "0 tags imported." appears when every
            // name already existed.
            labelControlImportStatus.Text = string.Format("{0} tags imported.", newTags.Count);
        }

        private void simpleButtonAddBrackets_Click(object sender, EventArgs e)
        {
            StartConversion(false);
        }

        private void simpleButtonRemoveBrackets_Click(object sender, EventArgs e)
        {
            StartConversion(true);
        }

        /// <summary>
        /// The conversion searches and saves mail, so it runs on a worker thread and reports into
        /// the progress line. Its search needs Windows Desktop Search; without it the user is told
        /// and nothing starts.
        /// </summary>
        private void StartConversion(bool removeBrackets)
        {
            Domain.Search.SearchHandler searchHandler = new Domain.Search.SearchHandler();
            if (!searchHandler.WdsInstallState.Available)
            {
                searchHandler.ShowWdsRequiredMessageBox(Properties.Resources.EM_SearchWDSRequired,
                                                        Properties.Resources.EM_SearchWDSRequired_Title,
                                                        Domain.Search.SearchHandler.PreferredVersion);
                return;
            }
            // The field is assigned before PopulateControls, so the buttons switch to the running
            // state before the worker starts.
            converter = new TagConverter();
            converter.UpdateProgress += converter_UpdateProgress;
            PopulateControls();
            BackgroundWorker worker = new BackgroundWorker();
            // This reads the converter field when it runs. The field is only cleared in the
            // completion handler, after DoWork has returned.
            worker.DoWork += delegate
            {
                if (removeBrackets)
                {
                    converter.RemoveBrackets();
                }
                else
                {
                    converter.AddBrackets();
                }
            };
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void converter_UpdateProgress(TagConvertorProgressEventArgs e)
        {
            // Progress arrives on the worker thread. BeginInvoke moves the update to the UI thread
            // without blocking the worker, and it needs a window handle, hence the check.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(delegate { labelControlConversionStatus.Text = e.Progress; }));
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread that called RunWorkerAsync. On error, the
        /// message replaces the progress text; on success, the last progress line stays.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                log.Error("Tag name conversion failed", e.Error);
                labelControlConversionStatus.Text = e.Error.Message;
            }
            // This is cleared after success, error or cancel alike, so the page always returns to
            // its idle state.
            converter = null;
            PopulateControls();
        }

        private void simpleButtonStopConversion_Click(object sender, EventArgs e)
        {
            // Stopping reuses the closing path, which only sets Cancel.
            OnParentClosing();
        }

        private void simpleButtonRequestSupport_Click(object sender, EventArgs e)
        {
            DiagnosticsReport report = new DiagnosticsReport();
            // The support email is prepared with the current logging state.
            report.PrepareSupportEmail(report.IsLoggingOn());
        }

        private void simpleButtonCheckForUpdates_Click(object sender, EventArgs e)
        {
            new ClientVersionUpdateChecker().CheckForUpdates();
        }
    }
}
