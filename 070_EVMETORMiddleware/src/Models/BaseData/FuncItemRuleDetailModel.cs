using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 功能价格规则明细
    /// </summary>
    [Serializable]
    public class FuncItemRuleDetailModel:BaseViewModel
    {
        /// <summary>
        /// 所属规则
        /// </summary>
        public virtual string RuleNo { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public virtual DateTime? Begin { get; set; }
        /// <summary>
        /// 起始时间(字符显示)
        /// </summary>
        public virtual string BeginStr 
        {
            // A null Begin is shown as midnight, "00:00:00". Only the time of day is shown and the
            // date part is dropped, so 2020-01-01 08:30 displays as "08:30:00".
            get { return Begin == null ? "00:00:00" : Begin.Value.ToString("HH:mm:ss"); }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? End { get; set; }
        /// <summary>
        /// 计费方式
        /// </summary>
        public virtual string ServiceFlag { get; set; }
        /// <summary>
        /// 起步时长
        /// </summary>
        public virtual int Start_Minute { get; set; }
        /// <summary>
        /// 起步价格
        /// </summary>
        public virtual decimal Start_Amount { get; set; }
        /// <summary>
        /// 起步时间
        /// </summary>
        public virtual int Begin_Time { get; set; }
        /// <summary>
        /// 单位时长
        /// </summary>
        public virtual int Unit_Minute { get; set; }
        /// <summary>
        /// 单位价格
        /// </summary>
        public virtual decimal Unit_Amount { get; set; }
        /// <summary>
        /// 累加时间
        /// </summary>
        public virtual int Over { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual decimal Ration { get; set; }
        /// <summary>
        /// 服务费率
        /// </summary>
        public virtual int? Rate { get; set; }
        /// <summary>
        /// 最高计价
        /// </summary>
        public virtual decimal Max_Service { get; set; }
        /// <summary>
        /// 最低保障方式
        /// </summary>
        public virtual string Low_Mode { get; set; }
        /// <summary>
        /// 最低保障金额
        /// </summary>
        public virtual decimal LowCost { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 描述(见计费规则设置界面生成的字符串)(只用来查询时，获取使用)
        /// </summary>
        public virtual string TimeDesc { get; set; }
    }
}
