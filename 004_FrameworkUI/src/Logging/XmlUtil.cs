/*
 * Serializes an object as its runtime type into indented XML text without the XML declaration; the
 * empty namespace set keeps the serializer from adding its default xsi and xsd declarations.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Framework.UI.Logging
{
    public static class XmlUtil
    {
        public static string SerializeToString(object obj)
        {
            var ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            var xs = new XmlSerializer(obj.GetType());
            var xws = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true
            }; 

            using (var sw = new StringWriter())
            using (var tw = XmlWriter.Create(sw,xws))
            {
                xs.Serialize(tw, obj, ns);
                return sw.ToString();
            }
        }
    }
}
