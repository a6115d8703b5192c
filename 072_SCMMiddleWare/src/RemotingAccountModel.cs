using System;using System.Collections.Generic;namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 本地服务 账户确认对象
    /// </summary>
    public class RemotingAccountModel
    {
        /// <summary>
        /// 账户
        /// </summary>
        public string ClientId { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string RemotingAddress { get; set; }
        /// <summary>
        /// ShopIds and ShopVer hold the shops served at RemotingAddress and the version of that
        /// shop data.
        /// </summary>
        public IList<string> ShopIds { get; set; }
        public string ShopVer { get; set; }
    }
}
