using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorsaren.Domain;

namespace Dorsaren.Forms
{
    /// <summary>
    /// Keeps the suggestions popup of a tag text box. Taking a suggestion hides the popup; a new
    /// one is made only once it is disposed; the mouse handlers given to this handler are
    /// attached to each new popup.
    /// </summary>
    public class TagTextBoxSelectorPopupHandler
    {
        private readonly TagTextBoxSelector carrierControl;
        private TagTextBoxSelectorPopupForm popup;

        public event EventHandler SuggestionsMouseEnter;
        public event EventHandler SuggestionsMouseLeave;

        public TagTextBoxSelectorPopupHandler(TagTextBoxSelector carrierControl)
        {
            this.carrierControl = carrierControl;
        }

        public bool Visible
        {
            get { return popup != null && !popup.IsDisposed && popup.Visible; }
        }

        /// <summary>
        /// True while the suggestions list itself has the focus.
        /// </summary>
        public bool SuggestionsFocused
        {
            get { return Visible && popup.suggestionsBox.Focused; }
        }

        public void Hide()
        {
            if (Visible)
            {
                popup.Hide();
            }
        }

        /// <summary>
        /// Moves in, or takes from, the visible list; false when the key is not the list's.
        /// </summary>
        public bool SuggestionsNavigate(Keys keys)
        {
            return Visible && popup.SuggestionsNavigate(keys);
        }

        /// <summary>
        /// Shows the suggestions under the given character of the text box.
        /// </summary>
        public void Show(int charIndex, List<TagSuggestion> suggestions)
        {
            if (popup == null || popup.IsDisposed)
            {
                popup = new TagTextBoxSelectorPopupForm(carrierControl);
                popup.SuggestionsMouseEnter += popup_SuggestionsMouseEnter;
                popup.SuggestionsMouseLeave += popup_SuggestionsMouseLeave;
                popup.Init();
            }
            popup.suggestionsBox.Items.Clear();
            foreach (TagSuggestion suggestion in suggestions)
            {
                popup.suggestionsBox.Items.Add(suggestion);
            }
            popup.Show(charIndex);
        }

        private void popup_SuggestionsMouseEnter(object sender, EventArgs e)
        {
            if (SuggestionsMouseEnter != null)
            {
                SuggestionsMouseEnter(sender, e);
            }
        }

        private void popup_SuggestionsMouseLeave(object sender, EventArgs e)
        {
            if (SuggestionsMouseLeave != null)
            {
                SuggestionsMouseLeave(sender, e);
            }
        }
    }
}
