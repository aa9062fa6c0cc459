/*
 * Dialog that wraps a CreateSubscription control filling its whole client area. It hands that
 * control the subscription model given to the constructor and opens centred over its parent
 * window.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Model.Search;

namespace Dorsaren.Forms.Search
{
	public class CreateSubscriptionForm : DevExpress.XtraEditors.XtraForm
	{
        private System.ComponentModel.IContainer components;
        private Dorsaren.Forms.Search.CreateSubscription createSubscription1;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateSubscriptionForm));
            this.createSubscription1 = new Dorsaren.Forms.Search.CreateSubscription();
            this.SuspendLayout();
            // createSubscription1
            this.createSubscription1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.createSubscription1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createSubscription1.Location = new System.Drawing.Point(0, 0);
            this.createSubscription1.Name = "createSubscription1";
            this.createSubscription1.Size = new System.Drawing.Size(501, 298);
            this.createSubscription1.TabIndex = 0;
            // CreateSubscriptionForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(501, 298);
            this.Controls.Add(this.createSubscription1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CreateSubscriptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New TeamFeed Alert";
            this.Load += new System.EventHandler(this.CreateSubscriptionForm1_Load);
            this.ResumeLayout(false);

        }

        public CreateSubscriptionForm(CreateSubscriptionModel model) {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the control that receives the
            // model.
            createSubscription1.Model = model;

        }

        private void CreateSubscriptionForm1_Load(object sender, EventArgs e) {

        }
	}
}
