using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Dorsaren.Settings
{
    /// <summary>
    /// Reads and writes the XML files behind DorsarenSettingsProvider, in the user.config layout:
    /// configuration / userSettings / section / setting[@name, @serializeAs] / value.
    /// User settings live in a roaming and a local file of the user's profile; application
    /// settings are read from the add-in's own config file beside the assembly.
    /// </summary>
    internal class DorsarenSettingsStore
    {
        private const string UserSettingsGroup = "userSettings";
        private const string ApplicationSettingsGroup = "applicationSettings";

        public static string RoamingUserConfigFileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dorsaren", "roaming.user.config"); }
        }

        public static string LocalUserConfigFileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dorsaren", "local.user.config"); }
        }

        private static string ApplicationConfigFileName
        {
            get { return Path.Combine(Utils.GetAssemblyPath(), "Dorsaren.dll.config"); }
        }

        /// <summary>
        /// The stored settings of one section, by name, as <see cref="StoredSetting"/> values.
        /// A missing file or section gives an empty dictionary; a broken file throws a
        /// ConfigurationErrorsException naming it.
        /// </summary>
        public IDictionary ReadSettings(string sectionName, bool isUserScoped, bool isRoaming)
        {
            IDictionary settings = new Hashtable();
            string fileName = isUserScoped ? UserConfigFileName(isRoaming) : ApplicationConfigFileName;
            XmlDocument doc = Load(fileName);
            XmlNode section = doc.DocumentElement.SelectSingleNode((isUserScoped ? UserSettingsGroup : ApplicationSettingsGroup) + "/" + sectionName);
            if (section == null)
            {
                return settings;
            }

            foreach (XmlElement setting in section.SelectNodes("setting"))
            {
                XmlNode value = setting.SelectSingleNode("value");
                if (value == null)
                {
                    continue;
                }
                SettingsSerializeAs serializeAs = (SettingsSerializeAs)Enum.Parse(typeof(SettingsSerializeAs), setting.GetAttribute("serializeAs"));
                settings[setting.GetAttribute("name")] = new StoredSetting(serializeAs, value);
            }
            return settings;
        }

        /// <summary>
        /// Writes the given <see cref="StoredSetting"/> values into the section, replacing settings
        /// of the same name and keeping the others.
        /// </summary>
        public void WriteSettings(string sectionName, bool isRoaming, IDictionary newSettings)
        {
            string fileName = UserConfigFileName(isRoaming);
            XmlDocument doc = Load(fileName);
            XmlElement group = GetOrAddChild(doc.DocumentElement, UserSettingsGroup);
            XmlElement section = GetOrAddChild(group, sectionName);

            foreach (DictionaryEntry entry in newSettings)
            {
                string name = (string)entry.Key;
                StoredSetting stored = (StoredSetting)entry.Value;

                XmlElement setting = (XmlElement)section.SelectSingleNode("setting[@name='" + name + "']");
                if (setting == null)
                {
                    setting = doc.CreateElement("setting");
                    section.AppendChild(setting);
                }
                setting.RemoveAll();
                setting.SetAttribute("name", name);
                setting.SetAttribute("serializeAs", stored.SerializeAs.ToString());
                setting.AppendChild(doc.ImportNode(stored.Value, true));
            }

            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            doc.Save(fileName);
        }

        /// <summary>
        /// Deletes both user settings files, so every user setting falls back to its default.
        /// </summary>
        public static void ResetSettings()
        {
            File.Delete(RoamingUserConfigFileName);
            File.Delete(LocalUserConfigFileName);
        }

        private static string UserConfigFileName(bool isRoaming)
        {
            return isRoaming ? RoamingUserConfigFileName : LocalUserConfigFileName;
        }

        private static XmlDocument Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            if (!File.Exists(fileName))
            {
                doc.AppendChild(doc.CreateElement("configuration"));
                return doc;
            }
            try
            {
                doc.Load(fileName);
            }
            catch (XmlException e)
            {
                throw new ConfigurationErrorsException(e.Message, e, fileName, e.LineNumber);
            }
            return doc;
        }

        private static XmlElement GetOrAddChild(XmlElement parent, string name)
        {
            XmlElement child = parent[name];
            if (child == null)
            {
                child = parent.OwnerDocument.CreateElement(name);
                parent.AppendChild(child);
            }
            return child;
        }
    }
}
