using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Dorsaren.Settings
{
    /// <summary>
    /// Provides functionality for storing arbitrary data in the file system.
    /// 
    /// Code includes:  
    /// * GetPropertyValues - The settings provider retrieves the configuration settings by their names from the configuration file or the zero-touch deployment settings file.
    ///                       Properties flagged as attribute [UserScopedSetting] or attribute [ApplicationScopedSettings] will be handled here.
    /// * SetPropertyValues - The previous stored settings collection parameter "propertyValues" will pass by here.
    /// * Initialize - Initialize provider parameters
    /// </summary>
    internal class DorsarenSettingsProvider : SettingsProvider, IApplicationSettingsProvider
    {
        #region Class Implementation

        private XmlEscaper _escaper = null;
        private string _prevLocalConfigFileName = null;
        private string _prevRoamingConfigFileName = null;
        private DorsarenSettingsStore _store = null;

        /// <summary>
        /// Initializes the provider.
        /// </summary>
        public override void Initialize(string name, NameValueCollection col)
        {
            // The base provider is registered under ApplicationName ("Dorsaren" unless set), not
            // the passed name.
            base.Initialize(ApplicationName, col);
        }

        /// <summary>
        /// Returns the collection of setting property values for the specified application instance and settings group.
        /// </summary>
        /// <param name="context">A System.Configuration.SettingsContext describing the current application use.</param>
        /// <param name="properties">A System.Configuration.SettingsPropertyCollection containing the settings property group whose values are to be retrieved.</param>
        /// <returns>A System.Configuration.SettingsPropertyValueCollection containing the values for the specified settings property group.</returns>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            SettingsPropertyValueCollection spvc = new SettingsPropertyValueCollection();
            string sectionName = GetSectionName(context);
            // All three sets are read once per call, before the loop, whatever the properties
            // need.
            IDictionary localSettings = Store.ReadSettings(sectionName, false, false);
            IDictionary roaming_unscoped_Settings = Store.ReadSettings(sectionName, true, false);
            IDictionary roaming_scoped_Settings = Store.ReadSettings(sectionName, true, true);

            foreach (SettingsProperty setting in properties)
            {
                string name = setting.Name;
                SettingsPropertyValue spv = new SettingsPropertyValue(setting);
                bool userSetting = IsUserSetting(setting);
                bool roamingSetting = IsRoamingSetting(setting);
                // Application-scoped settings come from the local file. User-scoped settings with
                // a SettingsManageabilityAttribute come from the roaming scoped set, the rest from
                // the roaming unscoped set.
                IDictionary correctScope = userSetting ? (roamingSetting ? roaming_scoped_Settings : roaming_unscoped_Settings) : localSettings;
                if (correctScope.Contains(name))
                {
                    StoredSetting serSetting = (StoredSetting)correctScope[name];
                    string value = serSetting.Value.InnerXml;

                    // Only String-serialized values were escaped on write, so only they are
                    // unescaped. Xml and Binary values pass on their inner XML as is.
                    if (serSetting.SerializeAs == SettingsSerializeAs.String)
                        value = Escaper.Unescape(value);

                    spv.SerializedValue = value;
                }
                else
                {
                    // DefaultValue is the serialized form, so it goes to SerializedValue and is
                    // deserialized on first access.
                    if (setting.DefaultValue != null) spv.SerializedValue = setting.DefaultValue;
                    else spv.PropertyValue = null;
                }
                // Loaded and default values start clean so SetPropertyValues skips them unless
                // changed.
                spv.IsDirty = false;
                spvc.Add(spv);
            }

            return spvc;
        }

        /// <summary>
        /// Method to retrieve the setting section name
        /// probably the most important thing to do, since it is going to control our file format.
        /// </summary>
        /// <param name="context">A System.Configuration.SettingsContext describing the current application use.</param>
        private string GetSectionName(SettingsContext context)
        {
            // "GroupName" will contain the name of the class from /Fullname/Property_Name. Something like:
            // MyApplication.Properties.Settings
            string groupName = (string)context["GroupName"];
            string applicationSettingsKey = (string)context["SettingsKey"];
            string sectionName = groupName;
            // SettingsKey separates instances of one settings class. Group
            // "Dorsaren.Properties.Settings" with key "A" gives section
            // "Dorsaren.Properties.Settings.A".
            if (!string.IsNullOrEmpty(applicationSettingsKey))
                sectionName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", sectionName, applicationSettingsKey);
            // The section name becomes an XML element name, so invalid characters are encoded,
            // e.g. a space becomes _x0020_.
            return XmlConvert.EncodeLocalName(sectionName);
        }

        /// <summary>
        /// Checking the setting if roaming ? Based on the <see cref="SettingsManageabilityAttribute"/>
        /// </summary>
        /// <param name="setting">A System.Configuration.SettingsProperty describing the project current settings.</param>
        /// <returns></returns>
        private static bool IsRoamingSetting(SettingsProperty setting)
        {
            SettingsManageabilityAttribute manageable = setting.Attributes[typeof(SettingsManageabilityAttribute)] as SettingsManageabilityAttribute;
            // Roaming means only that a SettingsManageabilityAttribute is present; its value is
            // not inspected.
            return (manageable != null);
        }

        /// <summary>
        /// Checking the project setting if UserScopedSetting? Based on the UserScopedSettingAttribute, or 
        /// ApplicationScopedSetting.
        /// </summary>
        /// <param name="setting">A System.Configuration.SettingsProperty describing the project current settings.</param>
        /// <returns></returns>
        private static bool IsUserSetting(SettingsProperty setting)
        {
            bool isUserSetting = (setting.Attributes[typeof(UserScopedSettingAttribute)] is UserScopedSettingAttribute);
            bool isAppSetting = (setting.Attributes[typeof(ApplicationScopedSettingAttribute)] is ApplicationScopedSettingAttribute);
            // Exactly one scope attribute is required. This check runs for every property on both
            // read and write, clean or dirty.
            if (isUserSetting && isAppSetting)
                throw new ConfigurationErrorsException("BothScopeAttributes");
            if (!isUserSetting && !isAppSetting)
                throw new ConfigurationErrorsException("NoScopeAttributes");
            return isUserSetting;
        }

        private XmlNode SerializeToXmlElement(SettingsProperty setting, SettingsPropertyValue value)
        {
            XmlElement tempDoc = new XmlDocument().CreateElement("value");
            string valueStr = value.SerializedValue as string;

            // Binary byte arrays are stored as Base64. Any other non-string value ends up as an
            // empty string.
            if (valueStr == null && setting.SerializeAs == SettingsSerializeAs.Binary)
            {
                byte[] array = value.SerializedValue as byte[];
                if (array != null)
                    valueStr = Convert.ToBase64String(array);
            }

            if (valueStr == null) valueStr = String.Empty;

            // Escaping makes a String value plain text for InnerXml. Xml-serialized values are
            // assigned raw and must form a well-formed fragment, or InnerXml throws XmlException.
            if (setting.SerializeAs == SettingsSerializeAs.String)
                valueStr = Escaper.Escape(valueStr);

            tempDoc.InnerXml = valueStr;
            XmlNode declarationNode = null;
            // Only the first XML declaration child is removed from the stored element.
            foreach (XmlNode nodeLoop in tempDoc.ChildNodes)
            {
                if (nodeLoop.NodeType == XmlNodeType.XmlDeclaration)
                {
                    declarationNode = nodeLoop;
                    break;
                }
            }
            if (declarationNode != null)
                tempDoc.RemoveChild(declarationNode);

            return tempDoc;
        }

        /// <summary>
        /// Same steps as the overload above, but for a raw value; both must stay in step with the
        /// read path.
        /// </summary>
        private XmlNode SerializeToXmlElement(object value, SettingsSerializeAs serializeAs)
        {
            XmlElement tempDoc = new XmlDocument().CreateElement("value");
            string valueStr = value as string;

            if (valueStr == null && serializeAs == SettingsSerializeAs.Binary)
            {
                byte[] array = value as byte[];
                if (array != null)
                    valueStr = Convert.ToBase64String(array);
            }

            if (valueStr == null) valueStr = String.Empty;

            if (serializeAs == SettingsSerializeAs.String)
                valueStr = Escaper.Escape(valueStr);

            tempDoc.InnerXml = valueStr;
            XmlNode declarationNode = null;
            foreach (XmlNode nodeLoop in tempDoc.ChildNodes)
            {
                if (nodeLoop.NodeType == XmlNodeType.XmlDeclaration)
                {
                    declarationNode = nodeLoop;
                    break;
                }
            }
            if (declarationNode != null)
                tempDoc.RemoveChild(declarationNode);

            return tempDoc;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            string sectionName = GetSectionName(context);
            IDictionary roamingUserSettingCollection = new Hashtable();
            IDictionary localUserSettingCollection = new Hashtable();

            // We must seperate settng value into user setting/application setting/normal user setting
            // the reason is we need to store these settings in different setting file
            foreach (SettingsPropertyValue spv in values)
            {
                SettingsProperty setting = spv.Property;
                bool isUserSetting = IsUserSetting(setting);
                // Only dirty user-scoped values are written. Dirty application-scoped values are
                // ignored and stay dirty.
                if (spv.IsDirty)
                {
                    if (isUserSetting)
                    {
                        bool isRoaming = IsRoamingSetting(setting);
                        StoredSetting serSetting = new StoredSetting(setting.SerializeAs, SerializeToXmlElement(setting, spv));
                        
                        if (isRoaming)
                            roamingUserSettingCollection[setting.Name] = serSetting;
                        else
                            localUserSettingCollection[setting.Name] = serSetting;

                        // The flag is cleared when the value is queued, before WriteSettings runs,
                        // so a failed write still leaves it clean.
                        spv.IsDirty = false;
                    }
                }
            }

            // The store is called only for non-empty groups, so an unchanged collection writes
            // nothing.
            if (roamingUserSettingCollection.Count > 0) Store.WriteSettings(sectionName, true, roamingUserSettingCollection);
            if (localUserSettingCollection.Count > 0) Store.WriteSettings(sectionName, false, localUserSettingCollection);
        }

        #region Reserved (Private) method

        /// <summary>
        /// Just a number of additional methods that we define ourselves
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="isRoaming"></param>
        public void WritePropertyValue(string sectionName, string propertyName, object propertyValue, SettingsSerializeAs serializeAs, bool isRoaming)
        {
            // Writes one value directly, outside the dirty tracking used by SetPropertyValues.
            IDictionary userSettings = new Hashtable();
            StoredSetting serSetting = new StoredSetting(serializeAs, SerializeToXmlElement(propertyValue,serializeAs));
            userSettings[propertyName] = serSetting;

            Store.WriteSettings(sectionName, isRoaming, userSettings);
        }

        //Now we need to get the value of our setting from our file.
        public string ReadPropertyValue(string sectionName, string propertyName, SettingsSerializeAs serializeAs, bool isRoaming)
        {
            IDictionary userSettings = Store.ReadSettings(sectionName, true, isRoaming);

            // An empty string is returned both when the name is absent and when the value is not
            // String-serialized.
            if (userSettings.Contains(propertyName))
            {
                StoredSetting serSetting = (StoredSetting)userSettings[propertyName];
                string value = serSetting.Value.InnerXml;

                if (serSetting.SerializeAs == SettingsSerializeAs.String)
                {
                    value = Escaper.Unescape(value);
                    return value;
                }
            }
            return string.Empty; //If no value found, return EMPTY;
        }

        #endregion Reserved (Private) method

        #endregion Class implementation

        #region Reserved method

        /// <summary>
        /// Not sure if any use for these methods right now. But we need to keep it as it suppose to be.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            // Null tells callers there is no previous version to migrate from.
            return null;    //since there are no versions or history in our provider.
        }

        public void Reset(SettingsContext context)
        {
        }

        public void ResetSettings()
        {
            DorsarenSettingsStore.ResetSettings();
        }

        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
        }

        #endregion Reserved method

        #region Class Properties

        //So at the end of the day, what we want to do is to make sure that the setting gets sorted into the correct
        //place in the setting file.
        private string _appName = "Dorsaren";

        #region Property declarations

        public override string ApplicationName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        private XmlEscaper Escaper
        {
            get
            {
                // Created lazily and reused for the provider's lifetime.
                if (_escaper == null)
                {
                    _escaper = new XmlEscaper();
                }
                return _escaper;
            }
        }

        private DorsarenSettingsStore Store
        {
            get
            {
                if (_store == null)
                {
                    _store = new DorsarenSettingsStore();
                }
                return _store;
            }
        }

        #endregion Property declarations

        #endregion Class Properties

        #region XmlEscaping internal class

        /// <summary>
        /// One element is shared across all calls, and each Escape/Unescape overwrites its content.
        /// Escape("a&lt;b") gives "a&amp;lt;b", and Unescape reverses it.
        /// </summary>
        private class XmlEscaper
        {
            private XmlElement temp;
            private XmlDocument doc = new XmlDocument();

            internal XmlEscaper()
            {
                temp = doc.CreateElement("temp");
            }

            internal string Escape(string xmlString)
            {
                // Null and empty strings are returned unchanged by both directions.
                if (String.IsNullOrEmpty(xmlString))
                    return xmlString;

                temp.InnerText = xmlString;
                return temp.InnerXml;
            }

            internal string Unescape(string escapedString)
            {
                if (String.IsNullOrEmpty(escapedString))
                    return escapedString;

                temp.InnerXml = escapedString;
                return temp.InnerText;
            }
        }

        #endregion XmlEscaping internal class
    }
}
