/*
 * Formats MailLink arguments as their Address in string.Format-style calls; any other argument,
 * including null, becomes an empty string, and the format text is ignored.
 */
using System;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain
{
    class MailLinkFormatter : System.IFormatProvider, System.ICustomFormatter
    {
        #region IFormatProvider Members

        /// <summary>
        /// Returns itself for every requested type, so it also acts as its own ICustomFormatter.
        /// </summary>
        public object GetFormat(Type type)
        {
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            MailLink link = arg as MailLink;
            if (link != null)
                return link.Address;
            return string.Empty;
        }

        #endregion
    }
}
