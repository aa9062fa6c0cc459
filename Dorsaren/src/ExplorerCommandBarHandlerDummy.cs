using AddinExpress.MSO;
using AddinExpress.OL;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Tagging;
using Dorsaren.Model.Tagger;

namespace Dorsaren
{
	public class ExplorerCommandBarHandlerDummy : IExplorerCommandBarHandler
	{
		public bool Created
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Plain auto-property: the value set is only stored and read back, and nothing in this
		/// class uses it.
		/// </summary>
		public ADXCommandBarButton StatusMessageButton { get; set; }

		public void SetDorsarenFilterPaneViewState(bool hidden) { }
		public void SetDorsarenInfoPaneViewState(ADXOlExplorerLayout position) { }
		public void SetDorsarenFilterPanePositionState(ADXOlExplorerLayout position) { }
		public void SetDorsarenReaderPaneViewState(ADXOlExplorerLayout position) { }

		public void SetFilterButtonDown() { }
		public void SetFilterButtonUp() { }

		public TaggerPosition ShowTagger()
		{
			return TaggerPosition.Off;
		}

		public void ResizeTaggerWidth() { }
		public void OpenFloatingConversationReader(bool makeItReadingPaneView) { }

		public void ShowConfigForm() { }
		public void OpenTaggerWithSuggestions() { }

		public void SetExplorerTaggerModel(TaggerModel model) { }

		public void RefreshExplorerCommandBar() { }
		public void RefreshTooltipsFromConfiguration() { }

		public void UpdateVersionStatus(UpdateCheck check) { }

		public void SetMutedConversationState(bool isDown) { }
		public void ToggleMuteConversationEnabled(bool enabled) { }

		public void StartupFinished() { }
	}
}
