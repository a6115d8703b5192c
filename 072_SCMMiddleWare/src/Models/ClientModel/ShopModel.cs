using System;

namespace SCM.MiddleWare.Models.ClientModel
{
    /// <summary>
    /// 品牌信息实体
    /// </summary>
    public class ShopModel
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string MerchantId { get; set; }
        /// <summary>
        /// 账号登陆ID
        /// </summary>
        public string ClientId { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// SqlServer 连接
        /// </summary>
        public string DataSource { get; set; }
        /// <summary>
        /// 数据库名字
        /// </summary>
        public string DataBaseName { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string MerchantCode { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string MerchantName { get; set; }
        /// <summary>
        /// 锁机号
        /// </summary>
        public string LockNo { get; set; }
        /// <summary>
        /// 店铺地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 店铺电话
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string IsActived { get; set; }
        /// <summary>
        /// 邀请码
        /// </summary>
        public string InviteCode { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// ActivedTime, QrcExpiredTime and MerchantExpiredTime are nullable, and null means the
        /// value is not set.
        /// </summary>
        public DateTime? ActivedTime { get; set; }
        /// <summary>
        /// SqlServer链接
        /// </summary>
        public string ConnectionStr { get; set; }
        /// <summary>
        /// 店铺码
        /// </summary>
        public string Qrc { get; set; }
        /// <summary>
        /// QrcExpiredTime is the expiry of the shop code in Qrc.
        /// </summary>
        public DateTime? QrcExpiredTime { get; set; }
        public DateTime? MerchantExpiredTime { get; set; }
        /// <summary>
        /// UserCount is a plain int, so it reads 0 when it has not been filled in.
        /// </summary>
        public int UserCount { get; set; }
        /// <summary>
        /// WcfAddress and ShopVer match RemotingAddress and ShopVer in RemotingAccountModel.
        /// </summary>
        public string WcfAddress { get; set; }
        /// <summary>
        /// ShopVer is a free string and is compared as text, not parsed as a number.
        /// </summary>
        public string ShopVer { get; set; }
    }
}
