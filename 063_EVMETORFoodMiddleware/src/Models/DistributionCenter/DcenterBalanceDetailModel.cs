using System;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    /// <summary>
    /// 配送明细模型
    /// </summary>
    [Serializable]
    public class DcenterBalanceDetailModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DcenterBalanceDetailModel()
        {
            // Both settlement amounts start at zero, so a newly created line settles nothing until
            // the caller sets them.
            PayAmount = LessAmt = 0;
        }

        #region 属性

        /// <summary>
        /// 名 balance_no
        /// </summary>
        public virtual string BalanceNo { get; set; }

        /// <summary>
        /// 名 FlowID
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 名 dc_no
        /// </summary>
        public virtual string DcNo { get; set; }

        /// <summary>
        /// Display name for DcNo, filled by the caller and not derived from DcNo.
        /// </summary>
        public virtual string DcenterName { get; set; }

        /// <summary>
        /// 名 type
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 名 sheet_amt
        /// </summary>
        public virtual decimal SheetAmt { get; set; }

        /// <summary>
        /// 已付金额
        /// </summary>
        public decimal AlreadyAmt { get; set; }

        /// <summary>
        /// 已扣除金额
        /// </summary>
        public decimal AlreadyLessAmt { get; set; }

        /// <summary>
        /// 未付金额（差额）
        /// </summary>
        public decimal NoPayAmt { get; set; }

        /// <summary>
        /// 本次结算金额
        /// </summary>
        public virtual decimal PayAmount { get; set; }

        /// <summary>
        /// 扣除金额
        /// </summary>
        public virtual decimal LessAmt { get; set; }

        /// <summary>
        /// 名 voucher_no
        /// </summary>
        public virtual string VoucherNo { get; set; }

        /// <summary>
        /// 名 Lock_balance_no
        /// </summary>
        public virtual string LockBalanceNo { get; set; }

        /// <summary>
        /// 名 memo
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 名 state
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 状态文字
        /// </summary>
        public virtual string StateText
        {
            get
            {
                // A null State yields an empty string instead of throwing on ToUpper.
                if (State == null) return string.Empty;
                var flag = string.Empty;
                // The match ignores case: "y" and "Y" both read as audited. Any code other than Y,
                // N or O gives an empty string.
                switch (State.ToUpper())
                {
                    case "Y":
                        flag = "已审核";
                        break;
                    case "N":
                        flag = "待审核";
                        break;
                    case "O":
                        flag = "已作废";
                        break;
                }
                return flag;
            }
        }

        /// <summary>
        /// 类型文字
        /// </summary>
        public virtual string TypeText
        {
            get
            {
                string text = string.Empty;
                // A null Type reads as empty text; only "A" (receipt) and "B" (payment) have
                // labels, matched without regard to case.
                if (Type == null) return text;
                if (Type.Equals("A", StringComparison.OrdinalIgnoreCase)) text = "收款";
                else if (Type.Equals("B", StringComparison.OrdinalIgnoreCase)) text = "付款";
                return text;
            }
        }
        #endregion
    }
}
