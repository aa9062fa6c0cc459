/*
 * Stores and reads the license XML as license.xml in the user data folder given by
 * ApplicationConfiguration. Save creates that folder when it is missing and overwrites any
 * existing file. Load returns an empty string when no file exists, so callers must treat empty as
 * no stored license.
 */
using System;
using System.IO;
using AddinExpress.MSO;

namespace Dorsaren.Domain.License
{
    public class ClientLicensePersistor
    {
        private const string licenseName = "license.xml";
 
        public void Save(string licenseXml)
        {
            string path = GetUserConfigLocation();
            // Only Save creates the folder; Load just checks for the file.
            CheckPathExists(path);
            string filepath = Path.Combine(path, licenseName);
            using (StreamWriter sw = new StreamWriter(filepath))
            {
                sw.Write(licenseXml);
            }
        }

        public string Load()
        {
            string path = GetUserConfigLocation();
            string filepath = Path.Combine(path, licenseName);
            // A missing file is not treated as an error here.
            if (!File.Exists(filepath))
            {
                return String.Empty;
            }

            using (StreamReader sr = new StreamReader(filepath))
            {
                string licenseXml = sr.ReadToEnd();
                return licenseXml;
            }
        }

        private static void CheckPathExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        private string GetUserConfigLocation()
        {
            return ApplicationConfiguration.GetInstance().UserDataLocation;
        }
    }
}
