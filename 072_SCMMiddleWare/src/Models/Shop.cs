using System;

namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 加盟商店列表
    /// 
    /// 已转成数据备份模型
    /// </summary>
    public class Shop
    {
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 加盟商专有的邀请码
        /// 
        /// 通过此邀请码完成层级录入的关系。
        /// </summary>
        public string InviteCode { get; set; }

        /// <summary>
        /// 加盟商唯一授权码
        /// 
        /// 通过此授权码完成模块下载、模块跟新
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// 账套编码
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 账套编码
        /// </summary>
        public string MerchantCode { get; set; }

        /// <summary>
        /// 账套名称
        /// </summary>
        public string MerchantName { get; set; }

        /// <summary>
        /// WCF服务器地址
        /// </summary>
        public string WCFAddress { get; set; }

        /// <summary>
        /// 软件有效到期时间
        /// </summary>
        public DateTime ExpiredTime { get; set; }

        /// <summary>
        /// 加盟商门店版本号
        /// </summary>
        public string ShopVer { get; set; }

        #region 账号数据
        /// <summary>
        /// 账套账号名
        /// </summary>
        public string AccountName { get; set; }


        /// <summary>
        /// 授权账号个数
        /// </summary>
        public int UserCount{get;set;}
        #endregion
    }
}
