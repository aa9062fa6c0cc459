/*
 * Writes a UserGroups object to a TextWriter as XML and reads one back from a TextReader with
 * XmlSerializer, creating a new serializer on each call and keeping no state.
 */
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Group {
    public class UserGroupsXmlSerializer 
    {
        public void WriteXml(TextWriter output, UserGroups groups)
        {
            XmlSerializer ser = new XmlSerializer(typeof(UserGroups));
            ser.Serialize(output, groups);
        }

        public UserGroups ReadXml(TextReader input)
        {
            XmlSerializer ser = new XmlSerializer(typeof(UserGroups));
            return ser.Deserialize(input) as UserGroups;
        }
    }
} 
