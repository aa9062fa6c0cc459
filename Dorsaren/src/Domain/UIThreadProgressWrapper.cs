/*
 * Wraps another IProgressCallback and forwards title, message, cancel, reset and finish calls
 * unchanged. Only Increment and Maximum are scaled by factor, so the wrapped bar still fills up.
 * The constructor captures Outlook's active window, and RefreshUI repaints that window together
 * with the progress form.
 */
using System.Reflection;
using log4net;
using System.Windows.Forms;
using Dorsaren.Forms;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Wraps a progress control and passes every call on to it.
    /// 
    /// Increments are batched: only every fourth call is passed on, and the
    /// maximum is scaled down to match.
    /// </summary>
    public class UIThreadProgressWrapper : IProgressCallback
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IProgressCallback progress;
        private int count;
        private OutlookWin32Window outlook;

        private int factor = 4;

        public UIThreadProgressWrapper(IProgressCallback progress)
        {
            this.progress = progress;

            // it's always the outlook window from which the progress bar started
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            // The window that is active at construction time is the one RefreshUI updates, so
            // create the wrapper while the starting Outlook window is active.
            outlook = new OutlookWin32Window(addinModule.OutlookApp.ActiveWindow());
        }

        public void Finished(bool activateOwner)
        {
            progress.Finished(activateOwner);
        }

        public bool IsCancelled
        {
            get { return progress.IsCancelled; }
        }

        public string Title
        {
            get { return progress.Title; }
            set { progress.Title = value; }
        }

        public string Message
        {
              get { return progress.Message; }
              set { progress.Message = value; }
         }

        public int Maximum
        {
            // Returns the scaled value, so after setting 10 this reads 2, not 10.
            get { return progress.Maximum; }

            // Integer division drops the remainder: setting 10 stores 2, and ten Increment calls
            // pass on 2, leaving count at 2.
            set { progress.Maximum = value / factor; }
        }

        public void Increment()
        {
            count++;

            if (count % factor == 0)
            {
                progress.Increment();
                count = 0;
            }
        }

        public void Reset()
        {
            // Clearing count keeps leftover calls from an earlier run from advancing the new run
            // early.
            count = 0;
            progress.Reset();
        }

        public void Cancel()
        {
            progress.Cancel();
        }

        public Form ProgressControl
        {
            get { return progress.ProgressControl; }
        }

        public void RefreshUI()
        {
            Form form = ProgressControl;
            if (form != null)
            {
                form.Update();
            }
            // The Outlook window is updated even when there is no progress form.
            outlook.Update();
        }
    }
}
