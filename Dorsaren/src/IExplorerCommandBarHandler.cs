/*
 * Gives the add-in one set of calls for the explorer's Dorsaren toolbar: setters that mirror pane
 * positions and button states onto it, and calls that open the tagger, reader or settings, or that
 * refresh its captions, tooltips and update status.
 */
using AddinExpress.MSO;
using AddinExpress.OL;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Tagging;
using Dorsaren.Model.Tagger;

namespace Dorsaren
{
	/// <summary>
	/// The explorer's Dorsaren toolbar: a ribbon tab (Outlook 2010 and later), command bars
	/// (Outlook 2003, 2007) or a dummy that does nothing.
	/// </summary>
	public interface IExplorerCommandBarHandler
	{
		bool Created { get; }
		ADXCommandBarButton StatusMessageButton { get; }

		/// <summary>
		/// Only the filter pane's visibility is a plain flag; the other pane calls take an
		/// ADXOlExplorerLayout position instead.
		/// </summary>
		void SetDorsarenFilterPaneViewState(bool hidden);
		void SetDorsarenInfoPaneViewState(ADXOlExplorerLayout position);
		void SetDorsarenFilterPanePositionState(ADXOlExplorerLayout position);
		void SetDorsarenReaderPaneViewState(ADXOlExplorerLayout position);

		void SetFilterButtonDown();
		void SetFilterButtonUp();

		TaggerPosition ShowTagger();
		void ResizeTaggerWidth();
		void OpenFloatingConversationReader(bool makeItReadingPaneView);

		void ShowConfigForm();
		void OpenTaggerWithSuggestions();

		void SetExplorerTaggerModel(TaggerModel model);

		void RefreshExplorerCommandBar();
		void RefreshTooltipsFromConfiguration();

		void UpdateVersionStatus(UpdateCheck check);

		void SetMutedConversationState(bool isDown);
		void ToggleMuteConversationEnabled(bool enabled);

		void StartupFinished();
	}
}
