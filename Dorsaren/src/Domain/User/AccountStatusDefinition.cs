/*
 * Parses text into AccountStatus ignoring case. Any parse failure, such as null, empty or an
 * unknown name, maps to AccountStatus.NONE.
 */
using System;

namespace Dorsaren.Domain.User
{
    public class AccountStatusDefinition
    {
        public static AccountStatus Parse(string value)
        {
            try
            {
                return (AccountStatus)Enum.Parse(typeof(AccountStatus), value, true);
            }
            catch
            {
                return AccountStatus.NONE;
            }
        }
    }
}
