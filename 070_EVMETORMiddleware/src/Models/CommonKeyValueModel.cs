/*
 * A key, value and name triple that both binary and data-contract serialization can carry; each
 * property is virtual so subclasses can override it.
 */
using System;
using System.Runtime.Serialization;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    [DataContract]
    public class CommonKeyValueModel
    {
        [DataMember]
        public virtual string Key { get; set; }
        [DataMember]
        public virtual string Value { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
    }
}
