/*
 * Writes XML through XmlTextWriter but never emits the XML declaration, since both
 * WriteStartDocument overloads do nothing; the Stream constructor writes UTF-8.
 */
using System.Text;
using System.IO;
using System.Xml;

namespace Dorsaren.Inf
{
    public class OmitXmlDeclarationXmlWriter : XmlTextWriter
    {
        public OmitXmlDeclarationXmlWriter(TextWriter w)
            : base(w)
        { }

        public OmitXmlDeclarationXmlWriter(Stream w)
            : base(w, Encoding.UTF8)
        { }

        public override void WriteStartDocument()
        { }

        public override void WriteStartDocument(bool standalone)
        { }
    }
}
