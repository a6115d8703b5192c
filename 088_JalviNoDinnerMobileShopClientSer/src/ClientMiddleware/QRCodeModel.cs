namespace JalviNo.Dinner.MobileShop.ClientMiddleware.Common
{
    /// <summary>
    /// 移动POS绑定二维码的内容：门店内网地址和云端网站地址
    /// </summary>
    public class QRCodeModel
    {
        public string localroot { get; set; }

        public string www { get; set; }
    }
}
