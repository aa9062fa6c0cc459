using System.Text.RegularExpressions;

namespace Dorsaren.Forms.Validation
{
    /// <summary>
    /// Checks on text the user enters in forms.
    /// </summary>
    public static class FormValidations
    {
        /// <summary>
        /// One @ with a local part and a dotted domain, no spaces: "ann@example.org" passes,
        /// "ann@example" and "ann example.org" do not. Null and empty text fail.
        /// </summary>
        private static readonly Regex emailAddress = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$");

        public static bool IsEmailAddress(string text)
        {
            return !string.IsNullOrEmpty(text) && emailAddress.IsMatch(text.Trim());
        }
    }
}
