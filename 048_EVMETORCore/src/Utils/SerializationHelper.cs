using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 二进制与XML序列化
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// 二进制序列化(对象须标记Serializable),可用于深拷贝
        /// </summary>
        public static byte[] SerializeObjectToBytes(object obj)
        {
            if (obj == null) return null;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static T DeserializeObjectFromBytes<T>(byte[] data)
        {
            if (data == null || data.Length == 0) return default(T);
            using (var stream = new MemoryStream(data))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// 二进制反序列化一个类型(Type):流中只接受类型的序列化信息,其它对象不被创建
        /// </summary>
        public static Type DeserializeTypeFromBytes(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            using (var stream = new MemoryStream(data))
            {
                return (Type)new BinaryFormatter { Binder = new TypeOnlyBinder() }.Deserialize(stream);
            }
        }

        private sealed class TypeOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == "System.UnitySerializationHolder" && assemblyName.StartsWith("mscorlib,", StringComparison.Ordinal))
                    return null;
                throw new SerializationException("不接受的序列化类型: " + typeName);
            }
        }

        public static string SerializeObjectToXml(object obj)
        {
            if (obj == null) return null;
            var serializer = new XmlSerializer(obj.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T DeserializeObjectFromXml<T>(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return default(T);
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        public static object DeserializeObjectFromXml(string xml, System.Type type)
        {
            if (string.IsNullOrWhiteSpace(xml)) return null;
            var serializer = new XmlSerializer(type);
            using (var reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }
    }
}
