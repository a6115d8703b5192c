/*
 * Describes one service call in serializable form: a type name string, the name to invoke and a
 * list of arguments, plus optional raw type bytes. GetServiceType resolves TypeString to a Type
 * and caches the result in _seviceType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    [Serializable]
    [DataContract]
    public class ServiceInvokeParameter
    {
        /// <summary>
        /// This cache is not a DataMember, so a data-contract copy resolves the type again on first
        /// use.
        /// </summary>
        private Type _seviceType = null;
        public ServiceInvokeParameter()
        {
            Arguments = new List<InvokeArgument>();
        }

        [DataMember]
        public byte[] TypeData { get; set; }

        [DataMember]
        public string InvokeName { get; set; }

        [DataMember]
        public string TypeString { get; set; }

        [DataMember]
        public IList<InvokeArgument> Arguments { get; set; }

        /// <summary>
        /// Returns null when TypeString is null or empty. Once a type is found, later changes to
        /// TypeString are not seen, but a failed lookup leaves the cache null and is retried on the
        /// next call.
        /// </summary>
        public Type GetServiceType()
        {
            if (this.TypeString == null || this.TypeString.Length <= 0)
                return null;
            if (this._seviceType == null)
            {
                // Only the text before the first ~ is used, with the EVMETOR.Middleware namespace
                // mapped to this one; for example "EVMETOR.Middleware.X~abc" resolves
                // "EVMETOR.Food.Middleware.BranchMiddleware.X".
                string name = this.TypeString.Split('~')[0].Replace("EVMETOR.Middleware", "EVMETOR.Food.Middleware.BranchMiddleware");
                this._seviceType = Type.GetType(name);
            }
            return this._seviceType;
        }
    }
}
