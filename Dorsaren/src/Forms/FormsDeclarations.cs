namespace Dorsaren.Forms
{
    using System.Xml.XPath;
	using System.Windows.Forms;
    using Inf;
    using log4net;
    using Dorsaren.Model.Config.Groups;

	///<summary>
	/// Extended dialog results.
	///</summary>
	public enum DialogResultEx
	{
		/// <summary>
		/// Values follow alphabetical order, not Windows Forms DialogResult (where None is 0 and OK
		/// is 1). Convert by name or an explicit mapping, never by casting.
		/// </summary>
		Abort = 0,
		Cancel = 1,
		Ignore = 2,
		No = 3,
		NoToAll = 4,
		None = 5,
		OK = 6,
		Retry = 7,
		Yes = 8,
		YesToAll = 9,
		/// <summary>
		/// YesAndAction has no Windows Forms DialogResult counterpart.
		/// </summary>
		YesAndAction = 10,
	}

	///<summary>
	/// Extended message box button sets.
	///</summary>
	public enum MessageBoxButtonsEx
	{
		/// <summary>
		/// Numbers differ from Windows Forms MessageBoxButtons (where OK is 0), so a direct cast
		/// would pick the wrong button set.
		/// </summary>
		AbortRetryIgnore = 0,
		OK = 1,
		OKCancel = 2,
		RetryCancel = 3,
		YesNo = 4,
		YesNoCancel = 5,
		/// <summary>
		/// The two ToAll button sets have no Windows Forms equivalent and need their own handling.
		/// </summary>
		YesYesToAllNoNoToAll = 6,
		YesYesToAllNoNoToAllCancel = 7,
	}

	///<summary>
	/// Delegate we call to executes periodic worker tasks and tasks between progress dialog runs.
	///</summary>
	public delegate void ProgressWorker(IProgressCallback progressCallback);

	///<summary>
	/// Handles a change of tags.
	///</summary>
	public delegate void TagsChangedEventHandler(object sender, Dorsaren.Domain.TagsChangedEventArgs e);

	/// <summary>
	/// Interface to use to communicate with the progress UI.
	/// </summary>
	public interface IProgressCallback
	{
		/// <summary>
		/// Called when we are finished.
		/// </summary>
		/// <param name="activateOwner">True to reactivate the owner window.</param>
		void Finished(bool activateOwner);

		/// <summary>
		/// True when we have been cancelled.
		/// </summary>
		bool IsCancelled { get; }

		/// <summary>
		/// Set or clears the title.
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// Sets or clears the message.
		/// </summary>
		string Message { get; set; }

		/// <summary>
		/// Gets or sets the maximum progress range.
		/// </summary>
		int Maximum { get; set; }

		/// <summary>
		/// Increments the progress position by one.
		/// </summary>
		void Increment();

		/// <summary>
		/// Resets the progress position to zero.
		/// </summary>
		void Reset();

		/// <summary>
		/// Cancels the current operation.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Gets the progress callback control.
		/// </summary>
		Form ProgressControl { get; }

		/// <summary>
		/// Forcefully refreshes the UI.
		/// </summary>
		void RefreshUI();
	}
}
