/*
 * Hosts the tag suggestions control inside an Outlook explorer window and ties it to that
 * explorer's TaggerModel. On the first show that finds a model, the form stores it, hands it to
 * the control and subscribes to its TagBarAboutToApplyTags event, and OnClose removes that
 * subscription. Leaving, deactivation and the model's event all tell the control it lost focus.
 */
using System;
using log4net;
using System.ComponentModel;
using AddinExpress.OL;
using Dorsaren.Model.Tagger;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms
{
    public partial class ADXExplorerTaggerForm : ADXOlForm
    {
        #region Private Fields

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private TaggerModel taggerModel = null;

        #endregion

        public ADXExplorerTaggerForm()
        {
            InitializeComponent();
        }

        public void TagBarAboutToApplyTags_Handler(Object sender, EventArgs e)
        {
            tagSuggestionsControl1.OnLostFocus();
        }

        private void ADXExplorerTaggerForm_ADXBeforeFormShow()
        {
            try
            {
                // The lookup runs only while no model is stored, so a null from GetTaggerModel is
                // retried on the next show, and a model once found is kept for the form's life.
                if (this.taggerModel == null)
                {
                    AddinModule thisAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

                    if (thisAddIn != null)
                    {
                        TaggerModel model = thisAddIn.OutlookEventsHandler.GetTaggerModel(this.ExplorerObj as Outlook.Explorer);
                        if (model != null)
                        {
                            this.taggerModel = model;

                            this.taggerModel.TagBarAboutToApplyTags += new EventHandler(this.TagBarAboutToApplyTags_Handler);

                            this.tagSuggestionsControl1.TaggerModel = this.taggerModel;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown, so the form still shows, just without a
                // model.
                log.Error("ADXExplorerTaggerForm_ADXBeforeFormShow", ex);
            }
        }

        private void ADXExplorerTaggerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            log.Info("Closing embedded tagger");

            OnClose();
        }

        public void OnClose()
        {
            tagSuggestionsControl1.OnClosing();

            if (this.taggerModel != null)
            {
                // Removing through a new delegate works because delegates with the same target and
                // method compare equal.
                taggerModel.TagBarAboutToApplyTags -= new EventHandler(this.TagBarAboutToApplyTags_Handler);
            }
        }

        private void tagSuggestionsControl1_CloseClicked(object sender, EventArgs e)
        {
            // Close raises Closing, whose handler already calls OnClose, so OnClose runs twice on
            // this path before the tagger position is switched off in the configuration.
            this.Close();
            this.OnClose();

            ApplicationConfiguration.GetInstance().TaggerPosition = (byte)Dorsaren.Domain.Tagging.TaggerPosition.Off;   
        }

        private void ADXExplorerTaggerForm_ADXLeave(object sender, ADXLeaveEventArgs e)
        {
            tagSuggestionsControl1.OnLostFocus();
        }

        private void ADXExplorerTaggerForm_Deactivate(object sender, EventArgs e)
        {
            tagSuggestionsControl1.OnLostFocus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ADXExplorerTaggerForm_Resize(object sender, EventArgs e)
        {
            // Passes the outer Width, which includes the borders, not the client width.
            this.tagSuggestionsControl1.ResizeProperly(this.Width);
        }

        private void ADXExplorerTaggerForm_Activated(object sender, EventArgs e)
        {
            tagSuggestionsControl1.Focus();
        }
    }
}
