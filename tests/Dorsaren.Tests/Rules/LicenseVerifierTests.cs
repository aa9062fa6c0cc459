using Dorsaren.Domain.License;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The licence check fails closed: no public key ships with the add-in, so no licence, signed or not, yields a
    /// client id (Pro features stay off).
    /// </summary>
    public class LicenseVerifierTests
    {
        private const string Signature = "<Signature xmlns='http://www.w3.org/2000/09/xmldsig#'><SignedInfo>"
            + "<CanonicalizationMethod Algorithm='http://www.w3.org/TR/2001/REC-xml-c14n-20010315'/>"
            + "<SignatureMethod Algorithm='http://www.w3.org/2000/09/xmldsig#rsa-sha1'/><Reference URI=''><Transforms>"
            + "<Transform Algorithm='http://www.w3.org/2000/09/xmldsig#enveloped-signature'/></Transforms>"
            + "<DigestMethod Algorithm='http://www.w3.org/2000/09/xmldsig#sha1'/><DigestValue>AAAAAAAAAAAAAAAAAAAAAAAAAAA=</DigestValue>"
            + "</Reference></SignedInfo><SignatureValue>AAAA</SignatureValue></Signature>";

        [Theory]
        [InlineData("<ClientLicense><ClientId>abc</ClientId></ClientLicense>")]
        [InlineData("<ClientLicense><ClientId>abc</ClientId>" + Signature + "</ClientLicense>")]
        public void UnsignedOrTamperedLicenceGivesNoClientId(string licence)
        {
            Assert.Equal(string.Empty, new LicenseVerifier().Verify(licence));
            Assert.Null(typeof(LicenseVerifier).Assembly.GetManifestResourceStream("Dorsaren.Domain.License.PublicKey.xml"));
        }
    }
}
