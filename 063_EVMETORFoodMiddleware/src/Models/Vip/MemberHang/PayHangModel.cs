/*
 * Records one payment against a hang account. It holds the flow id, member and card number, credit
 * number, pay number and pay mode, amount and paid amount, operator, time, balance number,
 * supervision flow, pay occasion, memo and branch.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    public class PayHangModel : BaseViewModel
    {
        #region 属性描述

        /// <summary>
        /// FlowId is a plain int and reads 0 until it is assigned.
        /// </summary>
        public virtual int FlowId { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual string CardNo { get; set; }

        /// <summary>
        /// 授信不可修改,只能新增和删除
        /// </summary>
        public virtual string No { get; set; }

        public virtual string PayNo { get; set; }

        public virtual string PaymodeNo { get; set; }

        /// <summary>
        /// Amount and PayAmount are nullable, so a record can hold no value rather than zero, and
        /// totals over them need a null check.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        public virtual decimal? PayAmount { get; set; }

        /// <summary>
        /// 新增时记录收单门店
        /// </summary>
        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        public virtual string BalanceNo { get; set; }

        /// <summary>
        /// 操作员授信监督表序号
        /// </summary>
        public virtual int? CheckFlow { get; set; }

        /// <summary>
        /// 支付场合
        /// </summary>
        public virtual string PayFlag { get; set; }

        public virtual string Memo { get; set; }
        
        /// <summary>
        /// 新增时记录门店
        /// </summary>
        public virtual string BranchNo { get; set; }
        #endregion
    }
}
