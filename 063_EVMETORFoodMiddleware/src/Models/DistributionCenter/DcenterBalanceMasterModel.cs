using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    /// <summary>
    /// 配送结算主表模型
    /// </summary>
    [Serializable]
    public class DcenterBalanceMasterModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DcenterBalanceMasterModel()
        {
            // A new master starts with a zero amount and an empty dropdown holder; Details is not
            // created here and stays null until it is assigned.
            PayAmount = decimal.Zero;
            ComboxData = new BalanceComboxData();
        }
        #region 属性

        /// <summary>
        /// 单号
        /// </summary>
        public virtual string BalanceNo { get; set; }

        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DcNo { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public virtual DateTime BalanceDateTime { get; set; }

        /// <summary>
        /// 付款模式（支付宝、现金等）
        /// </summary>
        public virtual string PayModelNo { get; set; }

        /// <summary>
        /// 领款金额（收款时用）
        /// </summary>
        public virtual decimal PayAmount { get; set; }

        /// <summary>
        /// 领款人
        /// </summary>
        public virtual string BalanceMan { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 审核员
        /// </summary>
        public virtual string AuditorId { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 名 state
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 名 memo
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 自定义属性 下拉框用到的数据
        /// </summary>
        public BalanceComboxData ComboxData { get; set; }

        /// <summary>
        /// These name fields are display companions to the code fields above them (DcNo,
        /// PayModelNo, BalanceMan, OperId, AuditorId) and are filled separately.
        /// </summary>
        public virtual string DcenterName { get; set; }
        public virtual string PayModelName { get; set; }
        public virtual string BalanceManName { get; set; }
        public virtual string OperName { get; set; }
        public virtual string AuditorName { get; set; }

        /// <summary>
        /// 明细行
        /// </summary>
        public virtual IList<DcenterBalanceDetailModel> Details { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds dropdown sources as plain objects, so their shape is set by whatever screen fills
    /// them.
    /// </summary>
    public class BalanceComboxData
    {
        /// <summary>
        /// 职员List
        /// </summary>
        public object EmpListData { get; set; }

        /// <summary>
        /// 配送中心
        /// </summary>
        public object DcListData { get; set; }

        /// <summary>
        /// 付款模式数据源
        /// </summary>
        public object PayModelistData { get; set; }
    }
}
