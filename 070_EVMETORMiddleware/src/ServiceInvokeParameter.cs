/*
 * Describes one remote method call as data: the service type as serialized bytes plus a text form,
 * the method name, and one InvokeArgument per parameter. Each argument holds the parameter type as
 * bytes, the value as JSON and a descriptive string. The DataContract and Serializable attributes
 * let the same object travel over WCF or be written as JSON. The two Get...Type methods rebuild a
 * Type from the stored bytes through SerializationHelper and cache it.
 */
using EVMETOR.Core.Utils;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// 调用参数
    /// </summary>
    [DataContract]
    [Serializable]
    public class InvokeArgument
    {
        [DataMember]
        public string ArgumentData { get; set; }

        [DataMember]
        public byte[] ArgumentType { get; set; }

        [DataMember]
        public string ArgumentString { get; set; }

        /// <summary>
        /// Cache filled on the first GetArgumentType call that finds type bytes; later calls reuse
        /// it instead of deserializing again.
        /// </summary>
        private Type _argumentType;

        public Type GetArgumentType(string typeName)
        {
            typeName += "Proxy";

            // With no type bytes there is nothing to rebuild, so null is returned and the cache
            // stays empty.
            if (ArgumentType == null || ArgumentType.Length == 0)
            {
                return null;
            }

            if (this._argumentType == null)
            {
                this._argumentType = SerializationHelper.DeserializeTypeFromBytes(ArgumentType);              
            }
            // A ref/out parameter type such as System.Int32& is unwrapped to its element type
            // System.Int32, so callers get the value type and not the by-ref form.
            if (this._argumentType.IsByRef && this._argumentType.HasElementType)
            {
                return this._argumentType.GetElementType();
            }
            return this._argumentType;
        }
    }

    /// <summary>
    /// 参数调用
    /// </summary>
    [DataContract]
    [Serializable]
    public class ServiceInvokeParameter
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ServiceInvokeParameter()
        {
            // Starts as an empty list so the interceptor can Add arguments straight away; a method
            // with no parameters sends an empty list.
            this.Arguments = new List<InvokeArgument>();
        }

        /// <summary>
        /// 调用的服务类型
        /// </summary>
        [DataMember]
        public byte[] TypeData { get; set; }

        /// <summary>
        /// 调用的服务类型
        /// </summary>
        [DataMember]
        public string TypeString { get; set; }

        /// <summary>
        /// 调用的方法名称
        /// </summary>
        [DataMember]
        public string InvokeName { get; set; }

        /// <summary>
        /// 方法参数
        /// </summary>
        [DataMember]
        public IList<InvokeArgument> Arguments { get; set; }
        private Type _seviceType;
        public Type GetServiceType()
        {
            if (TypeData == null || TypeData.Length == 0)
            {
                return null;
            }

            // The service type is deserialized only once per instance; a fresh
            // ServiceInvokeParameter is built for every call, so the cache never outlives one
            // call.
            if (this._seviceType == null)
            {             
                this._seviceType = SerializationHelper.DeserializeTypeFromBytes(TypeData);
            }           
            return this._seviceType;
        }      
    }
}
