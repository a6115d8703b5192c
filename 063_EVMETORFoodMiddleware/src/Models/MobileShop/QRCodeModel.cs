namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    /// <summary>
    /// Two domain values used when building QR codes.
    /// </summary>
    public class QRCodeModel
    {
        /// <summary>
        /// 微信认证域名
        /// </summary>
        public string localroot { get; set; }
        /// <summary>
        /// 备案域名
        /// </summary>
        public string www { get; set; }
    }
}
