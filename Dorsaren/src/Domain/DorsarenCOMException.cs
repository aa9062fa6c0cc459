using System;

namespace Dorsaren.Domain
{

    /// <summary>
    /// Derives from ApplicationException, so handlers catching that also catch this; every instance
    /// requires a message.
    /// </summary>
    public class DorsarenCOMException : ApplicationException
    {

        /// <summary>
        /// Creates a DorsarenCOMException without an inner exception.
        /// </summary>
        public DorsarenCOMException(string message) : base(message)
        { }

        /// <summary>
        /// Creates a DorsarenCOMException wrapping an inner exception.
        /// </summary>
        public DorsarenCOMException(string message, Exception innerException) : base(message, innerException)
        {}
    }
}
