/*
 * Tracks the license edition and remaining demo days, using a license file or a trial record kept
 * under the current user's registry hive. SetupMailManager writes an encrypted, timestamped record
 * under a subkey and value name that are themselves stored encrypted. It leaves an existing value
 * in place, so the first record is kept. InitializeMailManager prefers a license file: when it
 * validates, Upgrade switches to Pro; when validation fails and an activation code is set,
 * reactivation starts asynchronously. Without a license file, InitializeTrial reads the record
 * back and computes the days left. LocalizeText and TranslateText are the TripleDES encrypt and
 * decrypt helpers used by both paths.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using log4net;
using Microsoft.Win32;
using Dorsaren.Domain.License;

namespace Dorsaren.Domain.Mailer
{
    public class MailManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// InitializeTrial treats this as the window length in days: a record younger than this
        /// yields DemoDaysLeft equal to this value minus its age.
        /// </summary>
        private const int MailUtcOffset = 30;

        /// <summary>
        /// With these defaults DemoIsOver is true (ProEdition false, FreeEdition true, 0 days)
        /// until a valid license or a running trial changes the flags.
        /// </summary>
        public MailManager()
        {
            ProEdition = false;
            FreeEdition = true;
            GroupEdition = true;
            ShowDemoOverForm = true;
            DemoDaysLeft = 0;
        }

        public bool GroupEdition { get; set; }

        public bool ProEdition { get; set; }

        public bool FreeEdition { get; set; }

        public int DemoDaysLeft { get; set; }

        public bool ShowDemoOverForm { get; set; }

        public bool DemoIsOver
        {
            // A running trial sets ProEdition to true, so this is false during the trial whatever
            // DemoDaysLeft holds; an upgrade clears FreeEdition, which also makes it false.
            get { return ProEdition == false && FreeEdition && DemoDaysLeft < 1; }
        }

        public bool IsUpgradedProEdition
        {
            // Separates a licensed Pro edition, where FreeEdition is cleared, from a trial, which
            // sets ProEdition and FreeEdition both to true.
            get { return ProEdition && !FreeEdition; }
        }

        public IClientIdVerifier ClientIdVerifier { get; set; }

        public IActivateLicenseService ActivateLicenseService { get; set; }

        public string ActivationCode { get; set; }

        public void Upgrade()
        {
            ProEdition = true;
            DemoDaysLeft = 0;
            FreeEdition = false;
        }

        public void SetupMailManager()
        {
            //
            // This code inserts a registry key to save trial data
            //
            RegistryKey regkeyCU = Registry.CurrentUser;
            RegistryKey tmpkey = null;
            try
            {
                DateTime RightNow = DateTime.Now;
                // The invariant culture gives a fixed MM/dd/yyyy prefix, which InitializeTrial
                // reads back as the 10 characters after "Mail".
                String RightNowStr = RightNow.ToString(CultureInfo.InvariantCulture);
                // Ten random bytes appended in Base64 make the encrypted record differ even when
                // two records carry the same timestamp.
                byte[] random = new byte[10];

                var cryptoProvider = new RNGCryptoServiceProvider();
                cryptoProvider.GetBytes(random);

                RightNowStr = "Mail" + RightNowStr + Convert.ToBase64String(random);
                byte[] localized
                    = LocalizeText(RightNowStr,
                    Convert.FromBase64String("YOUR_TRIPLEDES_KEY_BASE64"),
                                    Convert.FromBase64String("YOUR_TRIPLEDES_IV_BASE64"));

                // The subkey path and value name are stored encrypted and decrypted with the same
                // key and IV; they must match the ones in InitializeTrial or the record is never
                // found.
                var subkeystr = Convert.FromBase64String("OBeXkmDzfF5eE1kZP7VQePtdIbLHoJA3ozgKy68gaqo61bnACC8Fnl87LHHo8qXwQmOXazcPAqeq6tVYq6BQ4g==");
                String subKeyStr = TranslateText(subkeystr,
                                    Convert.FromBase64String("YOUR_TRIPLEDES_KEY_BASE64"),
                                    Convert.FromBase64String("YOUR_TRIPLEDES_IV_BASE64"));

                var valuenamestr = Convert.FromBase64String("ZnbgdhZWmZS9xdwNmvjeRA==");
                String valuenameStr = TranslateText(valuenamestr,
                                    Convert.FromBase64String("YOUR_TRIPLEDES_KEY_BASE64"),
                                    Convert.FromBase64String("YOUR_TRIPLEDES_IV_BASE64"));
                // CreateSubKey opens the subkey when it exists and creates it otherwise, so a
                // second run reaches the existing value.
                tmpkey = regkeyCU.CreateSubKey(subKeyStr);
                if (tmpkey == null) return;

                String[] names = tmpkey.GetValueNames();
                // A matching value name ends the method without writing, so an earlier record and
                // its start date are never overwritten.
                foreach (String name in names)
                {
                    if (valuenameStr.Equals(name))
                    {
                        return;
                    }
                }
                String localizedbase64 = Convert.ToBase64String(localized);
                tmpkey.SetValue(valuenameStr,localizedbase64);
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the trial record simply stays absent.
                log.Error("Caught!",ex);
            }
            finally
            {
                regkeyCU.Close();
                if (tmpkey != null)
                    tmpkey.Close();
            }
        }

        /// <summary>
        /// Encrypts Data with TripleDES through a CryptoStream over a MemoryStream. WriteLine
        /// appends a line break, which the ReadLine in TranslateText stops at. Errors are logged,
        /// and an empty array is returned.
        /// </summary>
        public static byte[] LocalizeText(String Data, byte[] Key, byte[] IV)
        {
            try
            {
                var InStream = new MemoryStream();

                var tdesCryptProv = new TripleDESCryptoServiceProvider();

                var cryptostream = new CryptoStream(InStream,
                      tdesCryptProv.CreateEncryptor(Key, IV), CryptoStreamMode.Write);

                    var InWriter = new StreamWriter(cryptostream);
                try
                {
                    InWriter.WriteLine(Data);
                    InWriter.Flush();
                    // Closing the writer closes the CryptoStream, which writes the final padded
                    // block; ToArray must come after this, and a MemoryStream still allows ToArray
                    // once closed.
                    InWriter.Close();

                    var localized = InStream.ToArray();

                    return localized;
                }
                catch(Exception ex)
                {
                    log.Error("Caught!",ex);
                }
                finally
                {
                    InWriter.Close();
                    cryptostream.Close();
                    InStream.Close();
                }
            }
            catch (CryptographicException ex)
            {
                log.Error("Caught!",ex);
            }
            return new byte[0];
        }

        /// <summary>
        /// Decrypts Data with TripleDES and returns its first line, so the line break added by
        /// LocalizeText is dropped. Errors are logged, and String.Empty is returned.
        /// </summary>
        public static String TranslateText(byte[] Data, byte[] Key, byte[] IV)
        {
            try
            {
                var InStream = new MemoryStream(Data);

                var tdesCryptProv = new TripleDESCryptoServiceProvider();

                var cryptostream = new CryptoStream(InStream,
                      tdesCryptProv.CreateDecryptor(Key, IV), CryptoStreamMode.Read);

                var OutReader = new StreamReader(cryptostream);
                try
                {
                    String translated = OutReader.ReadLine();
                    return translated;
                }
                catch (Exception ex)
                {
                    log.Error("Caught!",ex);
                }
                finally
                {
                    OutReader.Close();
                    cryptostream.Close();
                    InStream.Close();
                }

            }
            catch (CryptographicException ex)
            {
                log.Error("Caught!",ex);
            }
            return String.Empty;
        }

        /// <summary>
        /// When a license file exists, the trial record is never read, even if validation fails,
        /// and ResetTrialPrompts does not run.
        /// </summary>
        public void InitializeMailManager()
        {
            var licenseStorage = new ClientLicensePersistor();
            string licenseFile = licenseStorage.Load();

            if (! String.IsNullOrEmpty(licenseFile))
            {
                if (!ValidateLicense(licenseFile) && !String.IsNullOrEmpty(ActivationCode))
                {
                    // While reactivation is pending the demo-over form is suppressed; the edition
                    // flags stay at their failed-validation values until the callback reports
                    // success.
                    ShowDemoOverForm = false;
                    ReactivateLicense();
                }

                return;
            }

            InitializeTrial();
        }

        private void ReactivateLicense()
        {
            // The callback is attached before the call so that the asynchronous result reaches
            // AsyncCallback, which upgrades only on success.
            ActivateLicenseService.AsyncCallback = AsyncCallback;
            ActivateLicenseService.ActivateLicense(ActivationCode);
        }

        private void AsyncCallback(bool activated)
        {
            if (activated)
            {
                Upgrade();
            }
        }

        private bool ValidateLicense(string licenseXml)
        {
            var licenseVerifier = new LicenseVerifier();
            // The verifier extracts a client id from the license XML, and ClientIdVerifier, which
            // must be set beforehand, decides whether it belongs to this client.
            string clientId = licenseVerifier.Verify(licenseXml);

            if (ClientIdVerifier.Verify(clientId))
            {
                Upgrade();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves the default flags, meaning the demo is over, when the record is missing, lacks
        /// the "Mail" prefix or is 30 or more days old.
        /// </summary>
        private void InitializeTrial()
        {
            //
            // This code retrieves (if possible) mail trial data from the registry
            //
            var subkeystr = Convert.FromBase64String("OBeXkmDzfF5eE1kZP7VQePtdIbLHoJA3ozgKy68gaqo61bnACC8Fnl87LHHo8qXwQmOXazcPAqeq6tVYq6BQ4g==");
            String subKeyStr = TranslateText(subkeystr,
                                Convert.FromBase64String("YOUR_TRIPLEDES_KEY_BASE64"),
                                Convert.FromBase64String("YOUR_TRIPLEDES_IV_BASE64"));

            var valuenamestr = Convert.FromBase64String("ZnbgdhZWmZS9xdwNmvjeRA==");
            String valueNameStr = TranslateText(valuenamestr,
                                Convert.FromBase64String("YOUR_TRIPLEDES_KEY_BASE64"),
                                Convert.FromBase64String("YOUR_TRIPLEDES_IV_BASE64"));

            RegistryKey regkeyCU = Registry.CurrentUser;
            RegistryKey tmpkey = regkeyCU.OpenSubKey(subKeyStr);
            try
            {
                // These early returns still run the finally block, but they skip ResetTrialPrompts
                // at the end of the method.
                if (tmpkey == null) return;
                var mailstr = (String)tmpkey.GetValue(valueNameStr);
                if (String.IsNullOrEmpty(mailstr)) return;

                var mailbytes = Convert.FromBase64String(mailstr);
                String mailstr2 = TranslateText(mailbytes,
                                Convert.FromBase64String("YOUR_TRIPLEDES_KEY_BASE64"),
                                Convert.FromBase64String("YOUR_TRIPLEDES_IV_BASE64"));
                if (mailstr2.StartsWith("Mail"))
                {
                    // Skips the four-character "Mail" prefix and parses only the 10-character date
                    // part, so the time of day is ignored.
                    DateTime when = DateTime.Parse(mailstr2.Substring(4, 10), CultureInfo.InvariantCulture);
                    DateTime now = DateTime.Now;
                    TimeSpan span = now - when;
                    // Example: a record 12 days old gives 12 < 30 and DemoDaysLeft 18; a future
                    // date gives a negative age, which Math.Max clamps to 0, giving 30.
                    int days = span.Days;
                    if (days < MailUtcOffset)
                    {
                        FreeEdition = true;
                        ProEdition = true;
                        DemoDaysLeft = MailUtcOffset - Math.Max(days, 0);
                    }
                }
            }
            finally
            {
                if (tmpkey != null)
                    tmpkey.Close();
                regkeyCU.Close();
            }

            ResetTrialPrompts();
        }

        private void ResetTrialPrompts()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            // Switches both prompts back on when the demo-over prompt was turned off but
            // DemoIsOver is currently false.
            if (!config.ShowDemoOverPrompt && !DemoIsOver)
            {
                config.ShowDemoOverPrompt = true;
                config.ShowTrialInProgressPrompt = true;
            }
        }
    }
}
