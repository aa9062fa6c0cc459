/*
 * Hosts the tag bar inside an Outlook inspector: a Tagger control, "Send tags" and "Tag
 * conversation" check boxes, and a "Publish to" panel that is shown only in compose mode. When the
 * form is shown, it reads the item's Sent property to choose read-only or compose mode, loads a
 * TaggerModel from the item and restores the conversation-tagging state. After that, the check
 * boxes either write flags onto the item as Dorsaren MAPI properties or update the
 * watched-conversation list in configuration. When the form is hidden, tag edits on a sent item
 * are persisted and their tag actions applied once. The isLoading, shown, saving and tagsChanged
 * flags coordinate these handlers, and Outlook items fetched from the inspector are released
 * through Utils.ReleaseCOMIfNotNull after use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Model.Tagger;
using Dorsaren.Inf;
using static Dorsaren.Domain.TagActions;

namespace Dorsaren.Forms
{
	public class ADXInspectorFormRegion : AddinExpress.OL.ADXOlForm
	{
		/// <summary>
		/// Add-in instance taken from ADXAddinModule.CurrentInstance in the constructor; its
		/// Configuration drives the check-box defaults and tooltips.
		/// </summary>
		private AddinModule _addin;
        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Tagger tagger1;
		private System.ComponentModel.IContainer components;
        private PublishToGroupComboBox publishToGroupComboBox1;
		private DevExpress.XtraEditors.LabelControl labelPublish;
		private DevExpress.XtraEditors.LabelControl labelControlTags;
        private DevExpress.XtraEditors.CheckEdit chkTagline;
        private DevExpress.XtraEditors.CheckEdit chkTagConversation;
        private Panel panelTagger;
        private Panel panelPublish;

		/// <summary>
		/// True for a sent or received item (its Sent property is true), false while composing.
		/// Setting it also switches the tagger's edit-inspector mode, and the null check covers
		/// assignments made before the tagger exists.
		/// </summary>
		public bool ReadOnlyInspector 
		{ 
			get { return this.readOnlyInspector;}
			set 
			{
			    this.readOnlyInspector = value;
			    if(this.tagger1 != null)
			        this.tagger1.IsInEditInspector = !readOnlyInspector;
			}
		}
        /// <summary>
        /// Starts as true, so the form behaves as read-only until ADXInspectorBar_Shown reads the
        /// Sent property. If that read throws, the value set earlier stays.
        /// </summary>
        private bool readOnlyInspector = true;

        /// <summary>
        /// While true, SizeNicely does nothing and chkTagConversation_CheckedChanged skips its
        /// prompts and conversation updates, so values set during loading don't act as user
        /// choices.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Set in the constructor and cleared by AfterFormHide, so the save-on-hide logic runs at
        /// most once per form instance.
        /// </summary>
        private bool shown;
        /// <summary>
        /// Raised around the save in AfterFormHide so that a second hide arriving during the save
        /// does not persist the tags twice.
        /// </summary>
        private bool saving;
        /// <summary>
        /// Set by tagger_TagsChanged; without it, hiding the form saves nothing.
        /// </summary>
        private bool tagsChanged;
		
        /// <summary>
        /// Builds the controls, seeds "Send tags" from configuration and wires the lifecycle, key
        /// and tag-change handlers. Item-dependent setup waits for Shown.
        /// </summary>
        public ADXInspectorFormRegion()
        {
            log.Info("ADXInspectorFormRegion contructor entered"); 
            this.InitializeComponent();

            // The cast assumes the running add-in module is an AddinModule; a null here would make
            // the next line throw.
            this._addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // "Send tags" starts cleared when all traveling tags are removed in configuration.
            // Setting EditValue can run the EditValueChanging and CheckedChanged handlers already
            // wired in InitializeComponent.
            if (this._addin.Configuration.AllTravelingTagsRemoved)
            {
                this.chkTagline.EditValue = false;
            }
            else
            {
                this.chkTagline.EditValue = true;
            }

            this.Shown += this.ADXInspectorBar_Shown;
            this.FormClosed += this.ADXInspectorFormRegion_FormClosed;
            this.FormClosing += this.ADXInspectorFormRegion_FormClosing;
            this.ADXAfterFormHide += this.AfterFormHide;

            this.KeyPreview = true;
            this.KeyDown += this.ADXInspectorFormRegion_KeyDown;

            // Subscribing here, before any model is loaded, means every later tag edit sets
            // tagsChanged.
            this.tagger1.TagsChanged += tagger_TagsChanged;

            this.chkTagConversation.SuperTip = Utils.GetSimpleSuperTip(Properties.Resources.TagConversationCheckbox_Tooltip);

            this.shown = true;
        }

        private void ADXInspectorFormRegion_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            log.Info("Inspector form FormClosing");
        }

        private void ADXInspectorFormRegion_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            log.Info("Inspector form FormClosed");
        }

        /// <summary>
        /// Runs when the inspector hides the form, including on Send. For a sent item with unsaved
        /// tag edits, it adds unrecognized tags to personal tags, persists the diff and applies tag
        /// actions. In every case it then removes deferred tags for the current item, and it logs
        /// any failure instead of throwing.
        /// </summary>
        private void AfterFormHide(object sender, AddinExpress.OL.ADXOlForm.ADXAfterFormHideEventArgs e)
        {
            log.Info("Inspector form AfterFormHide");
            try
            {
                if (this.shown)
                {
                    this.shown = false;
                    // Skipped while the tagger model is already running actions, or while a save
                    // is in progress.
                    if (this.tagsChanged && !this.saving && !this.tagger1.Model.RunningActions)
                    {
                        //When Send gets hit, this method gets called, so we set our flag to avoid double save
                        this.saving = true;

                        // Only sent items are saved here; in compose mode the tags are handled
                        // when the message is sent.
                        if (ReadOnlyInspector)
                        {
                            bool personalTagsAdded = this.tagger1.AddUnrecognizedTagsToPersonalTags();
                            this.tagger1.DiffAndPersistTagsNow(false);
                            // Set and Unset are both included, so with personalTagsAdded true the
                            // full mask is applied; for example, with it false only the Set bit is
                            // cleared and MoveTo, Unset, task, appointment and read-state actions
                            // still run.
                            Domain.TagActions.Actions actionsToApply = Actions.MoveTo | Actions.Set | Actions.Unset | Actions.CreateTask | Actions.CreateAppt | Actions.MarkRead | Actions.MarkUnread | Actions.DoNotCloseItemBeforeMove;
                            if (!personalTagsAdded) //Do not want to re-launch the rules, by updating unrecognized tag -> sent tag (creating infinite loop)
                                actionsToApply = actionsToApply & ~Actions.Set;
                            this.tagger1.ApplyTagActionsNow(actionsToApply);
                        }
                        // Not reset by a finally, so an exception in the save above leaves saving
                        // true for this form.
                        this.saving = false;
                    }
                    object currentItem = null;
                    try
                    {
                        // Cleanup for the current item runs whether or not anything was saved
                        // above.
                        if (base.InspectorObj != null)
                        {
                            // Release all references
                            Outlook.Inspector inspector = (Outlook.Inspector) base.InspectorObj;
                            currentItem = inspector.CurrentItem;

                            DeferredTaggedMessages.RemoveDeferredTags(currentItem);
                        }

                    }
                    finally
                    {
                        // Releases the COM item even if RemoveDeferredTags throws.
                        Utils.ReleaseCOMIfNotNull(currentItem);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("ADXInspectorFormRegion.AfterFormHide", ex);
            }
        }

        private void ADXInspectorFormRegion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //When a new email is being loaded into to an inspector thru sneaky means, Send magically becomes Alt+S, even thou it is not showing as Send
            //This affects all installed addins. Dorsaren doesnt have focus
            //WorkAround from http://social.msdn.microsoft.com/Forums/en-US/officedev/thread/b0cb74c3-bec5-470b-b8f0-ffe6930b245d
            if (e.KeyData == (Keys.Alt | Keys.S) || e.KeyData == (Keys.Back | Keys.Control | Keys.Enter))
            {
                log.Info("Alt + S and Ctrl+Enter workaround");
                Outlook.Inspector inspector = null;
                object currentItem = null;
                try
                {
                    inspector = (Outlook.Inspector)base.InspectorObj;
                    currentItem = inspector.CurrentItem;
                    // On the matching key combinations, the item is sent directly by invoking its
                    // Send method late-bound. Only a TargetInvocationException from that call is
                    // logged here; other exceptions propagate.
                    Utils.OLLateBoundMethodHelper(currentItem, "Send", new object[] { });
                }
                catch (System.Reflection.TargetInvocationException es)
                {
                    log.Error("Failed to send on Alt + S", es);
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(currentItem);
                }
            }
        }

        /// <summary>
        /// Runs each time the form is shown. It sets the mode, binds a fresh TaggerModel to the
        /// current item, configures the publish panel and conversation check box, and ends with
        /// isLoading false and a layout pass.
        /// </summary>
        private void ADXInspectorBar_Shown(object sender, EventArgs e)
		{
            log.Info("ADXInspectorBar_Shown entered"); 
            this.isLoading = true;

            Outlook.Inspector inspector = null;
            object currentItem = null;
            try
            {
                // The whole bar is disabled when the add-in reports the user as not enabled, but
                // it is still populated.
                this.Enabled = this._addin.UserEnabled;
                if (base.InspectorObj != null)
                {
                    this.tagger1.PopulateSuggestions(this._addin);
                    inspector = (Outlook.Inspector)base.InspectorObj;
                    currentItem = inspector.CurrentItem;
                    try
                    {
                        if (currentItem != null)
                        {
                            // Sent decides the mode: true for a received or sent item, false for a
                            // draft being composed. Failures are swallowed so the form still
                            // loads.
                            this.ReadOnlyInspector = (bool)Utils.OLLateBoundPropertyGetHelper(currentItem, "Sent");
                        }
                    }
                    catch
                    {
                    }
                    if (currentItem != null)
                    {
                        // A new model is built on every Shown, so tags always reflect the item as
                        // it is now rather than an earlier load.
                        TaggerModel model = new TaggerModel();
                        InspectorItemProvider itemProvider = InspectorItemProvider.CreateFromItem(currentItem, this.ReadOnlyInspector);
                        model.Load(itemProvider);
                        model.Mode = TaggerModel.TaggerModelMode.Inspector;
                        this.tagger1.Model = model;
                    }

                    this.publishToGroupComboBox1.Inspector = base.InspectorObj as Outlook.Inspector;

                    // The publish panel belongs to compose mode only; addinObj is assigned only
                    // when the panel is made visible.
                    if (!this.ReadOnlyInspector)
                    {
                        this.panelPublish.Visible = true;
                        this.publishToGroupComboBox1.addinObj = this._addin;

                    }
                    else
                    {
                        this.panelPublish.Visible = false;
                    }

                    // When sending mail in the inspector, add the userprop to suppress the tagline
                    if (!ReadOnlyInspector && !this.chkTagline.Checked)
                    {
                        // The box may already be cleared from configuration before an item is
                        // bound, and CheckedChanged writes this property only on a change, so
                        // compose items get it here.
                        MAPIProperty.OLAddDorsarenProperty(currentItem, MAPIProperty.DorsarenMapiPropertiesId.SuppressTagline,MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8, "true");
                        log.Info("Added suppressTaglineProperty");
                    }

                    this.LoadTagConversationState();
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(currentItem);
            }
            // Cleared before SizeNicely, because SizeNicely returns early while loading.
            this.isLoading = false;
            this.SizeNicely();
        }

        /// <summary>
        /// Sets the "Tag conversation" box while isLoading is true, so the change handler does not
        /// prompt. A new item uses the last saved choice in Pro edition and false otherwise; an
        /// existing item reflects whether its conversation is watched for future messages.
        /// </summary>
        private void LoadTagConversationState()
        {
            AddinModule _addin = (AddinModule)AddinModule.CurrentInstance;

            if (IsNewMailItem())
            {
                //Only default to tag conversation if lets user make a choice. 
                if (_addin.MailManager.ProEdition)
                {
                    chkTagConversation.Checked = _addin.Configuration.TagConversationLastChoice;
                }
                else
                {
                    chkTagConversation.Checked = false;
                }   
            }
            else
            {
                // Existing items look up their conversation ID in the watched-conversations list.
                object currentItem = GetCurrentItem();
                try
                {
                    var conversationId = OutlookConversationIdHelper.GetConversationID(currentItem);
                    bool tagFutureMessages = _addin.Configuration.WatchedConversations.TagFutureMessagesInConversation(conversationId);
                    chkTagConversation.Checked = tagFutureMessages; 
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(currentItem);
                }   
            }
        }

        /// <summary>
        /// An item counts as new when its conversation ID is empty or whitespace, as with a fresh
        /// draft that has no conversation yet.
        /// </summary>
        private bool IsNewMailItem()
        {
            object currentItem = GetCurrentItem();
            try
            {
                var conversationId = OutlookConversationIdHelper.GetConversationID(currentItem);
                return string.IsNullOrEmpty(conversationId.Trim());
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(currentItem);
            }
        }

		/// <summary>
		/// Disposes designer components when disposing, then defers to the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.labelPublish = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTags = new DevExpress.XtraEditors.LabelControl();
            this.chkTagline = new DevExpress.XtraEditors.CheckEdit();
            this.chkTagConversation = new DevExpress.XtraEditors.CheckEdit();
            this.panelTagger = new System.Windows.Forms.Panel();
            this.panelPublish = new System.Windows.Forms.Panel();
            this.publishToGroupComboBox1 = new Dorsaren.Forms.PublishToGroupComboBox();
            this.tagger1 = new Dorsaren.Forms.Tagger();
            ((System.ComponentModel.ISupportInitialize)(this.chkTagline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTagConversation.Properties)).BeginInit();
            this.panelTagger.SuspendLayout();
            this.panelPublish.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPublish
            // 
            this.labelPublish.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPublish.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelPublish.Appearance.Options.UseFont = true;
            this.labelPublish.Appearance.Options.UseForeColor = true;
            this.labelPublish.Location = new System.Drawing.Point(5, 8);
            this.labelPublish.Margin = new System.Windows.Forms.Padding(5);
            this.labelPublish.Name = "labelPublish";
            this.labelPublish.Size = new System.Drawing.Size(50, 13);
            this.labelPublish.TabIndex = 4;
            this.labelPublish.Text = "Publish to:";
            // 
            // labelControlTags
            // 
            this.labelControlTags.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTags.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlTags.Appearance.Options.UseFont = true;
            this.labelControlTags.Appearance.Options.UseForeColor = true;
            this.labelControlTags.Location = new System.Drawing.Point(4, 8);
            this.labelControlTags.Margin = new System.Windows.Forms.Padding(5);
            this.labelControlTags.Name = "labelControlTags";
            this.labelControlTags.Size = new System.Drawing.Size(27, 13);
            this.labelControlTags.TabIndex = 0;
            this.labelControlTags.Text = "Tags:";
            // 
            // chkTagline
            // 
            this.chkTagline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTagline.Location = new System.Drawing.Point(199, 6);
            this.chkTagline.Margin = new System.Windows.Forms.Padding(5);
            this.chkTagline.Name = "chkTagline";
            this.chkTagline.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkTagline.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkTagline.Properties.Appearance.Options.UseFont = true;
            this.chkTagline.Properties.Appearance.Options.UseForeColor = true;
            this.chkTagline.Properties.Caption = "S&end tags";
            this.chkTagline.Size = new System.Drawing.Size(74, 19);
            this.chkTagline.TabIndex = 2;
            this.chkTagline.CheckedChanged += new System.EventHandler(this.chkTagline_CheckedChanged);
            this.chkTagline.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkTagline_EditValueChanging);
            // 
            // chkTagConversation
            // 
            this.chkTagConversation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTagConversation.Location = new System.Drawing.Point(274, 6);
            this.chkTagConversation.Margin = new System.Windows.Forms.Padding(5);
            this.chkTagConversation.Name = "chkTagConversation";
            this.chkTagConversation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkTagConversation.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkTagConversation.Properties.Appearance.Options.UseFont = true;
            this.chkTagConversation.Properties.Appearance.Options.UseForeColor = true;
            this.chkTagConversation.Properties.Caption = "Tag &conversation";
            this.chkTagConversation.Size = new System.Drawing.Size(107, 19);
            this.chkTagConversation.TabIndex = 3;
            this.chkTagConversation.CheckedChanged += new System.EventHandler(this.chkTagConversation_CheckedChanged);
            // 
            // panelTagger
            // 
            this.panelTagger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTagger.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTagger.Controls.Add(this.labelControlTags);
            this.panelTagger.Controls.Add(this.tagger1);
            this.panelTagger.Controls.Add(this.chkTagline);
            this.panelTagger.Controls.Add(this.chkTagConversation);
            this.panelTagger.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.panelTagger.Location = new System.Drawing.Point(0, 0);
            this.panelTagger.Name = "panelTagger";
            this.panelTagger.Size = new System.Drawing.Size(384, 30);
            this.panelTagger.TabIndex = 5;
            // 
            // panelPublish
            // 
            this.panelPublish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPublish.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPublish.Controls.Add(this.labelPublish);
            this.panelPublish.Controls.Add(this.publishToGroupComboBox1);
            this.panelPublish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.panelPublish.Location = new System.Drawing.Point(384, 0);
            this.panelPublish.Name = "panelPublish";
            this.panelPublish.Size = new System.Drawing.Size(213, 30);
            this.panelPublish.TabIndex = 6;
            // 
            // publishToGroupComboBox1
            // 
            this.publishToGroupComboBox1.addinObj = null;
            this.publishToGroupComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.publishToGroupComboBox1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.publishToGroupComboBox1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.publishToGroupComboBox1.Appearance.Options.UseBackColor = true;
            this.publishToGroupComboBox1.Appearance.Options.UseFont = true;
            this.publishToGroupComboBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.publishToGroupComboBox1.Inspector = null;
            this.publishToGroupComboBox1.Location = new System.Drawing.Point(60, 5);
            this.publishToGroupComboBox1.LookAndFeel.SkinName = "Office 2007 Silver";
            this.publishToGroupComboBox1.Margin = new System.Windows.Forms.Padding(6);
            this.publishToGroupComboBox1.Name = "publishToGroupComboBox1";
            this.publishToGroupComboBox1.Size = new System.Drawing.Size(148, 20);
            this.publishToGroupComboBox1.TabIndex = 5;
            // 
            // tagger1
            // 
            this.tagger1.AllowCreateNewTags = true;
            this.tagger1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagger1.AutoSize = true;
            this.tagger1.BackColor = System.Drawing.Color.Transparent;
            this.tagger1.DependantFormOpened = false;
            this.tagger1.EnableSaveOnLostFocus = false;
            this.tagger1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tagger1.IsInEditInspector = false;
            this.tagger1.Location = new System.Drawing.Point(35, 5);
            this.tagger1.Margin = new System.Windows.Forms.Padding(6);
            this.tagger1.Model = null;
            this.tagger1.Name = "tagger1";
            this.tagger1.ShowShortContextMenu = false;
            this.tagger1.Size = new System.Drawing.Size(161, 20);
            this.tagger1.TabIndex = 1;
            // 
            // ADXInspectorFormRegion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(598, 31);
            this.Controls.Add(this.panelPublish);
            this.Controls.Add(this.panelTagger);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ADXInspectorFormRegion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.Resize += new System.EventHandler(this.ADXInspectorFormRegion_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.chkTagline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTagConversation.Properties)).EndInit();
            this.panelTagger.ResumeLayout(false);
            this.panelTagger.PerformLayout();
            this.panelPublish.ResumeLayout(false);
            this.panelPublish.PerformLayout();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Cancels turning "Send tags" on when the user configuration has both RemoveTaglineHeaders
        /// and TextTaglineRemoved set, and shows the reason instead. Turning it off is never
        /// blocked.
        /// </summary>
        private void chkTagline_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            //User has just checked sendTags, and they have the removeTaglineOn in config.  This would be true if they hadn't removed their own tags before the message load
            //and had at least one tag on it when the message inspector loaded.
            if (e.NewValue.Equals(true) && _addin.MasterConfiguration.UserConfiguration.RemoveTaglineHeaders && _addin.MasterConfiguration.UserConfiguration.TextTaglineRemoved)
            {
                e.Cancel = true;
                MessageAndProgressForm.Show(Dorsaren.Properties.Resources.EM_SettingsConfig_CannotSendTags, Dorsaren.Properties.Resources.EM_SettingsConfig_TravelingTags,MessageBoxIcon.Asterisk);
            }
        }

		#endregion

        /// <summary>
        /// Gives keyboard focus to the tag input.
        /// </summary>
        public void SetTaggerFocus()
        {
            tagger1.Focus();
        }

        /// <summary>
        /// Returns true when there are no unrecognized tags or the user answers Yes, which lets the
        /// caller continue; on No it returns false and focuses the tagger so the tags can be
        /// corrected.
        /// </summary>
        public bool HandleUnrecognizedTags()
        {
            if (tagger1.HasUnrecognizedTags())
            {
                string text = Properties.Resources.EM_SendMessage_HasUnrecognizedTags_Text;
                var response = MessageAndProgressForm.Show(text, Properties.Resources.Tagger_UnrecognizedTagReminderCaption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
                if (response == DialogResultEx.No)
                {
                    tagger1.Focus();
                }
                return response == DialogResultEx.Yes;
            }
            return true;
        }

        #region Public Properties

        /// <summary>
        /// Exposes the embedded tagger control to the caller.
        /// </summary>
        public Tagger Tagger
        {
            get { return tagger1; }
        }
        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Keeps the item's SuppressTagline MAPI property in step with the box: cleared adds it
        /// with "true", checked removes it. Nothing is written if no item is available, and the
        /// tooltip is refreshed in both cases.
        /// </summary>
        private void chkTagline_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkTagline.Checked)
            {
                object currentItem = GetCurrentItem();
                if (currentItem!= null)
                {
                    try
                    {
                        MAPIProperty.OLAddDorsarenProperty(currentItem, MAPIProperty.DorsarenMapiPropertiesId.SuppressTagline,MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8, "true");
                        log.Info("Added suppressTaglineProperty");
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(currentItem);
                    }
                }
            }
            else
            {
                object currentItem = GetCurrentItem();
                if (currentItem != null)
                {
                    try
                    {
                        MAPIProperty.OLRemoveDorsarenProperty(currentItem, MAPIProperty.DorsarenMapiPropertiesId.SuppressTagline,MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(currentItem);
                    }
                }
            }
            UpdateSendTagsTooltip();
        }

        /// <summary>
        /// Validates and applies a change to "Tag conversation". Non-Pro users are reset to
        /// unchecked, with the upgrade message shown only outside loading, and the user can cancel
        /// through the prompt. For a sent item the conversation is added to or removed from the
        /// watched list; for a draft a TagConversationFlag property is written on the item.
        /// </summary>
        private void chkTagConversation_CheckedChanged(object sender, EventArgs e)
        {
            var addIn = (AddinModule) AddinModule.CurrentInstance;

            if (chkTagConversation.Checked && !addIn.MailManager.ProEdition)
            {
                if (!isLoading)
                {
                    Utils.ShowUpgradeToProMessage();
                }
                // Assigning Checked here raises this handler again with the box cleared, so the
                // unchecked path below runs in that nested call.
                chkTagConversation.Checked = false;
                return;
            }

            if (!isLoading && chkTagConversation.Checked)
            {
                var toShow = MessageAndProgressForm.ShowIfPropertySet(
                    "ShowTagConversationPrompt", 
                    DialogResultEx.OK, 
                    Properties.Resources.EM_Tag_Conversation_Messages, 
                    Properties.Resources.EM_Tag_Conversation_Caption, 
                    MessageBoxButtonsEx.OKCancel, 
                    MessageBoxIcon.Question);
                
                // Anything other than OK, including Cancel, unchecks the box, which again goes
                // through the unchecked path via re-entry.
                if (toShow != DialogResultEx.OK)
        	    {
                    chkTagConversation.Checked = false;
                    return;
                }
            }
            
            object message = GetCurrentItem();

            if (message == null)
                return;

            try
            {
                // Watched-conversation updates apply only to sent items, and not during loading,
                // because loading only mirrors the stored state.
                if (!isLoading && ReadOnlyInspector)
                {
                    
                    var conversationId = OutlookConversationIdHelper.GetConversationID(message);
                    if (chkTagConversation.Checked)
                    {
                        //Add watched conversation, but save no tags yet. We must save tags regardless because tagger only checks for personal tags whenever text changes.
                        addIn.Configuration.WatchedConversations.AddOrUpdate(new WatchedConversation(conversationId, false));
                        // The conversation is registered without tags, then the current tags are
                        // persisted immediately so they are stored together with it.
                        tagger1.DiffAndPersistTagsNow(true);
                    }
                    else
                    {
                        addIn.Configuration.WatchedConversations.Remove(conversationId, false);
                    }
                }
                // For drafts, the choice is carried on the item as a property rather than written
                // to the watched list.
                if (!ReadOnlyInspector) //Just check for new, but on send.
                {
                    if (chkTagConversation.Checked)
                    {
                        MAPIProperty.OLAddDorsarenProperty(message, MAPIProperty.DorsarenMapiPropertiesId.TagConversationFlag,MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8, "true");
                    }
                    else
                    {
                        MAPIProperty.OLRemoveDorsarenProperty(message, MAPIProperty.DorsarenMapiPropertiesId.TagConversationFlag,MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
                    }

                    // The choice is remembered for the next new message only when this is a new
                    // item, which LoadTagConversationState reads back in Pro edition.
                    if (IsNewMailItem())
                    {
                        addIn.Configuration.TagConversationLastChoice = chkTagConversation.Checked;
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(message);
            }
        }

        /// <summary>
        /// Returns the inspector's current item, or null when no inspector is attached. The caller
        /// must release the returned COM object.
        /// </summary>
        private object GetCurrentItem()
        {
            if (base.InspectorObj != null)
            {
                Outlook.Inspector inspector = (Outlook.Inspector) base.InspectorObj;
                return inspector.CurrentItem;
            }
            return null;
        }

        #endregion Private Event Handlers

        /// <summary>
        /// Lays out the panels for the current mode, with a minimum width of 300 read-only and 660
        /// in compose mode. Both branches compute the same widths; they differ only in anchoring,
        /// which is fixed left when the form is narrower than the minimum and stretches otherwise.
        /// </summary>
        private void SizeNicely()
        {
            if (isLoading)
                return;
            // Example: a compose form that is 598 wide gets width 660, so panelTagger becomes 660
            // - 213 - 4 = 443 and panelPublish.Left becomes 443. A read-only form that is 250 wide
            // gets width 300, so panelTagger becomes 290 and tagger1 becomes 290 - 35 - 107 - 6 =
            // 142 with the designer sizes.
            int reqMinWidth = ReadOnlyInspector? 300: 660;
            int width = (Width < reqMinWidth) ? reqMinWidth : Width;
            if (Width < reqMinWidth)
            {
                if (ReadOnlyInspector)
                {
                    this.panelTagger.Width = width - 10;
                    this.tagger1.Width = this.panelTagger.Width - this.tagger1.Left - this.chkTagConversation.Width - 6;
                }
                else
                {
                    this.panelTagger.Width = width - this.panelPublish.Width - 4;
                    this.panelPublish.Left = this.panelTagger.Width + this.panelTagger.Left;
                }
                // Below the minimum width, both panels are pinned left so the computed widths hold
                // instead of shrinking with the form.
                this.panelTagger.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.panelPublish.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
            else
            {
                if (ReadOnlyInspector)
                {
                    this.panelTagger.Width = width - 10;
                    this.tagger1.Width = this.panelTagger.Width - this.tagger1.Left - this.chkTagConversation.Width - 6;
                }
                else
                {
                    this.panelTagger.Width = width - this.panelPublish.Width - 4;
                    this.panelPublish.Left = this.panelTagger.Width + this.panelTagger.Left;
                }

                // At or above the minimum, the tagger panel stretches with the form and the
                // publish panel follows the right edge.
                this.panelTagger.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.panelPublish.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Re-runs the layout on every resize; it has no effect until loading ends.
        /// </summary>
        private void ADXInspectorFormRegion_Resize(object sender, EventArgs e)
        {
            this.SizeNicely();
        }

        /// <summary>
        /// Rebuilds the "Send tags" SuperTip from the box state and, when the add-in is available,
        /// from the configured TextTaglineRemoved setting.
        /// </summary>
        private void UpdateSendTagsTooltip()
        {
            string toolTip;
            // EditValue is cast to bool, so it must hold a boolean, as set in the constructor and
            // by the check box.
            if ((bool)this.chkTagline.EditValue)
            {
                toolTip = "Public tags will be sent with this message.";
                if(this._addin != null)
                {
                    if (!this._addin.Configuration.TextTaglineRemoved)
                    {
                        toolTip += Environment.NewLine + Environment.NewLine +
                            "Tagline in Footer: If any public tags are assigned to this message, a Dorsaren Tagline will be inserted into the footer of the message prior to sending. This feature can be turned off with the 'Remove Tagline text' checkbox in Congiguration -> Settings -> Application Options.";
                    }
                    else
                    {
                        toolTip += Environment.NewLine + Environment.NewLine +
                            "Note: Because the 'Remove Tagline text' setting in Congiguration -> Settings -> Application Options is turned on, no Dorsaren Tagline with public tags will be inserted in the footer of this message. Public tags will still travel with the message in the internet header but they get stripped out by some email servers.";
                    }

                }
                toolTip += Environment.NewLine + Environment.NewLine +
                    "Note: Private tags are never sent with messages.";
            }
            else
                toolTip = "No tags will be sent with this message.";
            this.chkTagline.SuperTip = Utils.GetSimpleSuperTip(toolTip, "Send Tags");
        }

        /// <summary>
        /// Marks the tags as changed for the save in AfterFormHide. Recognized-tag changes are also
        /// applied to the model right away from the tagger's text.
        /// </summary>
        private void tagger_TagsChanged(object sender, TagsChangedEventArgs e)
        {
            log.Debug("tagger_TagsChanged");
            tagsChanged = true;
            if (e.HasRecognizedTagChanges)
               tagger1.Model.ApplyTags(tagger1.TagsString, false, true);
        }
   	}
}
