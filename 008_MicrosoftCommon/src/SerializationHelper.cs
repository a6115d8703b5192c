using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.Common
{
    /// <summary>
    /// 对象的二进制序列化（Serial.NewCopy用于深拷贝）
    /// </summary>
    internal static class SerializationHelper
    {
        public static byte[] SerializeObjectToBytes(object _data)
        {
            using (MemoryStream _ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(_ms, _data);
                return _ms.ToArray();
            }
        }

        public static T DeserializeObjectFromBytes<T>(byte[] _bytes) where T : class
        {
            using (MemoryStream _ms = new MemoryStream(_bytes))
            {
                return (T)new BinaryFormatter().Deserialize(_ms);
            }
        }
    }
}
