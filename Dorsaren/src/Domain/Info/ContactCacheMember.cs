namespace Dorsaren.Domain.Info
{
    /// <summary>
    /// Represents a contact name and email address
    /// </summary>
    public class ContactCacheMember
    {
        private string name;
        private EmailAddress email;

        /// <summary>
        /// Create new object with name and email address
        /// </summary>
        internal ContactCacheMember(string name, EmailAddress email)
        {
            this.name = name;
            this.email = email;
        }

        /// <summary>
        /// Name of the contact
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// SMTP Email address of the Contact
        /// </summary>
        public EmailAddress Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
            }
        }
    }
}
