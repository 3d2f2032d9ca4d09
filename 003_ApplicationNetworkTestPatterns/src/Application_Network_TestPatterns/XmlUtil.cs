/*
 * Converts objects of type T to and from indented XML text with XmlSerializer.
 * ImportedImageMetadata is registered as an extra known type in both directions.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TestPatternsCLR;

namespace Application_Network_TestPatterns
{
    class XmlUtil<T> where T : class
    {
        static readonly Type[] _KnownTypes = { typeof(ImportedImageMetadata) };
		public static string Serialize(T obj)
        {
            var xmlSerializer = new XmlSerializer(typeof(T), _KnownTypes);
            using (var strWriter = new StringWriter())
            {
                XmlTextWriter xmlWriter = new XmlTextWriter (strWriter);
                xmlWriter.Formatting = Formatting.Indented;
                xmlSerializer.Serialize(xmlWriter, obj);
                return strWriter.ToString();
            }
        }
        public static T Deserialize(string data)
        {
            var xmlSerializer = new XmlSerializer(typeof(T), _KnownTypes);
            using (var strReader = new StringReader(data))
            {
                XmlTextReader xmlwReader = new XmlTextReader (strReader);
                // DTDs are prohibited and no resolver is set, so input containing a DOCTYPE throws
                // and no external resources are fetched.
                xmlwReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlwReader.XmlResolver = null;
                return xmlSerializer.Deserialize(xmlwReader) as T;
            }
        }
    }
}
