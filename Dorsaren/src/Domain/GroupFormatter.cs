/*
 * Formats Group objects by substituting the name, email and current user's role into tokens in a
 * format string. It serves as its own format provider, so a String.Format call given an instance
 * routes every format item to Format.
 */
using System;
using System.Collections.Generic;
using Dorsaren.Domain.Group;
using static Dorsaren.Domain.Group.RoleDefinition;

namespace Dorsaren.Domain
{
    class GroupFormatter : IFormatProvider, ICustomFormatter
    {
        private const String nameToken = "<%Name%>";
        private const String emailToken = "<%Email%>";
        private const String myRoleToken = "<%MyRole%>";

        /// <summary>
        /// Null when the parameterless constructor is used, in which case the role token is left as
        /// written.
        /// </summary>
        private readonly Dictionary<Group.Group, Role> myRolesLookup;

        public GroupFormatter()
        {
        }

        public GroupFormatter(Dictionary<Group.Group, Role> myRolesLookup)
        {
            this.myRolesLookup = myRolesLookup;
        }

        public object GetFormat(Type formatType)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Any argument that is not a Group, including null, formats as an empty string.
            var group = arg as Group.Group;
            if (group != null)
            {
                if (!string.IsNullOrEmpty(format))
                {
                    // With the format "<%Name%> (<%Email%>)", a group named Sales formats as
                    // "Sales (" followed by its email address and ")".
                    format = format.Replace(nameToken, group.Name);
                    format = format.Replace(emailToken, group.Email.Address);
                    if (myRolesLookup != null)
                    {
                        if (myRolesLookup.ContainsKey(group))
                        {
                            format = format.Replace(myRoleToken, myRolesLookup[group].ToString());
                        }
                        else
                        {
                            // A group missing from the lookup shows the NONE role.
                            format = format.Replace(myRoleToken, Role.NONE.ToString());
                        }
                    }
                    return format;
                }
                // With no format string, only the name is returned.
                return group.Name;
            }
            return "";
        }
    }
}
