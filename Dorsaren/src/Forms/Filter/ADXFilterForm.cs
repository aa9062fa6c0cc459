/*
 * Hosts a Filter control inside an Outlook explorer form. The constructor runs designer setup and
 * replaces whatever controls that created with a single Filter that fills the form. It then wires
 * a new FilterModel and FilterHandler into it, plus the add-in's tag-cloud filter model. Each time
 * the form is about to show, the filter's criteria are refreshed for the current folder.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using log4net;
using Dorsaren;
using Dorsaren.Domain.Filter;
using Dorsaren.Model.Filter;

namespace Dorsaren.Forms.Filter
{
	/// <summary>
	/// ADXFilterForm shows UI to allow a user to create queries on tag categories
	/// </summary>
	public class ADXFilterForm : ADXOlForm
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private IContainer components;

		private Filter filter;

		public ADXFilterForm()
		{
		    InitializeComponent();
		    Controls.Clear();

		    filter = new Filter {Dock = DockStyle.Fill};
		    Controls.Add(filter);

		    // This must run after the filter is created, because it sets the filter's Model and
		    // FilterByTagCloudModel.
		    InitializeModel();
		}

	    private void InitializeModel()
	    {
			FilterModel model = new FilterModel();
			// The tag-cloud model is taken from the running add-in instance instead of being
			// created for each form.
			AddinModule mainAddin = ADXAddinModule.CurrentInstance as AddinModule;

	        FilterHandler filterHandler = new FilterHandler();

			model.FilterHandler = filterHandler;
			filter.Model = model;

			filter.FilterByTagCloudModel = mainAddin.FilterByTagCloudModel;
	    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADXFilterForm));
			this.SuspendLayout();
			// 
			// ADXFilterForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(214, 178);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ADXFilterForm";
			this.Text = "Tag Filter";
            this.ADXBeforeFormShow += new ADXOlForm.BeforeFormShow_EventHandler(ADXFilterForm_ADXBeforeFormShow);
			this.ResumeLayout(false);

		}
		#endregion

		private void ADXFilterForm_ADXBeforeFormShow()
		{
		    log.Info("ADXFilterForm_ADXBeforeFormShow entered");
            if (filter != null)
            {
                // Errors are logged and swallowed, so a failed refresh does not stop the form from
                // being shown.
                try
                {
                    filter.RefreshCriteriaModelWithCurrentFolder();
                }
                catch (System.Exception ex)
                {
                    log.Error("Error showing filter: ", ex);
                }
            }
		}

		public void SetFocusTagTextBox()
		{
			filter.FocusTagTextBox();
		}
	}
}
