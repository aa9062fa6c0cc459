/*
 * Provides a single-line rich text box for typing a divider-separated list of tags: it recognizes
 * the tags known to the loaded tag bundles, styles them by kind, and offers completions in a
 * popup. After a text change, parseAllTags finds the tag spans with a regex, classifies them
 * against _tagBundles and restyles the text. Assigning its result to IdentifiedTags rebuilds
 * RecognizedTags and UnrecognizedText and raises TagsChanged with an added/removed diff. Key,
 * mouse and focus handlers treat each recognized tag as one unit for caret movement, selection and
 * deletion, and KeyUp passes the fragment around the caret to ManageSuggestion. A watermark string
 * stands in for empty text, and LoadSuggestions must supply the bundles before any tag is
 * recognized or suggested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dorsaren.Domain;

namespace Dorsaren.Forms
{
    /// <summary>
    /// Shown in the designer toolbox. The constructor and InitializeComponent both force the
    /// control to a single line with no word wrap and no scroll bars.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class TagTextBoxSelector : RichTextBox
    {
        /// <summary>
        /// Drives the suggestion popup. It is created in the constructor with this control as
        /// owner, and every Visible, Show, Hide and SuggestionsNavigate call below goes through it.
        /// </summary>
        private TagTextBoxSelectorPopupHandler popupHandler;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Count at which ManageSuggestion stops adding entries to the popup list. With the default
        /// of 4, a hierarchical completion that matches ten children shows the first four.
        /// </summary>
        private byte maxShownSuggestions = 4;
        /// <summary>
        /// Characters that separate levels of a tag path, as in "Projects/Alpha". The first
        /// character is the one written between levels when GetTagDisplayString builds a display
        /// path.
        /// </summary>
        private string heirarchyDividers = "/\\";

        public string HierarchyDividers
        {
            get { return heirarchyDividers; }
            set { heirarchyDividers = value; }
        }

        private AddinModule _addin;

        /// <summary>
        /// Characters that separate one tag from the next. The constructor fills them from
        /// Tagger.TagSeparators, and the first one is the divider written whenever the control
        /// inserts or appends tags.
        /// </summary>
        private char[] dividerChars;
        /// <summary>
        /// Tag tree and lookup source, set only by LoadSuggestions. While it is null, parseAllTags
        /// recognizes nothing and no suggestions are found.
        /// </summary>
        private ConsolidatedTagBundles _tagBundles;
        /// <summary>
        /// Entries handed to popupHandler.Show. ManageSuggestion clears and refills this same list
        /// on each suggestion run.
        /// </summary>
        private List<TagSuggestion> _currentSuggestions = new List<TagSuggestion>();
        public char[] DividerChars
        {
            get { return dividerChars; }
            set { dividerChars = value; }
        }

       

        public byte MaxShownSuggestions
        {
            get { return maxShownSuggestions; }
            set
            {
                maxShownSuggestions = value;
            }
        }


        /// <summary>
        /// RecognizedTags returns this same list object, and the IdentifiedTags setter clears and
        /// refills it in place, so a caller holding the reference sees later changes.
        /// </summary>
        private List<Tag> _recognizedTags = new List<Tag>(); 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<Tag> RecognizedTags
        {
            get { return _recognizedTags; }
            private set { _recognizedTags = value; }
        }

        /// <summary>
        /// Spans of recognized tags from the last parse, with StartPos and EndPos as character
        /// indexes into Text. Caret, deletion, hover and click logic all read these positions, so
        /// they are valid only until the text changes again.
        /// </summary>
        private List<IdentifiedTag> _identifiedTags;
        private List<IdentifiedTag> IdentifiedTags
        {
            get
            {
                
                return _identifiedTags;
            }
            // Publishes a new parse result. The setter rebuilds RecognizedTags, recomputes
            // UnrecognizedText, then reports the difference through OnTagsChanged.
            set
            {
                _identifiedTags = value;

                // The copy must be taken before the Clear below, because RecognizedTags is the
                // very list being cleared. Without the copy the diff would compare the new tags
                // with themselves and never report a change.
                List<Tag> previousRecognizedTags = new List<Tag>(RecognizedTags);

                RecognizedTags.Clear();
                // Walks the spans from last to first, so RecognizedTags holds them in the reverse
                // of the comparer-sorted span order.
                for (int i = _identifiedTags.Count - 1; i >= 0; i--)
                {
                    RecognizedTags.Add(_identifiedTags[i].Tag);
                }

                // getUnrecognizedText reads the current Text together with these spans, so this
                // setter must only be assigned after the text it describes is in place.
                string newUnrecognizedText = getUnrecognizedText(value);
                bool unrecognizedTextChanged = false;
                if (UnrecognizedText != newUnrecognizedText)
                {
                    UnrecognizedText = newUnrecognizedText;
                    unrecognizedTextChanged = true;
                }
                OnTagsChanged(previousRecognizedTags, RecognizedTags, unrecognizedTextChanged);
            }
        }

        /// <summary>
        /// What is left of Text once the recognized tag spans are cut out, trimmed of spaces and
        /// dividers. It becomes empty when only dividers and spaces remain, or when the text is the
        /// watermark.
        /// </summary>
        private string _unrecognizedText;
        public string UnrecognizedText
        {
            get { return _unrecognizedText; }
            private set { _unrecognizedText = value; }
        }

        /// <summary>
        /// Set by every KeyDown and whenever TagsChanged actually fires; LoadText resets it to
        /// false.
        /// </summary>
        public bool Edited { get; set; }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            // Assigning Text reparses the tags and leaves the caret at the end with nothing
            // selected.
            set
            {
                base.Text = value;
                // An empty assignment shows the watermark instead. SetWatermark assigns Text
                // again, so this setter runs once more with the watermark string, and that parse
                // finds no tags because TextIsWatermark holds.
                if (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(WatermarkText))
                    SetWatermark();

                IdentifiedTags = parseAllTags();

                // Done after the parse because parseAllTags restores whatever selection it found.
                // Moving the caret here makes the end of the text the final caret position.
                SelectionStart = Text.Length;
                SelectionLength = 0;
            }
        }

        /// <summary>
        /// Yields the typed text, or an empty string while the watermark is displayed.
        /// </summary>
        public string TagsString
        {
            get
            {
                if(!TextIsWatermark())
                    return Text;
                return string.Empty;
            }
        }

        public bool ShowingSuggestionsPopup
        {
            get { return popupHandler.Visible; }
        }

        private string _watermarkText = "";
        public string WatermarkText
        {
            get { return _watermarkText; }
            // Replacing a non-empty watermark while the old one is showing resets Text to empty,
            // which makes the Text setter show the new watermark. Setting a watermark when none
            // was set before changes nothing on screen until Text is next assigned an empty
            // string.
            set
            {
                string prevText = _watermarkText;

                _watermarkText = value;
                if(!string.IsNullOrEmpty(_watermarkText) && !string.IsNullOrEmpty(prevText) && Text.StartsWith(prevText))
                {
                    Text = "";
                }
            }
        }

        /// <summary>
        /// Keys are tag names that parseAllTags paints gray; this takes precedence over the
        /// private-tag colour. The int values are not read here, and setting the dictionary does
        /// not reparse; call ForceParse to apply it.
        /// </summary>
        private Dictionary<string, int> _tagsNotOnAllItems;
        public Dictionary<string, int> TagsNotOnAllItems
        {
            get { return _tagsNotOnAllItems; }
            set { _tagsNotOnAllItems = value;}
        }

        private Color notOnAllItemsTagsColor = Color.Gray;
        private Color privateTagColor = Color.DarkBlue;

        /// <summary>
        /// Variants of the current Font used to style recognized tags. The Font setter rebuilds
        /// them, and because the constructor assigns Font, they exist before Dispose disposes them.
        /// </summary>
        private Font italicFont;
        private Font underlineFont;
        private Font underlineItalicFont;

        /// <summary>
        /// Pixel tolerance for hover detection, used both for how far the pointer may drift and for
        /// how far it may sit from a character's left edge.
        /// </summary>
        private byte hoverAllowedShift = 5;

        /// <summary>
        /// Assigning Font also rebuilds the underline, italic and underline-italic variants, so tag
        /// styling follows the new base font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                underlineFont = new Font(base.Font, FontStyle.Underline);
                italicFont = new Font(base.Font, FontStyle.Italic);
                underlineItalicFont = new Font(base.Font, FontStyle.Italic | FontStyle.Underline);
            }
        }

        /// <summary>
        /// Point where the pointer last jumped by more than hoverAllowedShift; hover hit-testing
        /// happens only while the pointer stays near it.
        /// </summary>
        private Point lastStopLocation = new Point();

        /// <summary>
        /// Display strings and plain tag names already put into _currentSuggestions during one flat
        /// suggestion run, so the same entry is never added twice.
        /// </summary>
        private List<string> _addedPaths = new List<string>();

        public event EventHandler EnterKeyPressed;

        public event EventHandler LostFocusEx;

        public event TagsChangedEventHandler TagsChanged;

        public bool PopupFocused
        {
            get { return popupHandler.SuggestionsFocused; }
        }

        /// <summary>
        /// Carries a list of tags; the constructor stores the given list reference as is.
        /// </summary>
        public class TagsSelectedEventArgs : EventArgs
        {
            private readonly List<Tag> _tags;

            public List<Tag> Tags
            {
                get { return _tags; }
            }

            public TagsSelectedEventArgs(List<Tag> tags)
            {
                _tags = tags;
            }
        }


        /// <summary>
        /// TagMenuClicked fires on a right click over a tag and EmptySpaceMenuClicked on a right
        /// click elsewhere. TagHovered fires when the pointer comes to rest on a tag other than the
        /// last one reported.
        /// </summary>
        public event TagClickedEventHandler TagMenuClicked;
        public event TagClickedEventHandler EmptySpaceMenuClicked;
        public event TagHoveredEventHandler TagHovered;
        public event EventHandler EmptySpaceHovered;
        /// <summary>
        /// WatermarkCleared is raised from ClearWatermark. TagsExplicitlySelected is raised after
        /// InsertSuggestion has placed a chosen suggestion.
        /// </summary>
        public event EventHandler WatermarkCleared;
        public event EventHandler TagsExplicitlySelected;

        /// <summary>
        /// Raised from ProcessDialogKey for Ctrl+Enter, before default dialog-key handling runs.
        /// </summary>
        public event KeyEventHandler CtrlEnterPressed;

        /// <summary>
        /// Subscriptions are passed straight to the popup handler, so handlers attach to the
        /// popup's own mouse events.
        /// </summary>
        public event EventHandler SuggestionsMouseEnter
        {
            add { popupHandler.SuggestionsMouseEnter += value; }
            remove { popupHandler.SuggestionsMouseEnter -= value; }
        }

        public event EventHandler SuggestionsMouseLeave
        {
            add { popupHandler.SuggestionsMouseLeave += value; }
            remove { popupHandler.SuggestionsMouseLeave -= value; }
        }

        /// <summary>
        /// Forces single-line layout and sets the default font, which also creates the styled
        /// variants. It then takes the dividers from Tagger.TagSeparators and wires the key, mouse
        /// and focus handlers.
        /// </summary>
        public TagTextBoxSelector()
        {
            InitializeComponent();
            Multiline = false;
            WordWrap = false;
            Size = new Size(100, 20);

            Font = new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel);
          
            DividerChars = Tagger.TagSeparators.ToCharArray();

            // Starts with an empty span list so that GetTagEntered and ManageDelete can iterate
            // before the first parse.
            _identifiedTags = new List<IdentifiedTag>();

            popupHandler = new TagTextBoxSelectorPopupHandler(this);
            KeyUp += SmartTextBox_KeyUp;
            KeyDown += SmartTextBox_KeyDown;
            MouseDown += ctlTextBoxSelector_MouseDown;
            MouseClick += ctlTextBoxSelector_MouseClick;
            LostFocus += TagTextBoxSelector_LostFocus;
            GotFocus += TagTextBoxSelector_GotFocus;
            // The control handles its own LostFocusEx, so the popup hide and trailing-divider trim
            // run when focus leaves for anything other than the suggestion list.
            LostFocusEx += TagTextBoxSelector_LostFocusEx;
            MouseMove += TagTextBoxSelector_MouseMove;
            MouseLeave += TagTextBoxSelector_MouseLeave;
            MouseDoubleClick += TagTextBoxSelector_MouseDoubleClick;
            Edited = false;
        }

        /// <summary>
        /// The three derived fonts belong to this control. The base Font is left to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                italicFont.Dispose();
                underlineFont.Dispose();
                underlineItalicFont.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BorderStyle = BorderStyle.None;
            Margin = new Padding(0);
            Multiline = false;
            ScrollBars = RichTextBoxScrollBars.None;
            WordWrap = false;
            ResumeLayout(false);
        }

        /// <summary>
        /// Computes the diff against the current RecognizedTags and raises TagsChanged only when a
        /// tag was added or removed or the unrecognized text changed. Nothing is raised while
        /// _suppressTagsChangedEvent is non-zero. Tags are compared by Tag equality: old [a, b] and
        /// current [b, c] give added [c] and removed [a].
        /// </summary>
        public void OnTagsChanged(List<Tag> oldTags, List<Tag> newTags, bool unrecognizedTextChanged)
        {
            if (_suppressTagsChangedEvent == 0 && TagsChanged != null)
            {
                TagsChangedEventArgs eventArgs = GetTagsChangedEventArgsDiff(oldTags, RecognizedTags, TagsCompareMode.IgnoreDuplicates);
                
                if ((eventArgs != null && (eventArgs.AddedTags.Count > 0 || eventArgs.RemovedTags.Count > 0)) || unrecognizedTextChanged)
                {
                    // Edited is set only when the event actually fires, so a load done under
                    // suppression leaves it false.
                    Edited = true;
                    TagsChanged(this, eventArgs);
                }

            }
        }

        /// <summary>
        /// Reports hovering in two steps. A move of more than hoverAllowedShift from the last stop
        /// only records the new stop point. Later small moves hit-test the nearest character, and a
        /// pointer more than 5 pixels right of that character's left edge counts as empty space.
        /// For example, a pointer at x=40 with the nearest character starting at x=33 is treated as
        /// empty space.
        /// </summary>
        void TagTextBoxSelector_MouseMove(object sender, MouseEventArgs e)
        {
            if (TagHovered != null)
            {
                Point hoverLocation = e.Location;
                if (Math.Abs(hoverLocation.X - lastStopLocation.X) > hoverAllowedShift ||
                    Math.Abs(hoverLocation.Y - lastStopLocation.Y) > hoverAllowedShift)
                {
                    lastStopLocation = hoverLocation;
                    return;
                }

                int charIndex = GetCharIndexFromPosition(hoverLocation);
                Point charPosition = GetPositionFromCharIndex(charIndex);
                if (Math.Abs(hoverLocation.X - charPosition.X) > hoverAllowedShift)
                {
                    lastHoveredTag = null;
                    OnEmptySpaceHovered();
                    return;
                }

                IdentifiedTag tag = GetTagEntered(charIndex);
                // The comparison with lastHoveredTag keeps TagHovered from firing repeatedly while
                // the pointer rests on the same tag.
                if (tag != null && !tag.Equals(lastHoveredTag))
                {
                    lastHoveredTag = tag;
                    TagHovered(this, new TagInteractedEventArgs(tag.Tag, hoverLocation.X, hoverLocation.Y));
                }
            }
        }

        /// <summary>
        /// Raised with null event args.
        /// </summary>
        private void OnEmptySpaceHovered()
        {
            if (EmptySpaceHovered != null)
                EmptySpaceHovered(this, null);
        }

        /// <summary>
        /// Cleared on mouse leave and on empty-space hover, so returning to the same tag raises
        /// TagHovered again.
        /// </summary>
        IdentifiedTag lastHoveredTag;

        void TagTextBoxSelector_MouseLeave(object sender, EventArgs e)
        {
            lastHoveredTag = null;
        }

        /// <summary>
        /// Hides the popup and strips trailing whitespace and dividers before reassigning Text,
        /// which also reparses the tags. With a comma divider, "x, y, " becomes "x, y". An
        /// all-blank result shows the watermark through the Text setter.
        /// </summary>
        void TagTextBoxSelector_LostFocusEx(object sender, EventArgs e)
        {
            if (popupHandler.Visible)
                popupHandler.Hide();

            string currentText = this.Text.TrimEnd();
            currentText = currentText.TrimEnd(DividerChars);
            currentText = currentText.TrimEnd();
            Text = currentText;
        }

        /// <summary>
        /// If the watermark is showing, it is cleared and nothing else happens; blank text is left
        /// alone. Otherwise a trailing divider and space are ensured and the caret goes to the end,
        /// so the next typed word starts a new tag.
        /// </summary>
        void TagTextBoxSelector_GotFocus(object sender, EventArgs e)
        {
            log.Info("TagTextBoxSelector. TagTextBoxSelector_GotFocus entered");
            string trimmedText = Text.TrimEnd();
            if (trimmedText == WatermarkText)
            {
                ClearWatermark();
                return;
            }

            if (trimmedText == "")
                return;

            PutTrailingDividerConditional();
            SelectionLength = 0;
            SelectionStart = Text.Length;

            // Consumed by the first HandleTagClick after focus arrives, which decides whether that
            // click should keep the caret at the end.
            _justGotFocus = true;
        }

        void TagTextBoxSelector_LostFocus(object sender, EventArgs e)
        {
            log.Info("TagTextBoxSelector lost focus");
            // Focus moving into the suggestion list does not count as leaving, so clicking a
            // suggestion does not trigger the hide-and-trim in LostFocusEx.
            if (!popupHandler.SuggestionsFocused)
            {
                LostFocusEx?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Treating Return as an input key delivers it to KeyDown, where it can accept a suggestion
        /// or raise EnterKeyPressed, instead of letting the form process it as a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with Keys.KeyCode drops modifiers, so Shift+Escape also closes the popup;
            // the Tab branch likewise handles Shift+Tab but passes the full key data to
            // SuggestionsNavigate.
            if (popupHandler.Visible && (keyData & Keys.KeyCode) == Keys.Escape)
            {
                popupHandler.Hide();
                return true;
            }
            
            if (keyData == (Keys.Return | Keys.Control))
            {
                CtrlEnterPressed?.Invoke(this, new KeyEventArgs(keyData));
                return base.ProcessDialogKey(keyData);
            }

            if (popupHandler.Visible && (keyData & Keys.KeyCode) == Keys.Tab)
            {
                popupHandler.SuggestionsNavigate(keyData);
                return true;
            }
           
            // F1 opens the "Tagging" help topic and consumes the key.
            if (keyData == Keys.F1)
            {
                HelpSystem.HelpTopicView("Tagging");
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        bool _justGotFocus;

        /// <summary>
        /// Marks the box edited and clears the watermark before the keystroke lands. It lets the
        /// popup take navigation keys, keeps Up, Down and Return from reaching the text, then
        /// applies tag-aware arrow movement and deletion.
        /// </summary>
        void SmartTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Edited = true;
            ClearWatermarkIfNeeded();
            if (popupHandler.Visible)
            {
                // These keys move the caret or delete text, so the popup is closed before it could
                // interpret them as navigation.
                if (e.KeyData == Keys.Home || e.KeyData == Keys.Escape || e.KeyData == Keys.Right ||
                    e.KeyData == Keys.Left || e.KeyData == Keys.Back)
                {
                    popupHandler.Hide();
                }
            }
            bool tagSelected = false;
            // Navigation runs after the hide step, so Home, Escape, Left, Right and Back never
            // reach SuggestionsNavigate. A Return that the popup accepts counts as a selection and
            // suppresses EnterKeyPressed.
            if (popupHandler.Visible && popupHandler.SuggestionsNavigate(e.KeyData))
            {
                if (e.KeyData == Keys.Return)
                    tagSelected = true;
                e.Handled = true;
            }
            if (e.KeyData == Keys.Return && !tagSelected && EnterKeyPressed != null)
            {
                EnterKeyPressed(this, new EventArgs());
            }
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            {

                e.Handled = true;
            }

            // Both helpers work on the spans from the last parse, which KeyUp refreshes after the
            // keystroke.
            ManageLeftRigthNavigaion(sender, e);
            ManageDelete(sender, e);
        }

        /// <summary>
        /// Runs after the text has changed. Arrow and Return keys are skipped because KeyDown and
        /// the popup handled them. Caret keys close the popup, Delete and Backspace only reparse,
        /// and any other key looks up suggestions for the fragment around the caret before
        /// reparsing.
        /// </summary>
        void SmartTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyCode == Keys.Return)
            {
                return;
            }
            if (e.KeyData == Keys.Home || e.KeyData == Keys.Escape || e.KeyData == Keys.Left || e.KeyData == Keys.Right)
            {
                popupHandler.Hide();
                return;
            }

            if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
            {
                IdentifiedTags = parseAllTags();
                return;
            }
            if (Text.Length > 0)
            {
                int sp, ep;
                FindTagBoundaries(out sp, out ep);
                // The fragment lies between the dividers around the caret. With a comma divider,
                // "alpha, be" with the caret at the end gives " be", which is trimmed to "be".
                string row = Text.Substring(sp, ep - sp);
                row = row.Trim();

                if (!String.IsNullOrEmpty(row))
                {
                    ManageSuggestion(row, sp);
                }
                else if (popupHandler.Visible)
                {
                    popupHandler.Hide();
                }
                IdentifiedTags = parseAllTags();
            }
            else
            {
                if (popupHandler.Visible)
                {
                    popupHandler.Hide();
                }
            }
        }

        /// <summary>
        /// Collects, from every given node, the children whose TagName equals childTagName under a
        /// current-culture, case-insensitive comparison. It returns null rather than an empty list,
        /// which GetChildNodesByPath treats as a failed path step.
        /// </summary>
        private List<TagBundleTreeItem> GetChildNodes(List<TagBundleTreeItem> inspectedItems, string childTagName)
        {
            List<TagBundleTreeItem> childItems = new List<TagBundleTreeItem>();
            foreach (TagBundleTreeItem item in inspectedItems)
            {
                foreach (TagBundleTreeItem child in item.Children)
                {
                    if (child.TagName.Equals(childTagName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        childItems.Add(child);
                    }
                }
            }
            if (childItems.Count > 0)
                return childItems;
            return null;
        }

        /// <summary>
        /// Builds completions for a path that contains a hierarchy divider, which ManageSuggestion
        /// checks before calling. For "Projects/Al", the last divider gives position 9, so
        /// parentPath is "Projects/" and lastTagName is "Al". The children of the "Projects" nodes
        /// whose names match "Al" become suggestions such as "Projects/Alpha", listing Alpha then
        /// Projects as tags.
        /// </summary>
        public List<TagSuggestion> GetSuggestions(string path)
        {
            string path1 = path.TrimEnd();
            int lastDividerPos = FindAnySymbol(path1, HierarchyDividers.ToCharArray(), path1.Length, true);
            // True when the trimmed path ends in a divider, as in "Projects/". In that case every
            // child is offered without filtering.
            bool notLastChar = lastDividerPos == path1.Length;
            string parentPath = path;
            string lastTagName = "";
            if (!notLastChar)
            {
                parentPath = path.Substring(0, lastDividerPos);
                lastTagName = path.Substring(lastDividerPos, path.Length - lastDividerPos);
            }

            List<TagBundleTreeItem> childNodes = GetChildNodesByPath(parentPath);
            if (childNodes == null) return null;
            List<TagBundleTreeItem> grandKids = new List<TagBundleTreeItem>();
            foreach (TagBundleTreeItem child in childNodes)
            {
                grandKids.AddRange(child.Children);
            }
            List<TagBundleTreeItem> searchList = grandKids;

            if (!notLastChar)
            {
                // The comparer reads a static FindString, so it must be set immediately before the
                // FindAll that uses it.
                TagBundleTreeItemComparer.FindString = lastTagName;
                searchList = grandKids.FindAll(TagBundleTreeItemComparer.TagNameStartsWithFindString);
            }

            if (searchList == null) return null;

            string parentTagName = null;
            // The text before the first divider is where the display string and tag hierarchy
            // stop, so suggestions never climb above the typed top level.
            int parentPos = FindAnySymbol(path, HierarchyDividers.ToCharArray(), 0, false);
            if (parentPos != -1)
                parentTagName = path.Substring(0, parentPos);



            List<TagSuggestion> constructedSuggestions = new List<TagSuggestion>();

            foreach (TagBundleTreeItem item in searchList)
            {
                List<Tag> tagHierarchy = GetAllParentTags(item, parentTagName);
                string displayString = GetTagDisplayString(item, parentTagName);

                constructedSuggestions.Add(new TagSuggestion(displayString, tagHierarchy));
            }
            return constructedSuggestions;
        }

        /// <summary>
        /// Builds the full path up to the tree's top. The top node itself has no parent and so
        /// contributes no name.
        /// </summary>
        string GetTagDisplayString(TagBundleTreeItem treeItem)
        {
            return GetTagDisplayString(treeItem, null);
        }

        /// <summary>
        /// Names arrive leaf first, so they are joined from the end with the first hierarchy
        /// divider. For ["Alpha", "Projects"] the result is "Projects/Alpha".
        /// </summary>
        string GetTagDisplayString(TagBundleTreeItem startNode, string stopParent)
        {
            string displayString = "";
            List<string> parentTagNames = GetAllParentsTagsNames(startNode, stopParent);
            for (int i = parentTagNames.Count - 1; i > 0; i--)
            {
                string tagName = parentTagNames[i];
                displayString += tagName + HierarchyDividers[0];
            }
            displayString += parentTagNames[0];
            return displayString;
        }


        /// <summary>
        /// Resolves a typed path to tree nodes. It splits the path into names, takes the bundle
        /// items for the first name, then narrows through GetChildNodes once per remaining name.
        /// For "A/B/C", the items for A are narrowed to children named B, then to their children
        /// named C, which are returned. Any missing step, an empty path or absent bundles give
        /// null.
        /// </summary>
        private List<TagBundleTreeItem> GetChildNodesByPath(string path)
        {
            List<string> treePath = SplitString(path, HierarchyDividers.ToCharArray());
            if (treePath.Count <= 0) return null;
            if (_tagBundles == null) return null;

            IList<TagBundleTreeItem> rootItems = _tagBundles.GetBundleTreeItemsForTag(treePath[0]);
            if (rootItems == null) return null;

            List<TagBundleTreeItem> infoList = new List<TagBundleTreeItem>();

            foreach (TagBundleTreeItem item in rootItems)
                infoList.Add(item);

            if (treePath.Count > 1)
            {
                int posInPath = 1;
                bool fail = false;
                bool success = false;
                while (!fail && !success)
                {
                    infoList = GetChildNodes(infoList, treePath[posInPath]);

                    posInPath++;

                    // posInPath has already advanced, so success is declared once every name in
                    // the path has been consumed.
                    if (infoList == null && posInPath <= treePath.Count)
                        fail = true;
                    else if (infoList != null && posInPath == treePath.Count)
                        success = true;
                }

                if (fail) return null;

                if (success)
                    return infoList;
            }
            else
                return infoList;
            return null;
        }

        /// <summary>
        /// Chooses between two modes. Input containing a hierarchy divider gets path completions
        /// from GetSuggestions, capped at MaxShownSuggestions. Any other input gets a flat search:
        /// each matching tag adds its plain name, its full path when it sits at least two levels
        /// deep, and the paths of all leaves beneath it. The popup opens at gStart, the fragment's
        /// start index, or closes when nothing matches.
        /// </summary>
        void ManageSuggestion(string inputString, int gStart)
        {
            if (FindAnySymbol(inputString, HierarchyDividers.ToCharArray(), 0, false) != -1)
            {
                List<TagSuggestion> constructedSuggestions = GetSuggestions(inputString);
                if (constructedSuggestions == null || constructedSuggestions.Count == 0)
                {
                    if (popupHandler.Visible)
                        popupHandler.Hide();
                    return;
                }

                _currentSuggestions.Clear();
                int suggestionCount = 0;
                foreach (TagSuggestion suggestion in constructedSuggestions)
                {
                    _currentSuggestions.Add(suggestion);
                    suggestionCount++;
                    if (suggestionCount >= MaxShownSuggestions)
                        break;

                }
                popupHandler.Show(gStart, _currentSuggestions);
            }
            else
            {
                C5.TreeSet<Tag> tags = _tagBundles == null ? null : _tagBundles.GetSuggestions(inputString);
                if (tags != null && tags.Count > 0)
                {
                    int x = 0;
                    _currentSuggestions.Clear();
                    _addedPaths.Clear();
                    foreach (Tag tag in tags)
                    {
                        IList<TagBundleTreeItem> bundles = _tagBundles.GetBundleTreeItemsForTag(tag.Name);
                        if (bundles == null)
                        {
                            log.Error(string.Format("Missing bundles for tag:{0}", tag.Name));
                            // A tag with no bundle items is logged and ends the whole loop, not
                            // just that tag.
                            break;
                        }
                        if (x >= MaxShownSuggestions)
                            break;

                        // The plain name is offered once even if several matched tags share it.
                        if (bundles.Count > 0  && !_addedPaths.Contains(tag.Name))
                        {
                            TagSuggestion tagSuggestion = new TagSuggestion(tag.Name, new Tag(tag.Name));
                            _currentSuggestions.Add(tagSuggestion);
                            _addedPaths.Add(tag.Name);
                            x++;
                        }

                        foreach (TagBundleTreeItem node in bundles)
                        {
                            // A node directly under the top of its tree would display as just its
                            // name, which duplicates the plain entry above, so only deeper nodes
                            // add their path here.
                            if (node.Parent != null && node.Parent.Parent != null &&
                                AddNodeWithAllParentsSuggestion(node))
                            {
                                x++;
                                if (x >= MaxShownSuggestions) break;
                            }

                            // The deepest descendants are added as full paths too. A leaf node
                            // returns itself, and its path is then skipped as already added. For
                            // example, a leaf "alpha" under "Projects" yields "alpha" and
                            // "Projects/alpha" once each.
                            List<TagBundleTreeItem> allSubChildNodes = findDeepestChildren(node);
                            foreach (TagBundleTreeItem child in allSubChildNodes)
                            {
                                if (AddNodeWithAllParentsSuggestion(child))
                                {
                                    x++;
                                    if (x >= MaxShownSuggestions) break;
                                }
                            }
                        }
                    }

                    popupHandler.Show(gStart, _currentSuggestions);
                }
                else
                {
                    popupHandler.Hide();
                }
            }
        }

        /// <summary>
        /// Returns true only when a new entry was added, so the caller counts just the additions
        /// toward MaxShownSuggestions. Paths that begin with the literal "Semantic Tags/" are never
        /// offered.
        /// </summary>
        private bool AddNodeWithAllParentsSuggestion(TagBundleTreeItem node)
        {
            bool success = false;
            string displayString = GetTagDisplayString(node);
            if (displayString.StartsWith("Semantic Tags/"))
                return success;
            if (!_addedPaths.Contains(displayString))
            {
                List<Tag> tagHierarchy = GetAllParentTags(node);
                _currentSuggestions.Add(new TagSuggestion(displayString, tagHierarchy));
                _addedPaths.Add(displayString);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Gathers the leaves below startNode depth-first. startNode itself is returned when it has
        /// no children.
        /// </summary>
        private List<TagBundleTreeItem> findDeepestChildren(TagBundleTreeItem startNode)
        {
            List<TagBundleTreeItem> childNodes = new List<TagBundleTreeItem>();
            findDeepestChildrenInernal(startNode, childNodes);
            return childNodes;
        }

        private void findDeepestChildrenInernal(TagBundleTreeItem currentNode, List<TagBundleTreeItem> bottomChildren)
        {
            if (currentNode.Children == null || currentNode.Children.Count == 0)
            {
                bottomChildren.Add(currentNode);
                return;
            }
            foreach (TagBundleTreeItem child in currentNode.Children)
            {
                findDeepestChildrenInernal(child, bottomChildren);
            }
        }

        /// <summary>
        /// Wraps each path name in a new Tag, leaf first, for use as a suggestion's tag hierarchy.
        /// </summary>
        private List<Tag> GetAllParentTags(TagBundleTreeItem startTag)
        {
            return GetAllParentTags(startTag, null);
        }
        private List<Tag> GetAllParentTags(TagBundleTreeItem startTag, string stopParent)
        {
            List<string> parentTagNames = GetAllParentsTagsNames(startTag, stopParent);
            List<Tag> parentTags = new List<Tag>();
            foreach (string tagName in parentTagNames)
            {
                parentTags.Add(new Tag(tagName));
            }
            return parentTags;
        }

        private List<string> GetAllParentsTagsNames(TagBundleTreeItem startTag, string stopParentName)
        {
            List<string> parentNames = new List<string>();
            AppendParentTagName(startTag, parentNames, stopParentName);
            return parentNames;
        }

        /// <summary>
        /// Adds names while walking up the tree. Recursion stops after adding the node whose name
        /// matches stopParentName, or at a node without a parent, whose own name is not added.
        /// </summary>
        private void AppendParentTagName(TagBundleTreeItem treeItem, List<string> parentNames, string stopParentName)
        {
            bool stopNameMatch = false;

            if (stopParentName != null)
                stopNameMatch = treeItem.TagName.Equals(stopParentName, StringComparison.CurrentCultureIgnoreCase);


            if (treeItem.Parent != null)
            {
                parentNames.Add(treeItem.TagName);
                if (!stopNameMatch)
                    AppendParentTagName(treeItem.Parent, parentNames, stopParentName);
            }
        }

        /// <summary>
        /// Makes Delete at a tag's start, or Backspace at its end, remove the whole tag instead of
        /// one character when nothing is selected. When a tag is removed, the key press is
        /// suppressed so the native edit does not delete a further character, and the spans are
        /// reparsed.
        /// </summary>
        bool ManageDelete(object sender, KeyEventArgs e)
        {
            RichTextBox ctlTextBoxSelector = sender as System.Windows.Forms.RichTextBox;
            try
            {
                int cursorPosition = ctlTextBoxSelector.SelectionStart;
                if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
                {
                    if (ctlTextBoxSelector.SelectionLength == 0)
                    {
                        bool deletedTag = false;
                        foreach (IdentifiedTag si in IdentifiedTags)
                        {
                            //Delete
                            if ((si.StartPos == cursorPosition && e.KeyData == Keys.Delete) ||
                                //Backspace
                                (si.EndPos == cursorPosition && (e.KeyData == Keys.Back)) ||
                                (si.StartPos >= cursorPosition && si.EndPos <= cursorPosition))
                            {
                                // Redraw is paused so the text rewrite and caret move appear as
                                // one change.
                                BeginUpdate();
                                
                                RemoveIdentifiedTag(si);
                                ctlTextBoxSelector.SelectionStart = si.StartPos;
                                ctlTextBoxSelector.SelectionLength = 0;

                                EndUpdate();
                                deletedTag = true;
                            }
                        }
                        if (deletedTag)
                        {
                            e.SuppressKeyPress = deletedTag;
                            IdentifiedTags = parseAllTags();
                        }


                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in ManageDelete", ex);
            }

            return false;
        }

        /// <summary>
        /// Keeps the caret from stopping inside a recognized tag. When the arrow would put the
        /// caret strictly inside one, the caret jumps to the tag's start for Left or its end for
        /// Right; with Shift alone, the selection grows by the tag's length. For a tag spanning
        /// 7..11, Left from 11 predicts 10, which is inside, so the caret moves to 7.
        /// </summary>
        public void ManageLeftRigthNavigaion(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                int currentCursorPos = SelectionStart;
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        currentCursorPos--;
                        break;
                    case Keys.Right:
                        currentCursorPos++;
                        break;
                }
                IdentifiedTag tagEntered = GetTagEntered(currentCursorPos);
                if (tagEntered != null)
                {
                    if (e.Modifiers == Keys.Shift)
                    {
                        if (e.KeyCode == Keys.Left)
                        {
                            SelectionStart = tagEntered.StartPos;
                            SelectionLength += (tagEntered.EndPos - tagEntered.StartPos);
                            log.InfoFormat("++++++ Set 1 selection legth: {0}", SelectionLength);
                        }
                        else if (e.KeyCode == Keys.Right)
                        {
                            SelectionLength += (tagEntered.EndPos - tagEntered.StartPos);
                            log.InfoFormat("++++++ Set 1 selection legth: {0}", SelectionLength);
                        }
                    }
                    else
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Left:
                                SelectionStart = tagEntered.StartPos;
                                SelectionLength = 0;
                                break;
                            case Keys.Right:
                                SelectionStart = tagEntered.EndPos;
                                SelectionLength = 0;
                                break;
                        }
                    }
                    // The native caret move is suppressed because the caret has already been
                    // placed.
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Scans left from the selection start to the nearest divider and right to the next one.
        /// StartPosition is the index after the left divider, or 0. EndPosition is the right
        /// divider's index, or Text.Length.
        /// </summary>
        private void FindTagBoundaries(out int StartPosition, out int EndPosition)
        {
            StartPosition = 0;
            for (int i = SelectionStart - 1; i >= 0; i--)
            {
                bool startTagDivider = false;
                foreach (char divider in DividerChars)
                {
                    if (Text[i] == divider)
                    {
                        startTagDivider = true;
                        break;
                    }
                }

                if (startTagDivider)
                {
                    StartPosition = i + 1;
                    break;
                }
            }

            EndPosition = Text.Length;
            for (int i = SelectionStart; i < Text.Length; i++)
            {
                bool lastTagDivider = false;
                foreach (char divider in DividerChars)
                {
                    if (Text[i] == divider)
                    {
                        lastTagDivider = true;
                        break;
                    }
                }

                if (lastTagDivider)
                {
                    EndPosition = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Entry point for the popup; objects that are not TagSuggestion are ignored.
        /// </summary>
        internal void InsertSuggestion(object suggestion)
        {
            if (suggestion is TagSuggestion)
            {
                TagSuggestion choosen = suggestion as TagSuggestion;
                InsertSuggestion(choosen);
            }
        }

        /// <summary>
        /// Reports whether the first non-whitespace character at or after startPos is in
        /// expectedCharSet. A negative start, or only whitespace to the end, gives false.
        /// </summary>
        bool checkNextRightChar(string examinedText, int startPos, char[] expectedCharSet)
        {
            bool result = false;
            if (startPos < 0)
                return false;
            string substring = examinedText.Substring(startPos);
            substring = substring.TrimStart();
            if(substring != null && substring.Length > 0)
            {
                char firstNonSpaceChar = substring[0];
                foreach (char expectedChar in expectedCharSet)
                {
                    if(expectedChar == firstNonSpaceChar)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the fragment around the caret with the suggestion's tags, written from the top
        /// of the hierarchy down, each followed by a divider and a space, so every level becomes a
        /// separate flat tag. With a comma divider, picking Alpha under Projects in "a, pr, c"
        /// gives "a, Projects, alpha, c". The caret is left before "c", at 2 + 16 + 2 = 20.
        /// </summary>
        internal void InsertSuggestion(TagSuggestion suggestion)
        {
            if (suggestion != null)
            {        
                int startPos, endPos;
                FindTagBoundaries(out startPos, out endPos);

                int selectionStart = SelectionStart;
            
                string displayString = (startPos == 0) ? "" : " ";
                

                // If a divider already follows the fragment, the inserted text drops its own
                // trailing divider so the existing one is reused. The caret offset of 2 then steps
                // over that divider and its space.
                bool thereAreTextAfterChoosen = checkNextRightChar(base.Text, endPos, DividerChars);

                for (int i = suggestion.Tags.Count - 1; i >= 0; i--)
                {
                    displayString += suggestion.Tags[i].Name + DividerChars[0] + " ";
                }

                if (thereAreTextAfterChoosen)
                {
                    displayString = displayString.TrimEnd();
                    displayString = displayString.TrimEnd(DividerChars);
                }

                BeginUpdate();
                // Writing base.Text avoids the overridden setter's reparse and caret jump between
                // the two edits; a single parse follows once the caret is placed.
                base.Text = base.Text.Remove(startPos, endPos - startPos);
                base.Text = base.Text.Insert(startPos, displayString);
                
                Focus();
                SelectionStart = startPos + displayString.Length + (thereAreTextAfterChoosen?2:1);
                SelectionLength = 0;
                IdentifiedTags = parseAllTags();

                EndUpdate();

                OnTagsExplicitlySelected();
            }
        }

        /// <summary>
        /// Resets a range to the control's font and black text. Like the other styling helpers it
        /// works through Select, so it moves the selection, and callers must restore it as
        /// parseAllTags does.
        /// </summary>
        public static void ClearFormatting(int start, int end, RichTextBox control)
        {
            control.Select(start, end - start);
            Font nwFont = control.Font;
            control.SelectionFont = nwFont;

            control.SelectionColor = Color.Black;
        }

        /// <summary>
        /// Not static because the underline, italic and combined fonts are owned by this instance.
        /// </summary>
        public void UnderlineText(int start, int end, RichTextBox control)
        {
            control.Select(start, end - start);
            control.SelectionFont = underlineFont;
        }

        public void ItalicAndUnderlineText(int start, int end, RichTextBox control)
        {
            control.Select(start, end - start);
            control.SelectionFont = underlineItalicFont;
        }

        public void ItalicText(int start, int end, RichTextBox control)
        {
            control.Select(start, end - start);
            control.SelectionFont = italicFont;
        }

        public static void SetTextColor(int start, int end, RichTextBox control, Color color)
        {
            control.Select(start, end - start);
            control.SelectionColor = color;
        }

        /// <summary>
        /// Matches only when the index is strictly inside a span. For a tag spanning 0..5, indexes
        /// 1 to 4 match, while 0 and 5, the positions at its edges, do not; this is what lets the
        /// caret rest at tag boundaries.
        /// </summary>
        private IdentifiedTag GetTagEntered(int cursorPos)
        {
            IdentifiedTag _tagEntered = null;
            foreach (IdentifiedTag si in IdentifiedTags)
            {
                if (cursorPos > si.StartPos && cursorPos < si.EndPos)
                {
                    _tagEntered = si;
                    break;
                }
            }
            return _tagEntered;
        }

        /// <summary>
        /// MouseDown and MouseClick both route to HandleTagClick, so one click passes through it
        /// twice and its steps must tolerate that.
        /// </summary>
        private void ctlTextBoxSelector_MouseDown(object sender, MouseEventArgs e)
        {
            HandleTagClick(sender, e);
        }

        private void ctlTextBoxSelector_MouseClick(object sender, MouseEventArgs e)
        {
            HandleTagClick(sender, e);
        }

        /// <summary>
        /// Double-clicking a tag deletes it, and the caret returns to the index it had before the
        /// removal. HandleTagClick deliberately does nothing for multi-clicks on a tag.
        /// </summary>
        void TagTextBoxSelector_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int charIndex = GetCharIndexFromPosition(e.Location);
            IdentifiedTag selectedTag = GetTagEntered(charIndex);
            if (selectedTag != null)
            {
                int selectionStart = SelectionStart;
                RemoveIdentifiedTag(selectedTag);
                SelectionStart = selectionStart;
                SelectionLength = 0;
            }
        }

        /// <summary>
        /// Clicking the watermark only clears it. The first click after focus ensures a trailing
        /// divider and, if it landed on the last character, keeps the caret at the end. A left
        /// single click on a tag selects the whole tag. A right click selects the tag and raises
        /// TagMenuClicked, or moves the caret to the end and raises EmptySpaceMenuClicked with a
        /// null tag.
        /// </summary>
        private void HandleTagClick(object sender, MouseEventArgs e)
        {
            if (Text == WatermarkText)
            {
                ClearWatermark();
                return;
            }

            int charPos = GetCharIndexFromPosition(e.Location);
            if (_justGotFocus)
            {
                _justGotFocus = false;
                int textLength = Text.Length;
                PutTrailingDividerConditional();
                // textLength was taken before the divider was appended, so this checks whether the
                // click was on the last original character.
                if (charPos == textLength - 1)
                {
                    SelectionStart = Text.Length;
                    SelectionLength = 0;
                    return;
                }
               
            }

            IdentifiedTag tag = GetTagEntered(charPos);

            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 1)
                {
                    if (tag != null)
                    {
                        Select(tag.StartPos, tag.EndPos - tag.StartPos);
                        return;
                    }
                }
                else
                {
                    if (tag != null && e.Clicks > 1)
                    {
                        return;
                    }
                }


            }
            else if (e.Button == MouseButtons.Right)
            {
                if (tag != null)
                {
                    Select(tag.StartPos, tag.EndPos - tag.StartPos);
                    if (TagMenuClicked != null)
                    {
                        
                        // The menu point lies just below the control, horizontally aligned with
                        // where the tag starts.
                        Point dropMenuScreenCoordinates = GetTagStartingScreenCoordinates(tag);

                        TagMenuClicked(this, new TagInteractedEventArgs(tag.Tag, new Point(e.X, e.Y), dropMenuScreenCoordinates));
                    }
                }
                else
                {
                    SelectionStart = Text.Length;
                    SelectionLength = 0;
                    if (EmptySpaceMenuClicked != null)
                    {
                        EmptySpaceMenuClicked(this, new TagInteractedEventArgs(null, e.X, e.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Adds the tag's horizontal offset to the control's Left, places the point at Bottom plus
        /// one pixel, and converts the result with PointToScreen.
        /// </summary>
        private Point GetTagStartingScreenCoordinates(IdentifiedTag selectedTag)
        {
            Point relativeTagStartingPoint = GetPositionFromCharIndex(selectedTag.StartPos);
            Point baseFormCoordinates = new Point(Left, Bottom + 1);
            return PointToScreen(new Point(baseFormCoordinates.X + relativeTagStartingPoint.X, baseFormCoordinates.Y));
        }

        /// <summary>
        /// Uses the last identified span with this name. If none exists, an empty Point is
        /// returned.
        /// </summary>
        public Point GetTagCoordinates(Tag tag)
        {
            IdentifiedTagNameComparer.FindString = tag.Name;
            IdentifiedTag selTag = IdentifiedTags.FindLast(IdentifiedTagNameComparer.TagNameEqualsFindString);
            if (selTag != null)
            {
                return GetTagStartingScreenCoordinates(selTag);
            }
            return new Point();
        }

        /// <summary>
        /// Makes non-blank text end in a divider followed by one space, so the next typed word
        /// starts a new tag. With a comma divider, "a, b" becomes "a, b, " and "a," becomes "a, ".
        /// base.Text is written so the caret is not moved, then the spans are reparsed.
        /// </summary>
        private void PutTrailingDividerConditional()
        {
            string currentText = Text.TrimEnd();
            if(string.IsNullOrEmpty(currentText))
                return;

            bool endsWithDivider = false;
            int pos = currentText.Length - 1;
            foreach (char divider in DividerChars)
            {
                if(currentText[pos] == divider)
                {
                    endsWithDivider = true;
                    break;
                }
            }
            if (endsWithDivider)
            {
                currentText += ' ';
            }
            else
            {
                currentText += DividerChars[0];
                currentText += ' ';
            }

            base.Text = currentText;
            IdentifiedTags = parseAllTags();
        }

        /// <summary>
        /// Splits with the regex from Tags.GetTagNameSplitPattern. Each match is trimmed of
        /// dividers and whitespace, and empty results are dropped, so runs of dividers yield no
        /// blank names.
        /// </summary>
        public static List<string> SplitString(string source, char[] Dividers)
        {
            List<string> result = new List<string>();

            string SplitPattern = Tags.GetTagNameSplitPattern(Dividers);

            Regex r = new Regex(SplitPattern, RegexOptions.Singleline);

            MatchCollection matchesDivided = r.Matches(source);
            foreach (Match m in matchesDivided)
            {
                string clearTag = m.Value.Trim(Dividers);
                clearTag = clearTag.Trim();
                if(clearTag.Length > 0)
                    result.Add(clearTag);
            }
            return result;
        }

        /// <summary>
        /// LoadSuggestions and the TagsNotOnAllItems setter do not reparse, so recognition and
        /// colouring reflect them only after this call or the next text change.
        /// </summary>
        public void ForceParse()
        {
            IdentifiedTags = parseAllTags();
        }

        /// <summary>
        /// Finds candidate tags with the split-pattern regex and trims trailing dividers from each
        /// match to get its span. Each candidate is classified as personal or group, other
        /// people's, or semantic, and anything else stays unrecognized. The whole text is then
        /// restyled: gray or private colour first, then underline, italic-underline or italic by
        /// kind. The caller's selection is restored afterwards.
        /// </summary>
        private List<IdentifiedTag> parseAllTags()
        {
            List<IdentifiedTag> identifiedTags = new List<IdentifiedTag>();
            if (_tagBundles == null)
                return identifiedTags;

            if (TextIsWatermark())
                return identifiedTags;

            int curPos = SelectionStart;
            int curLength = SelectionLength;

            // The trim set combines tag dividers and hierarchy dividers, so a half-typed path such
            // as "Projects/" is looked up as "Projects".
            char[] stopChars = new char[DividerChars.Length + HierarchyDividers.Length];
            DividerChars.CopyTo(stopChars, 0);
            HierarchyDividers.ToCharArray().CopyTo(stopChars, DividerChars.Length);

            string splitPattern = Tags.GetTagNameSplitPattern(DividerChars);
            Regex regexTags = new Regex(splitPattern, RegexOptions.Singleline);
            MatchCollection matchesTag = regexTags.Matches(Text);

            foreach (Match m in matchesTag)
            {
                if (!String.IsNullOrEmpty(m.Value))
                {
                    string tagValue = m.Value.TrimEnd(stopChars);
                    tagValue = tagValue.TrimEnd();

                    int lenDif = 0;
                    // For a match "Projects/" at index 4, one trailing character is trimmed, so
                    // the span is 4..12 and excludes the divider.
                    if (tagValue.Length < m.Value.Length)
                    {
                        lenDif = m.Value.Length - tagValue.Length ;
                    }


                    int startPos = m.Index;
                    int endPos = m.Index + m.Length - lenDif;


                    IdentifiedTag siTag = null;
                    Tag currentTag = new Tag(tagValue);

                    // The checks run in this order, so a tag that is both personal and semantic is
                    // styled as personal.
                    if (_tagBundles.IsPersonalOrGroupTag(currentTag))
                    {
                        siTag = new IdentifiedTag(TagBundleListItem.BundleTypeFlag.PersonalRoot);
                    }
                    else if (_tagBundles.IsOtherPeoplesTag(currentTag))
                    {
                        siTag = new IdentifiedTag(TagBundleListItem.BundleTypeFlag.OtherPeoplesTagsRoot);
                    }
                    else if (_tagBundles.IsSemanticTag(currentTag.Name))
                    {
                        siTag = new IdentifiedTag(TagBundleListItem.BundleTypeFlag.Semantic);
                    }

                    if (siTag != null)
                    {
                        siTag.StartPos = startPos;
                        siTag.EndPos = endPos;
                        siTag.Tag = currentTag;
                        identifiedTags.Add(siTag);
                        
                    }
                }
            }

            identifiedTags.Sort(new IdentifiedTagsEndPositionComparer());

            BeginUpdate();

            if (Text != null)
                ClearFormatting(0, Text.Length, this);
            
            bool privateTagCheckRequired;

            // The add-in module is looked up once from the Add-in Express current instance.
            // Without it, private-tag colouring is skipped.
            if (_addin == null)
                _addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            privateTagCheckRequired = _addin != null &&
                                      _addin.MailManager.ProEdition;

            TagSettings tagSettings = null;


            foreach (IdentifiedTag siTag in identifiedTags)
            {
                // The gray colour wins over the private colour. The font style below is applied
                // independently of either colour.
                if(TagsNotOnAllItems != null && TagsNotOnAllItems.ContainsKey(siTag.Tag.Name))
                {
                    SetTextColor(siTag.StartPos, siTag.EndPos, this, notOnAllItemsTagsColor);
                }
                else if (privateTagCheckRequired)
                {
                    tagSettings = _addin.MasterConfiguration.UserConfiguration.AllTagsSettings[siTag.Tag.Name];
                    if (tagSettings != null && tagSettings.IsPrivate)
                    {
                        SetTextColor(siTag.StartPos, siTag.EndPos, this, privateTagColor);
                    }
                }


                if (siTag.BundleType == TagBundleListItem.BundleTypeFlag.PersonalRoot)
                    UnderlineText(siTag.StartPos, siTag.EndPos, this);
                else if (siTag.BundleType == TagBundleListItem.BundleTypeFlag.OtherPeoplesTagsRoot)
                    ItalicAndUnderlineText(siTag.StartPos, siTag.EndPos, this);
                else if (siTag.BundleType == TagBundleListItem.BundleTypeFlag.Semantic)
                    ItalicText(siTag.StartPos, siTag.EndPos, this);
            }

            // The styling helpers move the selection, so the selection saved at the start is put
            // back before redraw resumes.
            SelectionStart = curPos;
            SelectionLength = curLength;
            
            EndUpdate();

            return identifiedTags;
        }

        /// <summary>
        /// IgnoreDuplicates compares by membership: each new tag absent from the old list is added,
        /// and each old tag not matched by a new one is removed. ProcessDuplicates counts
        /// occurrences: old [a, a, b] and new [a, c, c] give added [c] and removed [b]. Here a
        /// stays because one copy survives, and b goes because none does. Null lists count as
        /// empty.
        /// </summary>
        public static TagsChangedEventArgs GetTagsChangedEventArgsDiff(List<Tag> oldTags, List<Tag> newTags, TagsCompareMode compareMode)
        {
            List<Tag> removedTags = new List<Tag>();
            List<Tag> addedTags = new List<Tag>();
            if (oldTags == null)
                oldTags = new List<Tag>();
            if (newTags == null)
                newTags = new List<Tag>();
            if (compareMode == TagsCompareMode.IgnoreDuplicates)
            {
                removedTags.AddRange(oldTags);
                foreach (Tag tag in newTags)
                {
                    if (oldTags.Contains(tag))
                        removedTags.Remove(tag);
                    else
                        addedTags.Add(tag);
                }

                // When there were no old tags, every new tag, duplicates included, is reported as
                // added.
                if (newTags.Count > 0 && oldTags.Count == 0)
                {
                    addedTags.Clear();
                    addedTags.AddRange(newTags);
                }
            }
            else if (compareMode == TagsCompareMode.ProcessDuplicates)
            {
                // oldTagsDict counts old occurrences and is decremented by each matching new one,
                // while addedDictionary keeps the starting counts. A tag is removed when its count
                // was never decremented. dictDiff holds new minus old occurrences, and a positive
                // value marks the tag as added.
                OrderedDictionary oldTagsDict = new OrderedDictionary();
                OrderedDictionary dictDiff = new OrderedDictionary();
                OrderedDictionary addedDictionary = new OrderedDictionary();

                foreach (Tag tag in oldTags)
                {
                    if (oldTagsDict.Contains(tag))
                    {
                        int count = (int)oldTagsDict[tag];
                        oldTagsDict[tag] = ++count;
                        addedDictionary[tag] = count;
                    }
                    else
                    {
                        oldTagsDict.Add(tag, 1);
                        addedDictionary.Add(tag, 1);
                    }


                    if (dictDiff.Contains(tag))
                    {
                        int count = (int)dictDiff[tag];
                        dictDiff[tag] = --count;
                    }
                    else
                    {
                        dictDiff[tag] = -1;
                    }
                }

                foreach (Tag tag in newTags)
                {
                    if (dictDiff.Contains(tag))
                    {
                        int count = (int)dictDiff[tag];
                        dictDiff[tag] = ++count;
                    }
                    else
                    {
                        dictDiff[tag] = 1;
                    }

                    if (oldTagsDict.Contains(tag))
                    {
                        int count = (int)oldTagsDict[tag];
                        oldTagsDict[tag] = --count;
                    }
                }

                foreach (DictionaryEntry de in oldTagsDict)
                {
                    int startVal = (int)addedDictionary[de.Key];
                    int currVal = (int)de.Value;
                    if (currVal == startVal)
                    {
                        removedTags.Add((Tag)de.Key);
                    }
                }

                foreach (DictionaryEntry de in dictDiff)
                {
                    int currVal = (int)de.Value;
                    if (currVal > 0)
                    {
                        addedTags.Add((Tag)de.Key);
                    }
                }
            }

            return new TagsChangedEventArgs(newTags, addedTags, removedTags);
        }

        /// <summary>
        /// Cuts every recognized span out of Text, plus the one character after it unless the span
        /// ends at the trimmed text length. With a comma divider, "alpha, xyz" loses "alpha," and
        /// leaves "xyz". With no spans, the whole text is used, minus any watermark.
        /// </summary>
        private string getUnrecognizedText(List<IdentifiedTag> parsedTags)
        {
            string unrecText = Text;

            if (parsedTags.Count == 0)
            {
                if (unrecText.StartsWith(WatermarkText) && !string.IsNullOrEmpty(WatermarkText))
                    unrecText = "";
                return Trim(unrecText);
            }

            int myTextTrimmedLength = Text.Trim().Length;
            // Sorted with the same comparer as parseAllTags before the spans are cut out of the
            // copied text.
            parsedTags.Sort(new IdentifiedTagsEndPositionComparer());

            foreach (IdentifiedTag siTag in parsedTags)
            {
                //+1 for space after last tag or 0
                int plus = (siTag.EndPos == myTextTrimmedLength) ? 0 : 1;
                unrecText = unrecText.Remove(siTag.StartPos, siTag.EndPos - siTag.StartPos + plus);
            }

            // Leftovers made only of spaces and dividers mean there is no unrecognized text.
            if (IsResultEmpty(unrecText))
            {
                return "";
            }

            unrecText = Trim(unrecText);

            return unrecText;
        }

        /// <summary>
        /// Trims whitespace, then dividers, in one pass each. With a comma divider, "x, " becomes
        /// "x," and then "x".
        /// </summary>
        private string Trim(string input)
        {
            string result = input;

            result = result.Trim();

            result = result.Trim(DividerChars);

            return result;
        }

        private bool IsResultEmpty(string sourceString)
        {
            bool result = false;
            sourceString = sourceString.Replace(" ", "");
            foreach (char @char in DividerChars)
            {
                sourceString = sourceString.Replace(@char.ToString(), "");
            }

            if (sourceString.Length == 0)
            {
                result = true;
            }
            return result;
        }



        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate. Only the outermost pair turns redraw off, saves
        /// the event mask, restores it and refreshes, so nested calls from parseAllTags inside
        /// InsertSuggestion produce one repaint.
        /// </summary>
        private int _updating;
        private IntPtr _eventMask = IntPtr.Zero;
        /// <summary>
        /// Non-zero while LoadText runs; OnTagsChanged raises nothing during that time.
        /// </summary>
        byte _suppressTagsChangedEvent = 0;

        public void BeginUpdate()
        {

            _updating++;
            if (_updating > 1)
                return;
            NativeMethods.SendMessage(Handle, NativeMethods.WM_SETREDRAW, 0, IntPtr.Zero);
            _eventMask = NativeMethods.SendMessage(Handle, NativeMethods.EM_GETEVENTMASK, 0, IntPtr.Zero);

        }
        public void EndUpdate()
        {
            _updating--;
            if (_updating > 0)
                return;
            NativeMethods.SendMessage(Handle, NativeMethods.EM_SETEVENTMASK, 0, _eventMask);
            NativeMethods.SendMessage(Handle, NativeMethods.WM_SETREDRAW, 1, IntPtr.Zero);
            Refresh();
        }

        /// <summary>
        /// Adds a divider before the new names if the text does not already end with one, or just a
        /// space if the last character is not a space. Each name is followed by a divider and
        /// space, and the final divider is dropped. With a comma divider, "a" plus ["b", "c"]
        /// becomes "a, b, c".
        /// </summary>
        public void AppendTags(List<string> tagNames)
        {
            if (tagNames == null || tagNames.Count == 0)
                return;

            // The watermark is cleared first so its text is not kept as the start of the tag list.
            ClearWatermarkIfNeeded();

            string prefix = getPrefixDividerIfNeeded();

            foreach (string tagName in tagNames)
            {
                prefix += tagName + DividerChars[0] + ' ';
            }
            prefix = prefix.TrimEnd();
            prefix = prefix.TrimEnd(DividerChars);
            // Appending through Text reparses the tags, may raise TagsChanged, and puts the caret
            // at the end.
            Text += prefix;
        }

        public void AppendTags(List<Tag> tags)
        {
            if (tags == null || tags.Count == 0)
                return;

            ClearWatermarkIfNeeded();

            string prefix = getPrefixDividerIfNeeded();

            foreach (Tag tag in tags)
            {
                prefix += tag.Name + DividerChars[0] + ' ';
            }
            prefix = prefix.TrimEnd();
            prefix = prefix.TrimEnd(DividerChars);
            Text += prefix;
        }

        private void ClearWatermarkIfNeeded()
        {
            if(TextIsWatermark())
                ClearWatermark();
        }

        /// <summary>
        /// Any text that begins with the watermark string counts as the watermark.
        /// </summary>
        private bool TextIsWatermark()
        {
            return !string.IsNullOrEmpty(WatermarkText) && Text.StartsWith(WatermarkText);
        }

        private string getPrefixDividerIfNeeded()
        {
            string prefix = "";
            if (shouldInsertDividerBefore(Text.Length))
            {
                prefix += DividerChars[0] + " ";
            }
            else if (Text.Length != 0 && Text[Text.Length - 1] != ' ')
                prefix += " ";
            return prefix;
        }

        public void AppendTag(string tagName)
        {
            List<string> tags = new List<string>();
            tags.Add(tagName);
            AppendTags(tags);
        }

        public void AppendTag(Tag tag)
        {
            AppendTag(tag.Name);
        }

        /// <summary>
        /// True when the non-blank text, ignoring trailing whitespace, does not end with a divider.
        /// startSeekPosition only matters when it is zero.
        /// </summary>
        private bool shouldInsertDividerBefore(int startSeekPosition)
        {
            string trimmedText = Text.Trim();
            if (trimmedText.Length == 0 || startSeekPosition == 0)
                return false;
            bool divBefore = false;
            foreach (char tagChar in DividerChars)
            {
                if (tagChar == trimmedText[trimmedText.Length - 1])
                {
                    divBefore = true;
                    break;
                }
            }
            return !divBefore;
        }        

        public void RemoveTag(string TagName)
        {
            List<string> tags = new List<string>();
            tags.Add(TagName);
            RemoveTags(tags);
        }

        /// <summary>
        /// Splits on the tag separators; each piece is trimmed before matching.
        /// </summary>
        public void RemoveTags(string tags)
        {
            string[] arr = tags.Split(Tagger.TagSeparators.ToCharArray());
            RemoveTags(arr);
        }

        /// <summary>
        /// Every identified occurrence of each name is collected, so a tag typed twice is removed
        /// twice. All removals are applied in one text rewrite.
        /// </summary>
        public void RemoveTags(IList<string> tagNames)
        {
            if (tagNames == null || tagNames.Count == 0)
                return;
            List<IdentifiedTag> tagsToDelete = new List<IdentifiedTag>();
            foreach (string tagName in tagNames)
            {
                // The comparer reads a static FindString, so it is set right before each FindAll.
                IdentifiedTagNameComparer.FindString = tagName.Trim();
                List<IdentifiedTag> deletteds = IdentifiedTags.FindAll(IdentifiedTagNameComparer.TagNameEqualsFindString);
                tagsToDelete.AddRange(deletteds);
            }
            RemoveIdentifiedTags(tagsToDelete);
        }

        public void RemoveTags(List<Tag> tags)
        {
            if (tags == null || tags.Count == 0)
                return;

            List<string> tagNames = new List<string>();
            foreach (Tag tag in tags)
            {
                tagNames.Add(tag.Name);
            }

            RemoveTags(tagNames);
            
        }



        /// <summary>
        /// Passes the live span list, which RemoveIdentifiedTags sorts in place before rebuilding
        /// the text.
        /// </summary>
        public void RemoveAllIdentifiedTags()
        {
            RemoveIdentifiedTags(IdentifiedTags);
        }

        private void RemoveIdentifiedTag(IdentifiedTag tag)
        {
            List<IdentifiedTag> oneItem = new List<IdentifiedTag>();
            oneItem.Add(tag);
            RemoveIdentifiedTags(oneItem);
        }

        /// <summary>
        /// Removes each span together with everything up to and including the next divider, then
        /// strips the spaces that follow. With a comma divider, removing "alpha" from "alpha, beta"
        /// first cuts "alpha," and then trims the space, leaving "beta". Spans are sorted by the
        /// end-position comparer before they are cut.
        /// </summary>
        private void RemoveIdentifiedTags(List<IdentifiedTag> tags)
        {
            string currText = Text;
            tags.Sort(new IdentifiedTagsEndPositionComparer());
            foreach (IdentifiedTag stag in tags)
            {
                int nextSymbol = FindAnySymbol(currText, DividerChars, stag.EndPos, false);
                
                int endPos = stag.EndPos;
                if (nextSymbol != -1)
                    endPos = nextSymbol + 1;
                
                currText = currText.Remove(stag.StartPos, endPos - stag.StartPos);
                string endPart = currText.Substring(stag.StartPos, currText.Length - stag.StartPos);
                endPart = endPart.TrimStart();
                currText = currText.Substring(0, stag.StartPos) + endPart;

            }
            // Text is assigned only when something was actually removed, which avoids a needless
            // reparse and caret jump.
            if(currText.Length < Text.Length)
            {
                Text = currText;
            }
        }

        /// <summary>
        /// Searches for any single stop character using an escaped regex character class. A
        /// left-to-right search returns the index of the first match at or after startIndex. A
        /// right-to-left search looks leftward from startIndex and returns the index just after the
        /// match. For "ab/cd" searched from 5 right-to-left, the slash at 2 gives 3; no match gives
        /// -1.
        /// </summary>
        private int FindAnySymbol(string text, char[] stopSymbols, int startIndex, bool rightToLeft)
        {
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            if (rightToLeft)
                options |= RegexOptions.RightToLeft;

            string tagPattern = "[";
            tagPattern += Utils.ConvertToSafeRegExString(new string(stopSymbols));
            tagPattern += "]{1}";

            Regex tagRex = new Regex(tagPattern, options);
            Match tagMatch = tagRex.Match(text, startIndex);

            if (tagMatch.Success)
            {
                // The +1 makes a right-to-left result equal the text length exactly when the last
                // character is a divider, which is the end-of-path test used in GetSuggestions and
                // LoadText.
                return tagMatch.Index + (rightToLeft ? 1 : 0);
            }
            return -1;
        }

        /// <summary>
        /// Normalizes the incoming tag string into names joined by the first divider and a space,
        /// keeping a trailing divider if the input ended with one. With a comma divider and names
        /// a, b and c, the result is "a, b, c". TagsChanged is suppressed and Edited ends false,
        /// but RecognizedTags and UnrecognizedText are still updated.
        /// </summary>
        public void LoadText(string Text)
        {
            Edited = false;
            SuppressTagsChangedEvent();
            // The parameter named Text hides the property, which is why the assignment below
            // writes this.Text.
            List<string> strTags = SplitString(Text, DividerChars);
            StringBuilder b = new StringBuilder();
            if (strTags != null && strTags.Count > 0)
            {
                string trimmedText = Text.TrimEnd();
                bool endsWithDivider = trimmedText.Length == (FindAnySymbol(trimmedText, DividerChars, trimmedText.Length, true));
                for (int i = 0; i < strTags.Count - 1; i++)
                {
                    b.Append(strTags[i]);
                    b.Append(DividerChars[0]);
                    b.Append(" ");
                }

                b.Append(strTags[strTags.Count - 1]);
                if (endsWithDivider)
                {
                    b.Append(DividerChars[0]);
                    b.Append(" ");
                }
            }
            // Clearing first ensures the new text is not mistaken for the watermark. An empty
            // result then shows the watermark again through the Text setter.
            ClearWatermark();
            this.Text = b.ToString();
            ResumeTagsChangedEvent();
        }

        private void SuppressTagsChangedEvent()
        {
            _suppressTagsChangedEvent++;
        }

        private void ResumeTagsChangedEvent()
        {
            _suppressTagsChangedEvent--;
        }


        /// <summary>
        /// Only stores the bundles; call ForceParse or change the text to recognize tags against
        /// them.
        /// </summary>
        public void LoadSuggestions(ConsolidatedTagBundles tagBundles)
        {
            _tagBundles = tagBundles;
        }


        public delegate void TagClickedEventHandler(object sender, TagInteractedEventArgs e);

        public delegate void TagHoveredEventHandler(object sender, TagInteractedEventArgs e);

        /// <summary>
        /// Selects how GetTagsChangedEventArgsDiff treats repeated tags: membership only, or
        /// occurrence counts.
        /// </summary>
        public enum TagsCompareMode
        {
            IgnoreDuplicates,
            ProcessDuplicates
        }

        /// <summary>
        /// Goes through the Text property, so the setter reparses, which yields no tags for the
        /// watermark. The text is then grayed.
        /// </summary>
        private void SetWatermark()
        {
            Text = WatermarkText;
            ForeColor = Color.Gray;
        }

        /// <summary>
        /// Writes base.Text so the empty value neither reparses nor re-shows the watermark. It
        /// resets the colour and caret, then raises WatermarkCleared.
        /// </summary>
        private void ClearWatermark()
        {
            base.Text = "";
            ForeColor = Color.Black;
            SelectionStart = 0;
            SelectionLength = 0;
            if(WatermarkCleared != null)
                WatermarkCleared(this, new EventArgs());
        }

        /// <summary>
        /// Raised only by InsertSuggestion, after the chosen tags are in the text and parsed.
        /// </summary>
        private void OnTagsExplicitlySelected()
        {
            if (TagsExplicitlySelected != null)
            {
                TagsExplicitlySelected(this, new EventArgs());
            }
        }
    }

}
