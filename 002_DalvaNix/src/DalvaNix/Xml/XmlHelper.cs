using System.Xml;

namespace DalvaNix.Xml
{
    public static class XmlHelper
    {
        /// <summary>
        /// The value of the node's attribute of that name, empty when it has none.
        /// </summary>
        public static string GetXmlAttribute(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? "" : attribute.Value;
        }
    }
}
