using System;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// All fields are strings, so identifiers such as tin and shopid keep leading zeros and
    /// letters.
    /// </summary>
    [Serializable]
    public class SxEinvoiceShopModel
    {
        /// <summary>
        /// 食典企业编号
        /// </summary>
        public string dogNo { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 所使用的产品
        /// </summary>
        public string product { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string tin { get; set; }
    }
}
