/*
 * Checks the XML digital signature on a license document against an RSA public key stored as a
 * resource in the assembly. When the signature holds, returns the inner text of the first ClientId
 * element. If the key can't be loaded, no signature can be read, or the signature is invalid, the
 * problem is logged and an empty string is returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using log4net;

namespace Dorsaren.Domain.License
{
    public class LicenseVerifier
    {
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public String Verify(String licenseXml)
        {
            String publicKeyXml = String.Empty;
            try
            {
                Stream keyStream = typeof(LicenseVerifier).Assembly.GetManifestResourceStream(
                    "Dorsaren.Domain.License.PublicKey.xml");
                StreamReader keyReader = new StreamReader(keyStream);
                publicKeyXml = keyReader.ReadToEnd();
                keyReader.Close();
            }
            catch (Exception exception)
            {
                log.Error("Error loading public key", exception);
                return String.Empty;
            }
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKeyXml);

            StringReader licenseReader = new StringReader(licenseXml);
            XmlDocument licenseDoc = new XmlDocument();
            // Clearing the resolver stops Load from fetching external DTDs or entities named in
            // the license text.
            licenseDoc.XmlResolver = null;
            licenseDoc.Load(licenseReader);

            SignedXml signedLicense = new SignedXml(licenseDoc);
            XmlNode signatureElement;
            try
            {
                // Only the first Signature element in the XML-DSig namespace is used. If there is
                // none, the indexer returns null, LoadXml throws, and the catch below returns an
                // empty string.
                signatureElement = licenseDoc.GetElementsByTagName(
                    "Signature", SignedXml.XmlDsigNamespaceUrl)[0];
                signedLicense.LoadXml((XmlElement)signatureElement);
            }
            catch (Exception exception)
            {
                log.Error("Error reading digital signature", exception);
                return String.Empty;
            }
            if (!signedLicense.CheckSignature(rsa))
            {
                log.Error("Digital signature not valid");
                return String.Empty;
            }
            // ClientId is found by plain tag name anywhere in the document, and only after the
            // signature has passed.
            XmlNode clientIdElement = licenseDoc.GetElementsByTagName("ClientId")[0];
            return clientIdElement.InnerText;
        }
    }
}
