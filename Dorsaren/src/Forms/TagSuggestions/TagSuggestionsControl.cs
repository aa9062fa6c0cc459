/*
 * Pairs a tag editor with a suggestion panel so the user can pick suggested tags for the item
 * selected in a TaggerModel. Assigning a model subscribes to its selection changes. Each change,
 * while the panel is expanded, takes the model's top item through edition and desktop-search
 * checks and fills the panel with primary suggestions: most-used tags right away, and person-based
 * tags when a background search completes. "Show more" adds secondary suggestions from
 * auto-assignment matches and content. Clicked tags go into the editor, OnLostFocus writes the
 * editor's tags back to the model, and OnClosing or IDisposable.Dispose drops the model
 * subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Model.Tagger;

namespace Dorsaren.Forms.TagSuggestions
{
    public partial class TagSuggestionsControl : XtraUserControl, IDisposable
    {
        /// <summary>
        /// Starts true and is switched off through the property as the constructor's last step; the
        /// property also copies it to tagger1.IsInEditInspector. While it is true, OnLostFocus
        /// still applies tags but does not execute pending tag actions.
        /// </summary>
        private bool dontAllowTagActionsToRun = true;
        private TaggerModel taggerModel;
        /// <summary>
        /// Remembers the reverse flag of the last request so that Show more and Refresh repeat it.
        /// </summary>
        private bool lastUsedReverseTagAutoAssignmentSuggestions;
        /// <summary>
        /// Read once, when the constructor runs, from a new SearchHandler; every later check reuses
        /// this snapshot.
        /// </summary>
        private Dorsaren.Domain.Search.WdsInstallState wdsInstallState;

        public TagSuggestionsControl()
        {
            InitializeComponent();
            Dorsaren.Domain.ColorScheme.ApplyBackgroundImageForPanelHeight26(panelControlButtonBar);
            tagger1.ShowShortContextMenu = false;
            tagger1.DependantFormOpening += tagger1_DependantFormOpened;
            tagger1.DependantFormClosed += tagger1_DependantFormClosed;
            tagger1.CtrlEnterPressed += tagger1_CtrlEnterPressed;
            tagger1.TagsChanged += tagger1_TagsChanged;
            // The editor's own save on lost focus is turned off; this control's OnLostFocus
            // applies the tags to the model.
            tagger1.EnableSaveOnLostFocus = false;

            suggestionsPanel.RefreshClicked += suggestionsPanel_RefreshClicked;
            suggestionsPanel.ShowMoreClicked += suggestionsPanel_ShowMoreClicked;
            // taggerModel is still null here, so this call only logs and returns false.
            ShowPrimarySuggestions();
            ShowCloseButton = false;
            ToggleProEditionRestrictionVisibility(IsProEdition());
            DontAllowTagActionsToRun = false;
            var searchHandler = new Domain.Search.SearchHandler();
            wdsInstallState = searchHandler.WdsInstallState;
        }

        private void tagger1_CtrlEnterPressed(object sender, EventArgs e)
        {
            if (TaggerCtrlEnterPressed != null) TaggerCtrlEnterPressed(tagger1, e);
        }

        private void tagger1_DependantFormOpened(object sender, EventArgs e)
        {
            OnDependantFormOpened();
        }

        private void tagger1_DependantFormClosed(object sender, EventArgs e)
        {
            OnDependantFormClosed();
        }

        public event EventHandler DependantFormOpened;
        public event EventHandler DependantFormClosed;
        public event EventHandler TaggerCtrlEnterPressed;

        /// <summary>
        /// Subscriptions are forwarded to the panel's event, so handlers receive the panel as
        /// sender, not this control.
        /// </summary>
        public event EventHandler CloseClicked
        {
            add { suggestionsPanel.CloseClicked += value; }
            remove { suggestionsPanel.CloseClicked -= value; }
        }

        /// <summary>
        /// Without a current AddinModule, the editor gets no suggestions and keeps its default
        /// buttons.
        /// </summary>
        private void TagSuggestionsControl_Load(object sender, EventArgs e)
        {
            suggestionsPanel.TagsClicked += tagSuggestionsPanel_TagsClicked;
            var am = AddinModule.CurrentInstance as AddinModule;
            if (am != null)
            {
                tagger1.PopulateSuggestions(am);
                tagger1.ShowSuggestedTagsButton = false;
                tagger1.ShowConversationReaderButton = true;
            }
        }

        /// <summary>
        /// The tags in the control.
        /// </summary>
        public string TaggerTags
        {
            // Never returns null; with no editor or no tag string it gives an empty string.
            get
            {
                if (tagger1 != null && tagger1.TagsString != null)
                {
                    return tagger1.TagsString;
                }
                return string.Empty;
            }
        }

        public TaggerModel TaggerModel
        {
            get { return taggerModel; }
            // A non-null model is handed to the editor and subscribed for selection changes.
            // Setting null leaves any earlier subscription in place.
            set
            {
                taggerModel = value;
                tagger1.Model = taggerModel;
                if (taggerModel != null)
                {
                    ConnectToSelectionChangeEvent();
                }
            }
        }

        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True during a free-edition trial whose demo is not over, or in the pro edition; false
        /// when no AddinModule is available.
        /// </summary>
        private static bool IsProEdition()
        {
            var am = AddinModule.CurrentInstance as AddinModule;
            if (am == null)
            {
                return false;
            }
            if (am.MailManager.FreeEdition && !am.MailManager.DemoIsOver)
            {
                // in trial mode.
                return true;
            }
            if (am.MailManager.ProEdition)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: model present, then edition, then search availability, then
        /// a top item. The restriction overlay and the search state are pushed to the panel before
        /// their checks, so the panel shows why nothing was loaded. Returns true only once an item
        /// was passed on for population.
        /// </summary>
        public bool UpdateSuggestionsFromModel(bool reverseTagAutoAssignmentSuggestions, bool showPrimarySuggestions)
        {
            if (taggerModel == null)
            {
                log.Info("Can't get suggestions. TaggerModel is null");
                return false;
            }
            ToggleProEditionRestrictionVisibility(IsProEdition());
            if (!IsProEdition())
            {
                return false;
            }
            ShowNoWdsWarning();
            if (!IsWdsInstalled())
            {
                return false;
            }
            lastUsedReverseTagAutoAssignmentSuggestions = reverseTagAutoAssignmentSuggestions;
            object item = null;
            try
            {
                item = taggerModel.GetTopItem();
                if (item == null)
                {
                    return false;
                }
                // Whether the item lies in the sent folder is passed as the flag that picks
                // recipients for person-based suggestions.
                UpdateSuggestionsFromItem(item, reverseTagAutoAssignmentSuggestions,
                                          OutlookItemGetPropertiesHelper.IsItemInSentFolder(item),
                                          showPrimarySuggestions);
            }
            finally
            {
                // Runs even if population throws, so the COM item fetched above is released on
                // every path.
                Utils.ReleaseCOMIfNotNull(item);
            }
            return true;
        }

        private void ShowNoWdsWarning()
        {
            suggestionsPanel.WdsState = wdsInstallState;
        }

        private bool IsWdsInstalled()
        {
            return wdsInstallState.Available;
        }

        /// <summary>
        /// Pushes the search state to the panel only when search is unavailable.
        /// </summary>
        public bool CheckWdsAvailable()
        {
            bool x = IsWdsInstalled();
            if (!x)
            {
                ShowNoWdsWarning();
            }
            return x;
        }

        /// <summary>
        /// Public entry for callers that already hold an item. It skips the search check, and
        /// releasing the item is left to the caller.
        /// </summary>
        public void UpdateSuggestionsFromItem(object item, bool reverseTagAutoAssignmentSuggestions,
                                              bool useRecipientForMostUsedTagsWithPersonSuggestions, bool showPrimarySuggestions)
        {
            lastUsedReverseTagAutoAssignmentSuggestions = reverseTagAutoAssignmentSuggestions;
            ToggleProEditionRestrictionVisibility(IsProEdition());
            if (IsProEdition())
            {
                PopulateSuggestions(item, reverseTagAutoAssignmentSuggestions, useRecipientForMostUsedTagsWithPersonSuggestions, showPrimarySuggestions);
            }
        }

        /// <summary>
        /// A null item clears the panel. Primary mode adds most-used tags inside an update bracket
        /// and starts the person search. Secondary mode appends its results without clearing what
        /// is already shown.
        /// </summary>
        private void PopulateSuggestions(object item, bool reverseTagAutoAssignmentSuggestions, bool useRecipientForMostUsedTagsWithPersonSuggestions, bool showPrimarySuggestions)
        {
            log.Info("PopulateSuggestions entered");
            if (item == null)
            {
                suggestionsPanel.ClearAllSuggestions();
                return;
            }
            if (showPrimarySuggestions)
            {
                var mostUsedTags = Dorsaren.Domain.Suggestions.MostUsedTags.GetInstance();
                suggestionsPanel.BeginUpdateWithoutClearingControls();
                suggestionsPanel.Add(mostUsedTags.Get());
                suggestionsPanel.EndUpdateWithoutClearingControls();

                // Async
                var mostUsedTagsWithPersonImpl = Dorsaren.Domain.Suggestions.MostUsedTagsWithPerson.GetInstance();
                // The handler is attached before GetAsync starts, so the completion cannot be
                // missed. The completion handler detaches it again, one attachment per request.
                mostUsedTagsWithPersonImpl.GetAsyncCompleted += mostUsedTagsWithPerson_GetAsyncCompleted;
                mostUsedTagsWithPersonImpl.GetAsync(item, useRecipientForMostUsedTagsWithPersonSuggestions);
                suggestionsPanel.AddedPrimarySuggestions = true;
            }
            else
            {
                suggestionsPanel.Add(
                    Domain.TagAutoAssignment.TagAutoAssignments.GetMatches(item, reverseTagAutoAssignmentSuggestions));
                suggestionsPanel.Add(Domain.ContentSuggestions.Get(item));
                suggestionsPanel.AddedSecondarySuggestions = true;
            }
        }

        private void mostUsedTagsWithPerson_GetAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var mostUsedTagsWithPersonImpl = Dorsaren.Domain.Suggestions.MostUsedTagsWithPerson.GetInstance();
            mostUsedTagsWithPersonImpl.GetAsyncCompleted -= mostUsedTagsWithPerson_GetAsyncCompleted;
            // A failed search, or a result of another type (cast with "as"), reaches Add as null.
            suggestionsPanel.Add((e.Error == null && !e.Cancelled) ? e.Result as C5.TreeSet<Dorsaren.Domain.Suggestions.WeightedTag> : null);
        }

        /// <summary>
        /// Passing false loads secondary suggestions for the current item, reusing the last reverse
        /// flag.
        /// </summary>
        private void suggestionsPanel_ShowMoreClicked(object sender, EventArgs e)
        {
            UpdateSuggestionsFromModel(lastUsedReverseTagAutoAssignmentSuggestions, false);
        }

        private void ToggleProEditionRestrictionVisibility(bool hidden)
        {
            suggestionsPanel.EnableProEditionRestriction = !hidden;
        }

        /// <summary>
        /// Set by suggestion clicks and by TagsChanged; cleared only when OnLostFocus actually
        /// applies the tags.
        /// </summary>
        bool haveUnsavedTagsChanges = false;

        private void tagSuggestionsPanel_TagsClicked(object sender, Dorsaren.Domain.TagsInteractedEventArgs args)
        {
            haveUnsavedTagsChanges = true;
            tagger1.AddTags(args.InteractedTags);
            tagger1.Focus();
        }

        /// <summary>
        /// Selection changes are ignored while the panel is collapsed, so no search work runs for a
        /// hidden panel.
        /// </summary>
        private void taggerModel_SelectionChanged(object sender, EventArgs e)
        {
            if (ControlVisible())
            {
                ShowPrimarySuggestions();
            }
        }

        /// <summary>
        /// A panel height above 22 px counts as expanded. For example, the designer height of 60
        /// passes, and a panel shrunk to 22 does not.
        /// </summary>
        private bool ControlVisible()
        {
            return suggestionsPanel.Height > 22;
        }

        /// <summary>
        /// The secondary flag is reset only when the primary fetch succeeded; otherwise the panel's
        /// flags stay as they were.
        /// </summary>
        public void ShowPrimarySuggestions()
        {
            if (UpdateSuggestionsFromModel(false, true))
            {
                suggestionsPanel.AddedSecondarySuggestions = false;
            }
        }

        /// <summary>
        /// Hides Control.Focus and sends focus to the editor, but only for callers using this
        /// class's type; a Control-typed reference still calls the base method.
        /// </summary>
        public new void Focus()
        {
            tagger1.Focus();
        }

        private void OnDependantFormOpened()
        {
            if (DependantFormOpened != null) DependantFormOpened(this, null);
        }

        private void OnDependantFormClosed()
        {
            if (DependantFormClosed != null) DependantFormClosed(this, null);
        }

        /// <summary>
        /// Forces the most-used cache to expire before reloading, so Refresh shows fresh counts.
        /// </summary>
        private void suggestionsPanel_RefreshClicked(object sender, EventArgs e)
        {
            var mostUsedTagsImpl = Dorsaren.Domain.Suggestions.MostUsedTags.GetInstance();
            mostUsedTagsImpl.ForceExpire();
            UpdateSuggestionsFromModel(lastUsedReverseTagAutoAssignmentSuggestions, true);
        }

        /// <summary>
        /// Nothing is saved while a dependent form or suggestion popup is open. The unsaved flag
        /// then stays set and the next call retries. Unknown tags are added to the personal tags
        /// first, so their presence can be passed on when pending actions are executed.
        /// </summary>
        public void OnLostFocus()
        {
            bool dontBotherRunningTagActions = false;

            log.Info("EnsureAddedTagsSaved");
            if (haveUnsavedTagsChanges || tagger1.Edited)
            {
                if (!tagger1.DependantFormOpened && !tagger1.ShowingPopupSuggestions)
                {
                    haveUnsavedTagsChanges = false;
                    bool anyUnrecognizedTags = tagger1.AddUnrecognizedTagsToPersonalTags();
                    if (taggerModel != null)
                    {
                        taggerModel.ApplyTags(tagger1.TagsString, /* DelayExecutePendingTagActions */ false,
                                              dontBotherRunningTagActions);
                        if (!DontAllowTagActionsToRun)
                        {
                            taggerModel.ExecutePendingTagsActions(anyUnrecognizedTags);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Persists newly added unknown tags at once without applying them to the item; returns
        /// whether there were any.
        /// </summary>
        public bool HandleUnrecognizedTags()
        {
            bool anyUnrecognizedTags = tagger1.AddUnrecognizedTagsToPersonalTags();
            if (anyUnrecognizedTags)
            {
                tagger1.DiffAndPersistTagsNow(/* applyNow */ false);
            }
            return anyUnrecognizedTags;
        }

        /// <summary>
        /// Detaches from the model before the normal component disposal.
        /// </summary>
        void IDisposable.Dispose()
        {
            DisconnectFromSelectionChangeEvent();
            Dispose();
        }

        /// <summary>
        /// Stays 0 or 1: Connect only subscribes from 0 and Disconnect only unsubscribes above 0,
        /// so at most one handler is attached.
        /// </summary>
        int selectionChangeEventCounter = 0;

        private void ConnectToSelectionChangeEvent()
        {
            if (selectionChangeEventCounter == 0)
            {
                taggerModel.SelectionChanged += taggerModel_SelectionChanged;
                selectionChangeEventCounter++;
            }
        }

        public void OnClosing()
        {
            DisconnectFromSelectionChangeEvent();
            tagger1.DisconnectFromModel();
        }

        /// <summary>
        /// Unsubscribes from whichever model taggerModel holds at the time of the call.
        /// </summary>
        private void DisconnectFromSelectionChangeEvent()
        {
            if (selectionChangeEventCounter > 0)
            {
                taggerModel.SelectionChanged -= taggerModel_SelectionChanged;
                selectionChangeEventCounter--;
            }
        }

        private void tagger1_TagsChanged(object sender, Dorsaren.Domain.TagsChangedEventArgs e)
        {
            haveUnsavedTagsChanges = true;
        }

        /// <summary>
        /// Nudging the panel width up and back forces it to relayout. The editor ends 10 px
        /// narrower than the given width, for example 259 gives 249.
        /// </summary>
        public void ResizeProperly(int width)
        {
            suggestionsPanel.Width = suggestionsPanel.Width + 1;
            suggestionsPanel.Width = suggestionsPanel.Width - 1;
            // Setting the width twice makes the control lay out properly
            tagger1.Width = width - 9;
            tagger1.Width = width - 10;
        }

        public bool ShowCloseButton
        {
            get { return suggestionsPanel.ShowCloseButton; }
            set { suggestionsPanel.ShowCloseButton = value; }
        }

        /// <summary>
        /// The setter mirrors the value into the editor's IsInEditInspector, keeping both in step.
        /// </summary>
        public bool DontAllowTagActionsToRun
        {
            get { return dontAllowTagActionsToRun; }
            set
            {
                dontAllowTagActionsToRun = value;
                tagger1.IsInEditInspector = dontAllowTagActionsToRun;
            }
        }
    }
}
