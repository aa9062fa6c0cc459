using System;
using Dorsaren.Domain;

namespace Dorsaren.Forms.Info
{
    /// <summary>
    /// Event data whose properties all have public setters, so they can be filled after
    /// construction.
    /// </summary>
    public class ContactSelectedEventArgs : EventArgs
    {
        public string Name { get; set; }
        public EmailAddress EmailAddress { get; set; }
        public string SelectedItemEntryID { get; set; }
    }
}
