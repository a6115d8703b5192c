/*
 * Carries one serialized call argument: its data as text and its type as bytes. GetArgumentType
 * returns null when the bytes are missing or empty. Otherwise it deserializes the type on the
 * first call and caches it. A by-ref type, such as the T& of a ref or out parameter, is unwrapped
 * to its element type.
 */
using System;
using System.Runtime.Serialization;
using EVMETOR.Core.Utils;

namespace SCM.MiddleWare
{
    [DataContract]
    public class InvokeArgument
    {
        [DataMember]
        public string ArgumentData { get; set; }

        [DataMember]
        public byte[] ArgumentType { get; set; }


        public Type GetArgumentType(string typeName)
        {
            typeName += "Proxy";

            if (ArgumentType == null || ArgumentType.Length == 0)
                return null;

            if (_argumentType == null)
            {
                _argumentType = SerializationHelper.DeserializeTypeFromBytes(ArgumentType);
            }

            if (_argumentType.IsByRef && _argumentType.HasElementType)
            {
                return _argumentType.GetElementType();
            }

            return _argumentType;
        }

        private Type _argumentType;
    }
}
