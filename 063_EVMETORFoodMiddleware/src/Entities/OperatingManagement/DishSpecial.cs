using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// Serializable so instances can be copied or sent as a whole; properties are virtual, as in
    /// the other entities here.
    /// </summary>
    [Serializable]
    public class DishSpecial : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 流水
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 菜号
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 价1(餐厅)
        /// </summary>
        public virtual decimal? Price1 { get; set; }
        /// <summary>
        /// 价2(外卖)
        /// </summary>
        public virtual decimal? Price2 { get; set; }
        /// <summary>
        /// 会员价1
        /// </summary>
        public virtual decimal? Mprice1 { get; set; }
        /// <summary>
        /// 特价起始日期
        /// </summary>
        public virtual DateTime? DateBegin { get; set; }
        /// <summary>
        /// 特价终止日期
        /// </summary>
        public virtual DateTime? DateEnd { get; set; }
        /// <summary>
        /// 特价起始时间
        /// </summary>
        public virtual DateTime? StartTime { get; set; }
        /// <summary>
        /// 特价终止时间
        /// </summary>
        public virtual DateTime? EndTime { get; set; }
        /// <summary>
        /// 星期日
        /// </summary>
        public virtual string Sun { get; set; }
        /// <summary>
        /// 星期一
        /// </summary>
        public virtual string Mon { get; set; }
        /// <summary>
        /// 星期二
        /// </summary>
        public virtual string Tues { get; set; }
        /// <summary>
        /// 星期三
        /// </summary>
        public virtual string Wed { get; set; }
        /// <summary>
        /// 星期四
        /// </summary>
        public virtual string Thurs { get; set; }
        /// <summary>
        /// 星期五
        /// </summary>
        public virtual string Friday { get; set; }
        /// <summary>
        /// 星期六
        /// </summary>
        public virtual string Sat { get; set; }
        /// <summary>
        /// 特价编号
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 会员特价编号
        /// </summary>
        public virtual string MtypeNo { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 当前会员日有效
        /// </summary>
        public virtual string IsMemberDay { get; set; }

        /// <summary>
        /// 当天生日有效
        /// </summary>
        public virtual string MemberBirthday { get; set; }


        /// <summary>
        /// 会员日
        /// </summary>
        public virtual string MemberDay { get; set; }


        /// <summary>
        /// 加盟商编号
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        #endregion
    }
}
