/*
 * Holds an update-check record: a client version string and an update URI that XML serialization
 * keeps, plus Verified and UpdateAvailable, which it ignores. UpdateAvailable compares the client
 * version with the running assembly's version.
 */
using System;
using System.Reflection;
using log4net;

namespace Dorsaren.Domain.Config {
    public class UpdateCheck {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string clientVersion;

        public string ClientVersion {
            get { return clientVersion; }
            set { clientVersion = value; }
        }

        private string updateUri;

        public string UpdateUri {
            get { return updateUri; }
            set { updateUri = value; }
        }

        private bool verified;

        [System.Xml.Serialization.XmlIgnore]
        public bool Verified {
            get { return verified; }
            set { verified = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool UpdateAvailable {
            get {
                if (String.IsNullOrEmpty(clientVersion)) {
                    return false;
                }
            
                Version updateVersion;
                try {
                    updateVersion = new Version(clientVersion);
                } catch (Exception ex) {
                    log.Error(string.Format("Invalid client version: {0}", clientVersion), ex);
                    return false;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                Version assemblyVersion = assembly.GetName().Version;
                return updateVersion > assemblyVersion;
            }
        }
    }
}
