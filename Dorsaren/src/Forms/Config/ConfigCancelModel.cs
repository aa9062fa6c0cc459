/*
 * Holds a cancel-availability flag that starts false and changes only through ForceSave, which
 * clears it and raises a change notification so bound views re-read CanCancel.
 */
using System.ComponentModel;

namespace Dorsaren.Forms.Config
{
    public class ConfigCancelModel : ICancellable, INotifyPropertyChanged
    {
        private bool canCancel;

        public void ForceSave()
        {
            canCancel = false;
            // The string must match the CanCancel property name, or bindings will not refresh.
            OnPropertyChanged("CanCancel");
        }

        public bool CanCancel
        {
            get { return canCancel; }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
