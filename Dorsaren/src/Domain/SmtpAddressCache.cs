/*
 * Stores an SmtpAddressLookup as XML in the user data folder. Load returns a new empty lookup when
 * no file exists and otherwise deserializes the file; Save overwrites it. Both get the path from
 * GetFileLocation, which reads the configured user data location on every call.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Dorsaren.Domain
{
    public class SmtpAddressCache
    {
        private static readonly string localUserConfigFilename = "addressCache.xml";

        public static SmtpAddressLookup Load()
        {
            if (!File.Exists(GetFileLocation()))
            {
                return new SmtpAddressLookup();
            }

            // The serializer namespace here must stay identical to the one in Save so that files
            // written by Save can be read back.
            XmlSerializer ser =
                new XmlSerializer(typeof (SmtpAddressLookup), "http://www.zaltefen.net/dorsaren");
            using (TextReader reader =
                new StreamReader(GetFileLocation(), false))
            {
                return (SmtpAddressLookup) ser.Deserialize(reader);
            }
        }

        public static void Save(SmtpAddressLookup cache)
        {
            XmlSerializer ser =
                new XmlSerializer(typeof (SmtpAddressLookup), "http://www.zaltefen.net/dorsaren");

            using (TextWriter writer =
                new StreamWriter(GetFileLocation(), false))
            {
                ser.Serialize(writer, cache);
            }
        }

        private static string GetFileLocation()
        {
            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            String userDataFolder = appConfig.UserDataLocation;
            return Path.Combine(userDataFolder, localUserConfigFilename);
        }
    }
}
