namespace Dorsaren
{
    /// <summary>
    /// Outlook's numbers for message importance and recipient type, for comparing the plain ints
    /// that late-bound and Redemption calls return.
    /// </summary>
    public static class OlConstants
    {
        public const int olImportanceLow = 0;
        public const int olImportanceNormal = 1;
        public const int olImportanceHigh = 2;

        public const int olTO = 1;
        public const int olCC = 2;
    }
}
