namespace Dorsaren.Forms.Search
{
    partial class CreateSubscription
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.labelControlGroup = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlDelivery = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDelivery = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlFeedUri = new DevExpress.XtraEditors.LabelControl();
            this.labelControlFeedUriValue = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCopyFeedUri = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlName
            // 
            this.labelControlName.Location = new System.Drawing.Point(12, 15);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.TabIndex = 0;
            this.labelControlName.Text = "Alert name:";
            // 
            // textEditName
            // 
            this.textEditName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditName.Location = new System.Drawing.Point(110, 12);
            this.textEditName.Name = "textEditName";
            this.textEditName.Size = new System.Drawing.Size(379, 20);
            this.textEditName.TabIndex = 1;
            this.textEditName.EditValueChanged += new System.EventHandler(this.textEditName_EditValueChanged);
            // 
            // labelControlDescription
            // 
            this.labelControlDescription.Location = new System.Drawing.Point(12, 45);
            this.labelControlDescription.Name = "labelControlDescription";
            this.labelControlDescription.TabIndex = 0;
            this.labelControlDescription.Text = "Search:";
            // 
            // textEditDescription
            // 
            this.textEditDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditDescription.Location = new System.Drawing.Point(110, 42);
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Size = new System.Drawing.Size(379, 20);
            this.textEditDescription.TabIndex = 2;
            // 
            // labelControlGroup
            // 
            this.labelControlGroup.Location = new System.Drawing.Point(12, 75);
            this.labelControlGroup.Name = "labelControlGroup";
            this.labelControlGroup.TabIndex = 0;
            this.labelControlGroup.Text = "Group:";
            // 
            // comboBoxEditGroup
            // 
            this.comboBoxEditGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEditGroup.Location = new System.Drawing.Point(110, 72);
            this.comboBoxEditGroup.Name = "comboBoxEditGroup";
            this.comboBoxEditGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroup.Size = new System.Drawing.Size(379, 20);
            this.comboBoxEditGroup.TabIndex = 3;
            // 
            // labelControlDelivery
            // 
            this.labelControlDelivery.Location = new System.Drawing.Point(12, 105);
            this.labelControlDelivery.Name = "labelControlDelivery";
            this.labelControlDelivery.TabIndex = 0;
            this.labelControlDelivery.Text = "Deliver by:";
            // 
            // comboBoxEditDelivery
            // 
            this.comboBoxEditDelivery.Location = new System.Drawing.Point(110, 102);
            this.comboBoxEditDelivery.Name = "comboBoxEditDelivery";
            this.comboBoxEditDelivery.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDelivery.Size = new System.Drawing.Size(160, 20);
            this.comboBoxEditDelivery.TabIndex = 4;
            this.comboBoxEditDelivery.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditDelivery_SelectedIndexChanged);
            // 
            // labelControlFeedUri
            // 
            this.labelControlFeedUri.Location = new System.Drawing.Point(12, 135);
            this.labelControlFeedUri.Name = "labelControlFeedUri";
            this.labelControlFeedUri.TabIndex = 0;
            this.labelControlFeedUri.Text = "Feed address:";
            // 
            // labelControlFeedUriValue
            // 
            this.labelControlFeedUriValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlFeedUriValue.AutoEllipsis = true;
            this.labelControlFeedUriValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlFeedUriValue.Location = new System.Drawing.Point(110, 135);
            this.labelControlFeedUriValue.Name = "labelControlFeedUriValue";
            this.labelControlFeedUriValue.Size = new System.Drawing.Size(300, 13);
            this.labelControlFeedUriValue.TabIndex = 0;
            this.labelControlFeedUriValue.Text = "";
            // 
            // simpleButtonCopyFeedUri
            // 
            this.simpleButtonCopyFeedUri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCopyFeedUri.Location = new System.Drawing.Point(416, 131);
            this.simpleButtonCopyFeedUri.Name = "simpleButtonCopyFeedUri";
            this.simpleButtonCopyFeedUri.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonCopyFeedUri.TabIndex = 6;
            this.simpleButtonCopyFeedUri.Text = "Copy";
            this.simpleButtonCopyFeedUri.Click += new System.EventHandler(this.simpleButtonCopyFeedUri_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(339, 265);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonOK.TabIndex = 7;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(416, 265);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonCancel.TabIndex = 8;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // CreateSubscription
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlName);
            this.Controls.Add(this.textEditName);
            this.Controls.Add(this.labelControlDescription);
            this.Controls.Add(this.textEditDescription);
            this.Controls.Add(this.labelControlGroup);
            this.Controls.Add(this.comboBoxEditGroup);
            this.Controls.Add(this.labelControlDelivery);
            this.Controls.Add(this.comboBoxEditDelivery);
            this.Controls.Add(this.labelControlFeedUri);
            this.Controls.Add(this.labelControlFeedUriValue);
            this.Controls.Add(this.simpleButtonCopyFeedUri);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.Size = new System.Drawing.Size(501, 298);
            this.Name = "CreateSubscription";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraEditors.LabelControl labelControlGroup;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroup;
        private DevExpress.XtraEditors.LabelControl labelControlDelivery;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDelivery;
        private DevExpress.XtraEditors.LabelControl labelControlFeedUri;
        private DevExpress.XtraEditors.LabelControl labelControlFeedUriValue;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopyFeedUri;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
