using System.Windows.Forms;
using AddinExpress.MSO;

namespace Dorsaren.Forms
{
	/// <summary>
	/// Implements IProgressCallback but without any UI
	/// </summary>
	public class HeadlessProgressCallback : IProgressCallback
	{
		/// <summary>
		/// Set only by Cancel and never reset, so once cancelled this instance stays cancelled,
		/// even after Reset.
		/// </summary>
		private bool cancelled;

		#region ProgressCallback Members

		/// <summary>
		/// Informs callback it has finished its work and can close the UI
		/// </summary>
		/// <param name="activateOwner">Activate owner after closing UI or not</param>
		public void Finished(bool activateOwner)
		{

			// Do nothing
		}

		/// <summary>
		/// Is callback cancelled?
		/// </summary>
		public bool IsCancelled
		{
			get { return this.cancelled; }
		}

		/// <summary>
		/// Title on callback UI
		/// </summary>
		public string Title
		{
			get
			{
				// With no UI to show it, the title is always empty and anything assigned is
				// discarded.
				return string.Empty;
			}
			set
			{
				// Do nothing
			}
		}

		/// <summary>
		/// Message on callback UI
		/// </summary>
		public string Message
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// Do nothing
			}
		}
		
		/// <summary>
		/// Maximum value for progress bar
		/// </summary>
		public int Maximum
		{
			get
			{
				// Always 0 whatever is assigned, so callers cannot read back a maximum they set.
				return 0;
			}
			set
			{

				// Do nothing
			}
		}
		/// <summary>
		/// Increment progress bar
		/// </summary>
		public void Increment()
		{
			// Do nothing
		}
		/// <summary>
		/// Resets the progress bar
		/// </summary>
		public void Reset()
		{
			// Do nothing
		}
		
		/// <summary>
		/// Cancels the process
		/// </summary>
		public void Cancel()
		{
			this.cancelled = true;
		}

		/// <summary>
		/// Returns reference to progress control on form
		/// </summary>
		public Form ProgressControl
		{
			// Always null, so callers must not use this as an owner window or dereference it.
			get { return null; }
		}

		/// <summary>
		/// Intentionally empty; there is no UI to refresh.
		/// </summary>
		public void RefreshUI()
		{
		}

		#endregion

	}
}
