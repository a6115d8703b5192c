/*
 * Serializable header of a voucher sheet whose lines are VoucherDetailModel items in Details. It
 * covers departments, provider, stock, state, audit, balance, fetch and pay flags, totals, print
 * count, display names and a period range. The constructor seeds "N" flags, zero amounts, blank
 * codes, an empty Details list and Operdate as now. Three derived texts turn Voucherno, Type and
 * State into labels.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class VoucherMasterModel : BaseViewModel
    {
        public VoucherMasterModel()
        {
            State = "N";
            LessAmt = 0M;
            Fetchflag = "N";
            Upflag = "N";
            Sheetamt = 0M;
            Deptno2 = string.Empty;
            Deptno = string.Empty;
            Memo = string.Empty;
            Details = new List<VoucherDetailModel>();
            Auditing = string.Empty;
            Brno = "";
            // Operdate takes the local construction time. dateBeginP and dateEndP are not set here
            // and stay at DateTime.MinValue.
            Operdate = DateTime.Now;
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string ReceiptType
        {
            get
            {
                // Voucherno as a whole is compared case-sensitively to "M" (配送收货, distribution
                // receipt) and "O" (直配退货单, direct return sheet); any other value, null included,
                // gives 采购收货 (purchase receipt).
                if ("M".Equals(this.Voucherno))
                {
                    return "配送收货";
                }
                else if ("O".Equals(this.Voucherno))
                {
                    return "直配退货单";
                }
                else
                {
                    return "采购收货";
                }
            }
            // Assigned values are dropped, and the label always follows Voucherno.
            set
            {
            }
        }

        public virtual string Brno { get; set; }
        public virtual string Voucherno { get; set; }
        public virtual string Deptno { get; set; }
        public virtual string Deptno2 { get; set; }
        public virtual string Providerno { get; set; }
        public virtual string Principal { get; set; }
        public virtual string Stockno { get; set; }
        public virtual string State { get; set; }
        public virtual string Auditing { get; set; }
        public virtual DateTime? Audit { get; set; }
        public virtual string Type { get; set; } //类型（领用D，退料T，报损W，耗料U）

        public virtual string TypeText
        {
            get
            {
                // A null Type is treated as empty and the code is upper-cased, so "d" and "D" both
                // give 领用. An unknown or empty code also falls back to 领用, the same label as D.
                switch ((this.Type ?? "").ToUpper())
                {
                    case "D":
                        return "领用";
                    case "T":
                        return "退料";
                    case "W":
                        return "报损";
                    case "U":
                        return "耗料";
                    default:
                        return "领用";
                }
            }
        }

        public virtual string Balanceno { get; set; }
        public virtual decimal? LessAmt { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime Operdate { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Fetchflag { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Payflag { get; set; }
        public virtual DateTime? Month { get; set; }
        public virtual string Branchno { get; set; }
        /// <summary>
        /// Sheetamt starts at 0 and is not computed from Details in this class.
        /// </summary>
        public virtual decimal? Sheetamt { get; set; }
        public virtual string Stocker { get; set; }
        public virtual int IncomeStockType { get; set; }
        public virtual int? PrintNum { get; set; }

        /// <summary>
        /// Backing field for Details; the constructor fills it with an empty list, and the property
        /// reads and writes it directly.
        /// </summary>
        private IList<VoucherDetailModel> _Details;

        public virtual IList<VoucherDetailModel> Details
        {
            get
            {
                return this._Details;
            }
            set
            {
                this._Details = value;
            }
        }

        public string StatusText
        {
            get
            {
                // Unlike TypeText, State is lower-cased without a null guard, so it must be
                // non-null. "y", "n" and "o" in either case give the audited, not-audited and
                // voided labels, and any other value gives an empty string.
                switch (this.State.ToLower())
                {
                    case "y":
                        return "已审核";
                    case "n":
                        return "未审核";
                    case "o":
                        return "已作废";
                    default:
                        return string.Empty;
                }
            }
            // Assignments are ignored, and the text always follows State.
            set
            {
            }
        }
        public string DeptName { get; set; }
        public string DeptNameBM { get; set; }
        public string PrincipalName { get; set; }
        public string OperName { get; set; }
        public string CheckerName { get; set; }
        public string BranchName { get; set; }
        public string Memo1 { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// isConsumptionTransOutOrder为TRUE时，表示当前单据为消耗类转出库单。
        /// </summary>
        public bool isConsumptionTransOutOrder { get; set; }

        /// <summary>
        /// 周期开始日期
        /// </summary>
        public DateTime dateBeginP { get; set; }

        /// <summary>
        /// 周期截止日期 
        /// </summary>
        public DateTime dateEndP { get; set; }
    }
}
