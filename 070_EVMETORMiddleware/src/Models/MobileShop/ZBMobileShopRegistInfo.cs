using System;

namespace EVMETOR.Middleware.Models.MobileShop
{
    /// <summary>
    /// EVMETOR Mobile Shop 注册信息
    /// </summary>
    [Serializable]
    public class ZBMobileShopRegistInfo
    {
        /// <summary>
        /// EVMETOR Mobile Shop 授权密码串
        /// </summary>
        public string BSLockNo { get; set; }
        /// <summary>
        /// 是否已授权
        /// </summary>
        public string BSLockerStatecode { get; set; }
        /// <summary>
        /// 是否已注册SISS Mobile Shop
        /// </summary>
        public string IsMobileShopRegist { get; set; }
        /// <summary>
        /// 产品过期时间
        /// </summary>
        public string TrialExpirationDate { get; set; }
        /// <summary>
        /// 注册重量
        /// </summary>
        public int RegistPoint { get; set; }
    }
}
