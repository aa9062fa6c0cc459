using System;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms.Info
{
    /// <summary>
    /// Body of the docked info pane: the contact and its conversations above the splitter, the
    /// invite/tag cloud/status section below it. Each section sits exactly four parents below this
    /// control (section, panel, split panel, splitter, Info), which the sections rely on to reach
    /// it; the bottom section is the splitter's fixed panel, so SplitterPosition is its height.
    /// </summary>
    public partial class Info : XtraUserControl
    {
        public Info()
        {
            InitializeComponent();
            SetFormScrollHeight();
            contactInfo.KeywordsUpdated += contactInfo_KeywordsUpdated;
        }

        /// <summary>
        /// The contact section's search box searches that person's conversations for its keywords.
        /// </summary>
        private void contactInfo_KeywordsUpdated(object sender, EventArgs e)
        {
            conversationInfo.Keywords = contactInfo.Keywords;
        }

        /// <summary>
        /// Keeps the contact section and a minimal conversation list reachable by scrolling when
        /// the upper half is shorter than that; called after the contact section changes height.
        /// </summary>
        public void SetFormScrollHeight()
        {
            scrollableContactAndConversations.AutoScrollMinSize =
                new Size(0, contactInfo.Height + ConversationInfo.conversationListMinHeight);
        }
    }
}
