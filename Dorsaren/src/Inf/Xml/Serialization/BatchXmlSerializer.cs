using System;
using System.IO;
using System.Xml.Serialization;

namespace Dorsaren.Inf.Xml.Serialization
{
    /// <summary>
    /// Writes a <see cref="Batch"/> whose operations carry entries of one known type: the untyped
    /// BatchOperation.Entry is written as an element of that type, with the given name and
    /// namespace.
    /// </summary>
    public class BatchXmlSerializer
    {
        private readonly XmlSerializer serializer;

        public BatchXmlSerializer(Type entryType, string entryNamespace, string entryElementName)
        {
            XmlAttributes entryAttributes = new XmlAttributes();
            entryAttributes.XmlElements.Add(new XmlElementAttribute(entryElementName, entryType) { Namespace = entryNamespace });

            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(BatchOperation), "Entry", entryAttributes);
            serializer = new XmlSerializer(typeof(Batch), overrides);
        }

        public void Serialize(TextWriter writer, Batch batch)
        {
            serializer.Serialize(writer, batch);
        }
    }
}
