using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// Billing by time rule for one item on a bill. Money is an int here, while
    /// FuncItemTimeDetailModel.Amt is a decimal.
    /// </summary>
    [Serializable]
    public class FuncItemCalcDetailModel : BaseViewModel
    {
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 帐单
        /// </summary>
        public virtual string BillNo { get; set; }
        /// <summary>
        /// 餐台号
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 项目
        /// </summary>
        public virtual string FunNo { get; set; }
        public virtual int Id { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public virtual DateTime? dtBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? dtEnd { get; set; }
        /// <summary>
        /// 规则展示状态
        /// </summary>
        public virtual string RuleTimeSpan { get; set; }
        /// <summary>
        /// 计算金额
        /// </summary>
        public virtual int Money { get; set; }
        /// <summary>
        /// RuleNo and Memo are not virtual, unlike the other members, so they cannot be overridden
        /// by a proxy.
        /// </summary>
        public string RuleNo { get; set; }
        public string Memo { get; set; }
    }
}
