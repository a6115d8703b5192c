namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Config
{
    /// <summary>
    /// 微信红包配置 (商户名称、商户号、支付密钥、证书路径), kept by ConfigMgr in config/redpacket.config
    /// </summary>
    public class RedPacketConfigModel
    {
        /// <summary>
        /// 是否启用红包
        /// </summary>
        public bool enable { get; set; }
        public string merchantName { get; set; }
        public string mchId { get; set; }
        public string tenpayKey { get; set; }
        public string certPath { get; set; }
    }
}
