using System;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    /// <summary>
    /// Registration state of the mobile shop.
    /// </summary>
    [Serializable]
    public class MobileShopRegistInfo
    {
        /// <summary>
        /// 注册状态（Y/N)
        /// </summary>
        public string IsRegist { get; set; }
        /// <summary>
        /// 注册点数
        /// </summary>
        public int RegistPoint { get; set; }
        /// <summary>
        /// 试用器到期时间
        /// </summary>
        public string TrialExpirationDate { get; set; }
        /// <summary>
        /// 是否授权访问标识
        /// </summary>
        public string IsAuthAccess { get; set; }
    }

}
