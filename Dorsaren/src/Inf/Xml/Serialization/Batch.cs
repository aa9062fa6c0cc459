/*
 * XML root of a batch document, read and written by XmlSerializer in the batch namespace.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dorsaren.Inf.Xml.Serialization
{
    [XmlRoot(Namespace = "http://www.vendor.example/dorsaren/batch")]
    public class Batch
    {
        private List<BatchOperation> operations = new List<BatchOperation>();

        /// <summary>
        /// Items become sibling Operation elements directly under the root, with no wrapper.
        /// </summary>
        [XmlElement(ElementName = "Operation")]
        public List<BatchOperation> Operations
        {
            get
            {
                return operations;
            }
            set
            {
                operations = value;
            }
        }
    }
}
