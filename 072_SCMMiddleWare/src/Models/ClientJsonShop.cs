/*
 * Plain data holder describing a franchise shop account. It carries login credentials, invite and
 * authorization codes, merchant identity, address and expiry time, and product and database
 * location details. It also holds a remoting address, a shop version, a verification code and a
 * flag for re-opening an account set.
 */
using System;

namespace SCM.MiddleWare.Models
{
    public class ClientJsonShop
    {
        /// <summary>
        /// Every member is an unchecked auto-property, so null or empty values pass through
        /// unchanged and must be validated by whoever reads them.
        /// </summary>
        public string ClientId { get; set; }

        public string Mobile { get; set; }

        public string Pwd { get; set; }

        /// <summary>
        /// 加盟商邀请码
        /// </summary>
        public string InviteCode { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        public string LockNo { get; set; }

        /// <summary>
        /// 加盟商名称
        /// </summary>
        public string MerchantName { get; set; }

        /// <summary>
        /// 账套编号
        /// </summary>
        public string MerchantCode { get; set; }

        /// <summary>
        /// 账套标识
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// ProductCode, DataSource and DataBaseName carry the same names as in ValidMessage.
        /// </summary>
        public string ProductCode { get; set; }

        public string DataSource { get; set; }

        public string DataBaseName { get; set; }

        public string ProductionConnection { get; set; }

        public string ShopVer { get; set; }

        public string RemotingAddress { get; set; }

        /// <summary>
        /// 软件到期时间
        /// </summary>
        public DateTime MerchantExpiredTime { get; set; }

        public string ValidCode { get; set; }

        /// <summary>
        /// 账套是否重新开通
        /// </summary>
        public bool IsInnerRegist { get; set; }
    }
}
