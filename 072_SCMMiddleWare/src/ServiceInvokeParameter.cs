/*
 * Data contract describing a remote service call: merchant, operator and product, the service type
 * as serialized bytes, the member to invoke, two flags and the argument list. GetServiceType
 * returns null when TypeData is null or empty. Otherwise it deserializes the type once and caches
 * it in a field that is not a data member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EVMETOR.Core.Utils;

namespace SCM.MiddleWare
{
    [DataContract]
    public class ServiceInvokeParameter
    {
        #region Propety

        [DataMember]
        public string MerchantId { get; set; }

        [DataMember]
        public string OperatorCode { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public byte[] TypeData { get; set; }

        [DataMember]
        public string InvokeName { get; set; }

        [DataMember]
        public bool IsAnonymous { get; set; }

        [DataMember]
        public bool IsDebug { get; set; }

        [DataMember]
        public IList<InvokeArgument> Arguments { get; set; }

        #endregion

        #region Method

        public Type GetServiceType()
        {
            if (TypeData == null || TypeData.Length == 0)
                return null;
            // Once cached, replacing TypeData does not change the returned type.
            if (_seviceType == null)
            {
                _seviceType = SerializationHelper.DeserializeTypeFromBytes(TypeData);
            }
            return _seviceType;
        }
        #endregion

        private Type _seviceType;

        /// <summary>
        /// DataContractSerializer does not run constructors, so a deserialized instance's Arguments
        /// comes only from the message and is null if absent.
        /// </summary>
        public ServiceInvokeParameter()
        {
            Arguments = new List<InvokeArgument>();
        }
    }
}
