/*
 * Describes the header of a stock sheet, whose kind (requisition, purchase or distribution) is set
 * by the Type code, together with its list of ChainDetailModel lines. The constructor stamps
 * Operdate and ValidDate with the current time, marks State and Send as "N", zeroes CostPlan,
 * empties most text fields and creates an empty Details list. Several get-only or set-ignoring
 * properties turn the State and Type codes into Chinese display text. They read the codes
 * differently, so the same code can give different text depending on which property is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;
using EVMETOR.Core;
using System.Data.SqlClient;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class ChainMasterModel : BaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Type is not set here, so a new sheet has no type: SheetTypeText gives an empty string
        /// and ReceiptType gives "采购收货".
        /// </summary>
        public ChainMasterModel()
        {
            SheetNo = string.Empty;
            // Both dates take DateTime.Now, which is local time, at construction, so they keep
            // that moment unless reassigned.
            Operdate = DateTime.Now;
            ValidDate = DateTime.Now;
            State = "N";
            Send = "N";
            CostPlan = 0;
            BranchNo = string.Empty;
            Memo = string.Empty;
            Memo1 = string.Empty;
            Principal1 = string.Empty;
            AuditorId = string.Empty;
            Auditing1 = string.Empty;
            CheckNo = string.Empty;
            // This assignment goes through a setter that discards its value, because ReceiptType
            // is computed from Type on every read.
            ReceiptType = "配送收货";

            // Details starts as an empty list, so lines can be added straight after construction.
            // It stays non-null only until something assigns null to it.
            Details = new List<ChainDetailModel>();
        }

        #endregion

        /// <summary>
        /// 单据号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 门店号 机构编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string Ch_ProviderNo { get; set; }

        /// <summary>
        /// 调入部门,"调入部门编号"
        /// </summary>
        public virtual string Target { get; set; }

        /// <summary>
        /// 部门,"调出部门编号"
        /// </summary>
        public virtual string ReturnInDept { get; set; }

        /// <summary>
        /// 类型：Y，要货；I，采购；M，配送；
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 部门,"调出部门编号"
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// 要求配送日期
        /// </summary>
        public virtual DateTime ValidDate { get; set; }

        /// <summary>
        /// 发货人,"调出人"
        /// </summary>
        public virtual string Principal { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 录入日期
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string AuditorId { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        public string StateName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(State))
                    return "未知";

                // The match is exact and case-sensitive. "Y", "N" and "O" map to their texts,
                // while "y" or " Y" fall through to "未知". StatusText, by contrast, lower-cases the
                // code first.
                switch (State)
                {
                    case "Y":
                        return "已审核";
                    case "N":
                        return "未审核";
                    case "O":
                        return "作废";
                }

                return "未知";
            }
        }

        public virtual string VoucherNo { get; set; }

        public virtual string BalanceNo { get; set; }

        public virtual string Send { get; set; }

        /// <summary>
        /// CostPlan is nullable, but the constructor sets it to 0, so a new sheet reads 0 rather
        /// than null.
        /// </summary>
        public virtual decimal? CostPlan { get; set; }

        public virtual DateTime? Month { get; set; }

        public virtual string Principal1 { get; set; }

        public virtual string Principal2 { get; set; }

        public virtual string Auditing1 { get; set; }

        public virtual string Auditing2 { get; set; }


        /// <summary>
        /// Audit1 and Audit2 are nullable and stay null until set, unlike Operdate.
        /// </summary>
        public virtual DateTime? Audit1 { get; set; }

        public virtual DateTime? Audit2 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo1 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo2 { get; set; }

        /// <summary>
        /// 要求配送日期
        /// </summary>
        public virtual DateTime? Month1 { get; set; }

        /// <summary>
        /// 要求配送日期
        /// </summary>
        public virtual DateTime? Month2 { get; set; }

        /// <summary>
        /// 要求配送日期
        /// </summary>
        public virtual DateTime? Month3 { get; set; }

        /// <summary>
        /// 流程控制
        /// </summary>
        public virtual string Process { get; set; }

        /// <summary>
        /// 付款标志
        /// </summary>
        public virtual string Payflag { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum { get; set; }

        /// <summary>
        /// 单据明细
        /// </summary>
        public virtual IList<ChainDetailModel> Details { get; set; }

        /// <summary>
        /// 状态显示
        /// </summary>
        public string StatusText
        {
            // A null State is treated as an empty code and gives an empty string.
            get
            {
                // Lower-casing makes "Y" and "y" both give "已审核". The code is not trimmed, though,
                // so " Y" gives an empty string. Void reads "已作废" here but "作废" in StateName.
                switch ((State ?? string.Empty).ToLower())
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
            // The setter ignores any value, so StatusText always follows State.
            set
            {
            }
        }

        public Int64 BusinessAmount { get; set; }



        public string PrincipalName { get; set; }
        public string OperName { get; set; }
        public string CheckerName { get; set; }
        public string DeptName { get; set; }

        public string DeptNo2 { get; set; }
        public string DeptName2 { get; set; }


        /// <summary>
        /// 调拨/送货单号
        /// </summary>
        public string CheckNo { get; set; }

        public string ReceiptType
        {
            get {
                // "M".Equals(Type) is exact and null-safe. Only the exact code "M" gives "配送收货",
                // while null, "m", " M", "Y" and "I" all give "采购收货".
                if ("M".Equals(Type))
                {
                    return "配送收货";
                }
                else
                {
                    return "采购收货";
                }
            }
            set {}
        }

        public string HandlerName { get; set; }

        public string HandlerId { get; set; }

        public string AuditorName { get; set; }

        /// <summary>
        /// 关联的要货单号
        /// </summary>
        public string ApplyNo { get; set; }

        public string SheetTypeText
        {
            get
            {
                // Unlike ReceiptType, this trims and upper-cases the type code first, so " m "
                // gives "配送调拨". Unknown codes and null give an empty string.
                if (Type == null) { return string.Empty; }
                switch (Type.Trim().ToUpper())
                {
                    case "Y": //要货
                        return "分店要货";
                    case "M": //配送调拨
                        return "配送调拨";
                    case "I": //采购调拨
                        return "采购直配";
                }
                return "";
            }
        }

        public string StoreKeeperName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string ProcessText { get; set; }

        /// <summary>
        /// 配送商
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 目标名称
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual object StockEmp { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string err_msg { get; set; }
    }
}
