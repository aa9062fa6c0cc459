/*
 * Pairs a setting's XML value node with the serialization mode it was stored under; the
 * constructor sets both fields.
 */
using System.Configuration;
using System.Xml;
using log4net;

namespace Dorsaren.Settings
{
    internal struct StoredSetting
    {
        internal SettingsSerializeAs SerializeAs;
        internal XmlNode Value;

        internal StoredSetting(SettingsSerializeAs serializeAs, XmlNode value)
        {
            this.SerializeAs = serializeAs;
            this.Value = value;
        }
    }
}
