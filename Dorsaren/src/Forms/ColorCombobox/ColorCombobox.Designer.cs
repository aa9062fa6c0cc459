using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorsaren.Domain;

namespace Dorsaren.Forms.ColorCombobox
{
	partial class ColorCombobox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
			this.SuspendLayout();
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.AllowFocus = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dropDownButton1.Image = global::Dorsaren.Properties.Resources.category_red;
			this.dropDownButton1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dropDownButton1.Location = new System.Drawing.Point(0, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(112, 23);
			this.dropDownButton1.TabIndex = 0;
			this.dropDownButton1.Text = "Red";
			this.dropDownButton1.Click += new System.EventHandler(this.dropDownButton1_Click);
			this.dropDownButton1.ArrowButtonClick += new System.EventHandler(this.dropDownButton1_ArrowButtonClick);
			// 
			// ColorCombobox
			// 
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.dropDownButton1);
			this.Name = "ColorCombobox";
			this.Size = new System.Drawing.Size(112, 23);
			this.ResumeLayout(false);

		}

		#endregion

		#region Controls

		private DevExpress.XtraEditors.DropDownButton dropDownButton1;
		#endregion
	}
}
