/*
 * Holds per-explorer state: a TaggerModel created in Explorer mode, and a selection-change event
 * that callers raise through FireSelectionChangeEvent, which does nothing when no handler is
 * attached.
 */
using Dorsaren.Model.Tagger;

namespace Dorsaren
{
    public class ExplorerInstanceData
    {
        public event OutlookExplorerSelectionChangeEventHandler SelectionChangeEvent;
		private TaggerModel taggerModel;

        public ExplorerInstanceData()
        {
            taggerModel = new TaggerModel();
			taggerModel.Mode = TaggerModel.TaggerModelMode.Explorer;
        }

		public TaggerModel GetTaggerModel()
		{
			return taggerModel;
		}
		
		public void FireSelectionChangeEvent(OutlookExplorerSelectionChangeEventArgs e)
		{
			if (SelectionChangeEvent != null)
			{
				SelectionChangeEvent(this, e);
			}
		}
    }
}
