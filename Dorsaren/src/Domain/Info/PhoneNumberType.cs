namespace Dorsaren.Domain.Info
{
    /// <summary>
    /// Kind of a phone number found in a mail; Invalid marks a number that could not be read.
    /// </summary>
    public enum PhoneNumberType
    {
        Invalid = 0,
        Office,
        Mobile,
        Home,
        Fax,
        TollFree
    }
}
