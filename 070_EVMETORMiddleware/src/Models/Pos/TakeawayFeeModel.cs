using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Delivery fee for an order amount between Start and End. Type "0" means Fee is a fixed value,
    /// and "1" means it is a percentage.
    /// </summary>
    [Serializable]
    public class TakeawayFeeModel
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 区间开始
        /// </summary>
        public virtual decimal Start { get; set; }

        /// <summary>
        /// 区间结束
        /// </summary>
        public virtual decimal End { get; set; }

        /// <summary>
        /// 计算模式：0固定值；1百分比的计算方式
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public virtual decimal Fee { get; set; }
    }
}
