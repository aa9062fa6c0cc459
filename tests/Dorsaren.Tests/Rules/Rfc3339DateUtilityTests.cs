/*
 * Checks Rfc3339DateUtility's round trip: UTC times written as wall-clock time with their offset,
 * or with Z, and read back as UTC or local time with fractions kept.
 */
using System;
using System.Globalization;
using Dorsaren.Domain;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>The dates of the server's XML (alerts, invites, messages): RFC 3339 with offsets and fractions.</summary>
    public class Rfc3339DateUtilityTests
    {
        /// <summary>
        /// Example: 12:00 UTC at +330 minutes becomes 17:30+05:30; offsets under an hour keep their
        /// sign, so -30 gives 11:30-00:30.
        /// </summary>
        [Theory]
        [InlineData("2024-03-05T12:00:00", 330, "2024-03-05T17:30:00+05:30")]
        [InlineData("2024-03-05T12:00:00", -210, "2024-03-05T08:30:00-03:30")]
        [InlineData("2024-03-05T12:00:00", -30, "2024-03-05T11:30:00-00:30")]
        [InlineData("2024-03-05T12:00:00", 0, "2024-03-05T12:00:00+00:00")]
        public void UtcIsWrittenAsWallClockTimeWithItsOffsetAndReadBack(string utcText, int offsetMinutes, string expected)
        {
            // The kind is set to Utc by hand because DateTime.Parse of zone-less text gives
            // Unspecified; Kind is asserted separately since DateTime equality compares ticks
            // only.
            DateTime utc = DateTime.SpecifyKind(DateTime.Parse(utcText, CultureInfo.InvariantCulture), DateTimeKind.Utc);
            string text = Rfc3339DateUtility.FormatUtcDateTime(utc, TimeSpan.FromMinutes(offsetMinutes));
            Assert.Equal(expected, text);
            DateTime back = Rfc3339DateUtility.ParseToUtc(text);
            Assert.Equal(utc, back);
            Assert.Equal(DateTimeKind.Utc, back.Kind);
        }

        /// <summary>
        /// A three-digit fraction survives the +05:30 shift (17:30:00.250 becomes 12:00:00.250),
        /// and the one-digit .5 is read as 500 ms.
        /// </summary>
        [Theory]
        [InlineData("2024-03-05T17:30:00.250+05:30", "2024-03-05T12:00:00.250")]
        [InlineData("2024-03-05T12:00:00.5Z", "2024-03-05T12:00:00.500")]
        public void FractionsAndOffsetsAreReadToUtc(string text, string expectedUtc)
        {
            Assert.Equal(expectedUtc, Rfc3339DateUtility.ParseToUtc(text).ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture));
            DateTime local = Rfc3339DateUtility.ParseToLocal(text);
            Assert.Equal(DateTimeKind.Local, local.Kind);
            // The local result must be the same instant as the UTC parse, only expressed in local
            // time.
            Assert.Equal(Rfc3339DateUtility.ParseToUtc(text), local.ToUniversalTime());
        }

        [Fact]
        public void UtcFormatEndsInZ()
        {
            DateTime utc = new DateTime(2024, 3, 5, 7, 8, 9, DateTimeKind.Utc);
            // Without an offset argument the text ends in Z; this time has no milliseconds and is
            // written with no fraction.
            Assert.Equal("2024-03-05T07:08:09Z", Rfc3339DateUtility.FormatUtcDateTime(utc));
            Assert.Equal(utc, Rfc3339DateUtility.ParseToUtc(Rfc3339DateUtility.FormatUtcDateTime(utc)));
        }
    }
}
