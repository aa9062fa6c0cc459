using System;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Error flags from loading information from a Dorsaren Association Server
    /// These values are only valid after the LoadFromServerComplete event has fired
    /// </summary>
    public class LoadFromServerCompletedEventArgs : System.EventArgs
    {
        public LoadDataError Errors;
    }
}
