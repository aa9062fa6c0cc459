/*
 * Builds the control's layout: a one-cell table fills the control and holds a white, flat,
 * simple-bordered panel, which holds an inner table with one stretching column and two 20-pixel
 * columns; a borderless single-line rich text box sits in the stretching column, and the two fixed
 * columns are left empty.
 */
namespace Dorsaren.Forms.Controls
{
    partial class SearchMiniKeywordBar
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
            // Child components are released only when disposing; the base call runs in both cases.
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
            this.panelBorder = new DevExpress.XtraEditors.PanelControl();
            this.tableLayout_OuterBorder = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayout_Components = new System.Windows.Forms.TableLayoutPanel();
            this.textEdit = new System.Windows.Forms.RichTextBox();
            this.tableLayout_OuterBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBorder)).BeginInit();
            this.panelBorder.SuspendLayout();
            this.tableLayout_Components.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout_OuterBorder
            // 
            this.tableLayout_OuterBorder.ColumnCount = 1;
            this.tableLayout_OuterBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayout_OuterBorder.Controls.Add(this.panelBorder, 0, 0);
            this.tableLayout_OuterBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_OuterBorder.Location = new System.Drawing.Point(0, 0);
            this.tableLayout_OuterBorder.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayout_OuterBorder.Name = "tableLayout_OuterBorder";
            this.tableLayout_OuterBorder.RowCount = 1;
            this.tableLayout_OuterBorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayout_OuterBorder.Size = new System.Drawing.Size(301, 21);
            this.tableLayout_OuterBorder.TabIndex = 12;
            // 
            // panelBorder
            // 
            this.panelBorder.Appearance.BackColor = System.Drawing.Color.White;
            this.panelBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelBorder.Appearance.Options.UseBackColor = true;
            this.panelBorder.Appearance.Options.UseBorderColor = true;
            this.panelBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelBorder.Controls.Add(this.tableLayout_Components);
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBorder.Location = new System.Drawing.Point(0, 1);
            this.panelBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBorder.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Size = new System.Drawing.Size(301, 19);
            this.panelBorder.TabIndex = 4;
            // 
            // tableLayout_Components
            // 
            this.tableLayout_Components.ColumnCount = 1;
            this.tableLayout_Components.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Components.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayout_Components.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayout_Components.Controls.Add(this.textEdit, 0, 0);
            this.tableLayout_Components.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_Components.Location = new System.Drawing.Point(2, 2);
            this.tableLayout_Components.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout_Components.Name = "tableLayout_Components";
            this.tableLayout_Components.RowCount = 1;
            this.tableLayout_Components.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Components.Size = new System.Drawing.Size(297, 15);
            this.tableLayout_Components.TabIndex = 10;
            // 
            // textEdit
            // 
            this.textEdit.BackColor = System.Drawing.Color.White;
            this.textEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEdit.Location = new System.Drawing.Point(2, 1);
            this.textEdit.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.textEdit.Multiline = false;
            this.textEdit.Name = "textEdit";
            this.textEdit.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.textEdit.Size = new System.Drawing.Size(295, 14);
            this.textEdit.TabIndex = 10;
            this.textEdit.Text = "";
            this.textEdit.WordWrap = false;
            // 
            // SearchMiniKeywordBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayout_OuterBorder);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, 21);
            this.Name = "SearchMiniKeywordBar";
            this.Size = new System.Drawing.Size(301, 21);
            this.tableLayout_OuterBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBorder)).EndInit();
            this.panelBorder.ResumeLayout(false);
            this.tableLayout_Components.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout_OuterBorder;
        private DevExpress.XtraEditors.PanelControl panelBorder;
        private System.Windows.Forms.TableLayoutPanel tableLayout_Components;
        private System.Windows.Forms.RichTextBox textEdit;
    }
}
