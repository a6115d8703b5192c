using System;

namespace EVMETOR.Middleware.Models.Vip.MemberHang
{
    /// <summary>
    /// Values come from a view. Amount duplicates vch_amount in numeric form.
    /// </summary>
    [Serializable]
    public class V_MemberHangModel
    {
        /// <summary>
        /// 来自视图
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public virtual string Member { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 内码
        /// </summary>
        public virtual string NoM { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// 固定电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 移动电话
        /// </summary>
        public virtual string Handtel { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 团体名称
        /// </summary>
        public virtual string GroupName { get; set; }
        /// <summary>
        /// 到期日
        /// </summary>
        public virtual DateTime? dt_Limit { get; set; }
        /// <summary>
        /// 内码
        /// </summary>
        public virtual decimal? NoLimit { get; set; }
        /// <summary>
        /// 类型编号
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 会员生日
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        /// <summary>
        /// 挂失金额数据
        /// </summary>
        public virtual string vch_amount { get; set; }
        /// <summary>
        /// 挂失金额
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Kind { get; set; }

        public virtual string data_type { get; set; }

        public virtual string group_spell { get; set; }

        /// <summary>
        /// These three columns carry no description; their meaning comes from the view they are
        /// read from.
        /// </summary>
        public virtual string spell { get; set; }
    }
}
