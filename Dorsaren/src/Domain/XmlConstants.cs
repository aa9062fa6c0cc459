/*
 * Holds one public constant string, the XML namespace for this domain.
 */
namespace Dorsaren.Domain
{
    public class XmlConstants
    {
        public const string DorsarenNamespace = "http://www.zaltefen.net/dorsaren";
    }
}
