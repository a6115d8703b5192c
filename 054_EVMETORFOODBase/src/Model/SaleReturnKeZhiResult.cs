using System;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智退款服务，返回结果
    /// </summary>
    [Serializable]
    public class SaleReturnKeZhiResult
    {
        /// <summary>
        /// 返回信息
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 返回说明
        /// </summary>
        public string msg { get; set; }

    }
}
