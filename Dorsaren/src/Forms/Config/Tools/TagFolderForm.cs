// The TagFolderForm displays the Folders/Settings form.
using DevExpress.XtraEditors;
using Dorsaren.Domain;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Config.Tools
{
    // This class displays the Folders/Settings form.
    public partial class TagFolderForm : XtraForm
    {
        // Constructor
        public TagFolderForm()
        {
            InitializeComponent();
            // Colors are applied after InitializeComponent so they override the appearance set by
            // the designer.
            ColorScheme.ApplyColorToGradientHeaderPanel(panelControlTitle);
            ColorScheme.ApplyColorToGradientPanel(panelToolsHeader, false);
        }

        // Populate the tag folder treeview when the page is first shown.
        private void TagFolderForm_Shown(object sender, System.EventArgs e)
        {
            // Populate runs before the current folder is preselected, because selection needs the
            // tree nodes to exist already.
            tagFolder1.Populate();
            tagFolder1.PreSelectCurrentFolder();
        }

        // Run the tag folder operation.
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            tagFolder1.Run();
        }

        // Close the form.
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void simpleButtonHelp_Click(object sender, System.EventArgs e)
        {
            // The help topic key is passed as-is and must match a topic known to the help system.
            HelpSystem.HelpTopicView("Dorsaren_Bulk_Tagging");
        }
    }
}
