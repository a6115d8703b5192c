/*
 * Converts objects to and from XML text with XmlSerializer. Serialization writes UTF-8 without a
 * byte order mark and with no namespace declarations on the root. Deserialization trims the input
 * and returns the type's default on any failure instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace VallaTec
{
    public class XmlSerializerUtil
    {
        /// <summary>
        /// 反序列化  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string xml)
        {
            // Trimming drops leading whitespace that would make an XML declaration invalid; a null
            // xml throws here, before the try.
            xml = xml.Trim();
            Type type = typeof(T);
            try
            {
                using (var sr = new StringReader(xml))
                {
                    XmlSerializer xz = new XmlSerializer(type);
                    return (T)xz.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                // Callers cannot tell a failed parse from a real default, such as null for classes
                // or 0 for int.
                return default(T);
            }
        }


        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serialObject"></param>
        /// <returns></returns>
        public static string XmlSerializer<T>(T serialObject)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            //utf-8编码 
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, new UTF8Encoding(false));

            //作用：消除 xml对象xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema"
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);

            serializer.Serialize(xmlWriter, serialObject, namespaces);

            // Closing flushes the writer before the buffer is read, and ToArray still works on the
            // closed MemoryStream.
            xmlWriter.Close();
            string tmpXmlString = Encoding.UTF8.GetString(stream.ToArray());

            tmpXmlString = tmpXmlString.Trim();

            return tmpXmlString;
        }  
    }
}
