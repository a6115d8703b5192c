using System;

namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// The service result: code and message describe the outcome, and data has no fixed type, so
    /// callers cast or re-deserialize it.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 小象VShop返回结果模型
    /// </summary>
    public class VShopApiResult
    {
        /// <summary>
        /// 编码
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 提示
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public Object data { get; set; }
    }
}
