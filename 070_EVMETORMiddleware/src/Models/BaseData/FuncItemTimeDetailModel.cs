using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// Time-based charge detail for one item on a bill, with Start_Minute marking when charging
    /// begins.
    /// </summary>
    [Serializable]
    public class FuncItemTimeDetailModel : BaseViewModel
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
        /// 金额
        /// </summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public virtual DateTime? dtBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? dtEnd { get; set; }
        /// <summary>
        /// Begin2 is a second start time beside dtBegin and can be null.
        /// </summary>
        public virtual DateTime? Begin2 { get; set; }
        /// <summary>
        /// 开始计费时间
        /// </summary>
        public virtual int Start_Minute { get; set; }
        /// <summary>
        /// 规则展示状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// RuleNo is not virtual, unlike the other members.
        /// </summary>
        public string RuleNo { get; set; }
    }
}
