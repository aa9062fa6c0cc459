/*
 * Holds a single template link string, serialised as the template attribute. Clone builds a new
 * instance holding the same string, and the Serializable mark lets binary serialisation copy the
 * class as well.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Dorsaren.Domain.Group
{
    [Serializable]
    public class TemplateLink
    {
        private string template;

        public TemplateLink()
        { }

        public TemplateLink(string template)
        {
            this.template = template;
        }
        
        [XmlAttribute(DataType = "anyURI", AttributeName = "template")]
        public string Template
        {
            get { return template; }
            set { template = value; }
        }

        public TemplateLink Clone()
        {
            return new TemplateLink(template);
        }
    }
}
