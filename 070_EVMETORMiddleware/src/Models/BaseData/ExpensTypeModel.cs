using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 发票费用特批类型信息
    /// </summary>
    [Serializable]
    public class ExpensTypeModel {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 类型
        /// </summary>         
        public virtual string Expens { get; set; }
    }
}
