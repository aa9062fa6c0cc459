namespace Dorsaren.Forms.Search
{
    partial class SearchByMore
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
            this.labelControlFrom = new DevExpress.XtraEditors.LabelControl();
            this.textEditFrom = new DevExpress.XtraEditors.TextEdit();
            this.labelControlTo = new DevExpress.XtraEditors.LabelControl();
            this.textEditTo = new DevExpress.XtraEditors.TextEdit();
            this.labelControlCC = new DevExpress.XtraEditors.LabelControl();
            this.textEditCC = new DevExpress.XtraEditors.TextEdit();
            this.labelControlExclude = new DevExpress.XtraEditors.LabelControl();
            this.textEditExclude = new DevExpress.XtraEditors.TextEdit();
            this.checkEditAllTypes = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEmail = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditContacts = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCalendar = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTasks = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttachments = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditHasAttachments = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlAttachmentName = new DevExpress.XtraEditors.LabelControl();
            this.textEditAttachmentName = new DevExpress.XtraEditors.TextEdit();
            this.SuspendLayout();
            // 
            // labelControlFrom
            // 
            this.labelControlFrom.Location = new System.Drawing.Point(6, 9);
            this.labelControlFrom.Name = "labelControlFrom";
            this.labelControlFrom.TabIndex = 0;
            this.labelControlFrom.Text = "From:";
            // 
            // textEditFrom
            // 
            this.textEditFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditFrom.Location = new System.Drawing.Point(62, 6);
            this.textEditFrom.Name = "textEditFrom";
            this.textEditFrom.Size = new System.Drawing.Size(118, 20);
            this.textEditFrom.TabIndex = 1;
            this.textEditFrom.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            this.textEditFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_KeyDown);
            // 
            // labelControlTo
            // 
            this.labelControlTo.Location = new System.Drawing.Point(6, 33);
            this.labelControlTo.Name = "labelControlTo";
            this.labelControlTo.TabIndex = 0;
            this.labelControlTo.Text = "To:";
            // 
            // textEditTo
            // 
            this.textEditTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditTo.Location = new System.Drawing.Point(62, 30);
            this.textEditTo.Name = "textEditTo";
            this.textEditTo.Size = new System.Drawing.Size(118, 20);
            this.textEditTo.TabIndex = 2;
            this.textEditTo.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            this.textEditTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_KeyDown);
            // 
            // labelControlCC
            // 
            this.labelControlCC.Location = new System.Drawing.Point(6, 57);
            this.labelControlCC.Name = "labelControlCC";
            this.labelControlCC.TabIndex = 0;
            this.labelControlCC.Text = "CC:";
            // 
            // textEditCC
            // 
            this.textEditCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditCC.Location = new System.Drawing.Point(62, 54);
            this.textEditCC.Name = "textEditCC";
            this.textEditCC.Size = new System.Drawing.Size(118, 20);
            this.textEditCC.TabIndex = 3;
            this.textEditCC.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            this.textEditCC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_KeyDown);
            // 
            // labelControlExclude
            // 
            this.labelControlExclude.Location = new System.Drawing.Point(6, 81);
            this.labelControlExclude.Name = "labelControlExclude";
            this.labelControlExclude.TabIndex = 0;
            this.labelControlExclude.Text = "Without:";
            // 
            // textEditExclude
            // 
            this.textEditExclude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditExclude.Location = new System.Drawing.Point(62, 78);
            this.textEditExclude.Name = "textEditExclude";
            this.textEditExclude.Size = new System.Drawing.Size(118, 20);
            this.textEditExclude.TabIndex = 4;
            this.textEditExclude.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            this.textEditExclude.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_KeyDown);
            // 
            // checkEditAllTypes
            // 
            this.checkEditAllTypes.Location = new System.Drawing.Point(4, 104);
            this.checkEditAllTypes.Name = "checkEditAllTypes";
            this.checkEditAllTypes.Properties.Caption = "All types";
            this.checkEditAllTypes.Size = new System.Drawing.Size(85, 19);
            this.checkEditAllTypes.TabIndex = 5;
            this.checkEditAllTypes.CheckedChanged += new System.EventHandler(this.checkEditAllTypes_CheckedChanged);
            // 
            // checkEditEmail
            // 
            this.checkEditEmail.Location = new System.Drawing.Point(4, 124);
            this.checkEditEmail.Name = "checkEditEmail";
            this.checkEditEmail.Properties.Caption = "Email";
            this.checkEditEmail.Size = new System.Drawing.Size(85, 19);
            this.checkEditEmail.TabIndex = 6;
            this.checkEditEmail.CheckedChanged += new System.EventHandler(this.checkEditType_CheckedChanged);
            // 
            // checkEditContacts
            // 
            this.checkEditContacts.Location = new System.Drawing.Point(4, 144);
            this.checkEditContacts.Name = "checkEditContacts";
            this.checkEditContacts.Properties.Caption = "Contacts";
            this.checkEditContacts.Size = new System.Drawing.Size(85, 19);
            this.checkEditContacts.TabIndex = 7;
            this.checkEditContacts.CheckedChanged += new System.EventHandler(this.checkEditType_CheckedChanged);
            // 
            // checkEditCalendar
            // 
            this.checkEditCalendar.Location = new System.Drawing.Point(92, 104);
            this.checkEditCalendar.Name = "checkEditCalendar";
            this.checkEditCalendar.Properties.Caption = "Calendar";
            this.checkEditCalendar.Size = new System.Drawing.Size(88, 19);
            this.checkEditCalendar.TabIndex = 8;
            this.checkEditCalendar.CheckedChanged += new System.EventHandler(this.checkEditType_CheckedChanged);
            // 
            // checkEditTasks
            // 
            this.checkEditTasks.Location = new System.Drawing.Point(92, 124);
            this.checkEditTasks.Name = "checkEditTasks";
            this.checkEditTasks.Properties.Caption = "Tasks";
            this.checkEditTasks.Size = new System.Drawing.Size(88, 19);
            this.checkEditTasks.TabIndex = 9;
            this.checkEditTasks.CheckedChanged += new System.EventHandler(this.checkEditType_CheckedChanged);
            // 
            // checkEditAttachments
            // 
            this.checkEditAttachments.Location = new System.Drawing.Point(92, 144);
            this.checkEditAttachments.Name = "checkEditAttachments";
            this.checkEditAttachments.Properties.Caption = "Attachments";
            this.checkEditAttachments.Size = new System.Drawing.Size(88, 19);
            this.checkEditAttachments.TabIndex = 10;
            this.checkEditAttachments.CheckedChanged += new System.EventHandler(this.checkEditType_CheckedChanged);
            // 
            // checkEditHasAttachments
            // 
            this.checkEditHasAttachments.Location = new System.Drawing.Point(4, 168);
            this.checkEditHasAttachments.Name = "checkEditHasAttachments";
            this.checkEditHasAttachments.Properties.Caption = "Has attachments";
            this.checkEditHasAttachments.Size = new System.Drawing.Size(120, 19);
            this.checkEditHasAttachments.TabIndex = 11;
            this.checkEditHasAttachments.CheckedChanged += new System.EventHandler(this.checkEditHasAttachments_CheckedChanged);
            // 
            // labelControlAttachmentName
            // 
            this.labelControlAttachmentName.Location = new System.Drawing.Point(6, 193);
            this.labelControlAttachmentName.Name = "labelControlAttachmentName";
            this.labelControlAttachmentName.TabIndex = 0;
            this.labelControlAttachmentName.Text = "Named:";
            // 
            // textEditAttachmentName
            // 
            this.textEditAttachmentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditAttachmentName.Location = new System.Drawing.Point(62, 190);
            this.textEditAttachmentName.Name = "textEditAttachmentName";
            this.textEditAttachmentName.Size = new System.Drawing.Size(118, 20);
            this.textEditAttachmentName.TabIndex = 12;
            this.textEditAttachmentName.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            this.textEditAttachmentName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_KeyDown);
            // 
            // SearchByMore
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlFrom);
            this.Controls.Add(this.textEditFrom);
            this.Controls.Add(this.labelControlTo);
            this.Controls.Add(this.textEditTo);
            this.Controls.Add(this.labelControlCC);
            this.Controls.Add(this.textEditCC);
            this.Controls.Add(this.labelControlExclude);
            this.Controls.Add(this.textEditExclude);
            this.Controls.Add(this.checkEditAllTypes);
            this.Controls.Add(this.checkEditEmail);
            this.Controls.Add(this.checkEditContacts);
            this.Controls.Add(this.checkEditCalendar);
            this.Controls.Add(this.checkEditTasks);
            this.Controls.Add(this.checkEditAttachments);
            this.Controls.Add(this.checkEditHasAttachments);
            this.Controls.Add(this.labelControlAttachmentName);
            this.Controls.Add(this.textEditAttachmentName);
            this.Size = new System.Drawing.Size(187, 216);
            this.Name = "SearchByMore";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlFrom;
        private DevExpress.XtraEditors.TextEdit textEditFrom;
        private DevExpress.XtraEditors.LabelControl labelControlTo;
        private DevExpress.XtraEditors.TextEdit textEditTo;
        private DevExpress.XtraEditors.LabelControl labelControlCC;
        private DevExpress.XtraEditors.TextEdit textEditCC;
        private DevExpress.XtraEditors.LabelControl labelControlExclude;
        private DevExpress.XtraEditors.TextEdit textEditExclude;
        private DevExpress.XtraEditors.CheckEdit checkEditAllTypes;
        private DevExpress.XtraEditors.CheckEdit checkEditEmail;
        private DevExpress.XtraEditors.CheckEdit checkEditContacts;
        private DevExpress.XtraEditors.CheckEdit checkEditCalendar;
        private DevExpress.XtraEditors.CheckEdit checkEditTasks;
        private DevExpress.XtraEditors.CheckEdit checkEditAttachments;
        private DevExpress.XtraEditors.CheckEdit checkEditHasAttachments;
        private DevExpress.XtraEditors.LabelControl labelControlAttachmentName;
        private DevExpress.XtraEditors.TextEdit textEditAttachmentName;
    }
}
