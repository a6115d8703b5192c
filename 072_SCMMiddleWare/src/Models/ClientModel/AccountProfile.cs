/*
 * Holds a client's account details and address string, with two read-only properties that split
 * that address into host and port. InternetIp and Port parse Address again on every read. Both
 * return an empty string when Address is null or empty.
 */
using System;using System.ComponentModel;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 账号信息
    /// </summary>
    public class AccountProfile
    {
        /// <summary>
        /// 服务注入Id
        /// </summary>
        public string ClientId { get; set; }
        /// <summary>
        /// 客户端注入AppId
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 客户价端注入Secert
        /// </summary>
        public string AppSecret{get;set;}
        /// <summary>
        /// WCF 访问的地址
        /// </summary>
        public string Ralvibex { get; set; }
        /// <summary>
        /// 客户端IP地址
        /// </summary>
        public string Address{get;set;}
        /// <summary>
        /// IP信息
        /// </summary>
        public string InternetIp
        {
            get
            {
                if (!string.IsNullOrEmpty(Address))
                {
                    var start = Address.IndexOf("://") < 0 ? 0 : Address.IndexOf("://") + 3;
                    var end = Address.LastIndexOf(":") < start ? Address.Length : Address.LastIndexOf(":");
                    return Address.Substring(start, end - start);
                }

                return string.Empty;              
            }
        }
        public string Port
        {
            get
            {
                if (!string.IsNullOrEmpty(Address))
                {
                    return Address.Substring(Address.LastIndexOf(":") + 1);
                }

                return string.Empty;
            }
        }
    }
}
