/*
 * Models a voucher header whose Type codes cover branch and department requisitions, purchase
 * applications and returns, together with its detail lines, display names and a ScopeData bag of
 * lookup lists. The constructor creates an empty Details list and a fresh ScopeData, so both start
 * non-null. StatusText and TypeName turn the State and Type codes into display text on each read.
 * Neither derived property stores anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class VoucherPurMasterModel : BaseViewModel
    {
        public virtual string StockNo { get; set; }
        public virtual string DeptNo { get; set; }
        public virtual string Applicant { get; set; }
        public virtual DateTime? Require { get; set; }
        public virtual string Memo { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime OperDate { get; set; }
        public virtual string State { get; set; }
        public virtual string Audit { get; set; }
        public virtual string AuditName { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Deal { get; set; }
        public virtual string Type { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual string ApplyNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual int? PrintNum { get; set; }
        /// <summary>
        /// Lowercases State before matching, after turning null into an empty string. So "Y" and
        /// "y" both give 已审核, while null or any unlisted code gives an empty string.
        /// </summary>
        public string StatusText
        {
            get
            {
                switch ((this.State ?? string.Empty).ToLower())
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
            // The empty setter lets binders and serializers assign this property without error,
            // but the assigned value is discarded.
            set
            {
            }
        }
        public virtual IList<VoucherPurDetailModel> Details { get; set; }
        public virtual VoucherPurMasterModel.ScopeData Scopedata { get; set; }
        /// <summary>
        /// Details and Scopedata are created here so a new instance can be filled without null
        /// checks. The public setters can still replace either one with null.
        /// </summary>
        public VoucherPurMasterModel()
        {
            this.Details = new List<VoucherPurDetailModel>();
            this.Scopedata = new ScopeData();
        }

        public virtual string ApplicantName { get; set; }
        public virtual string DeptName { get; set; }
        public virtual string OperName { get; set; }
        public virtual string ProviderName { get; set; }
        public virtual string BranchName { get; set; }
        /// <summary>
        /// 单据类型显示
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                var typeName = string.Empty;
                // Unlike StatusText, this switch is case-sensitive and has no null guard. A
                // lower-case or null Type matches no case and leaves typeName empty.
                switch (this.Type)
                {
                    case "F": typeName = "分店要货"; break;
                    case "S": typeName = "部门要货"; break;
                    case "A": typeName = "采购申请"; break;
                    case "T": typeName = "退货申请"; break;
                    case "N": typeName = "直配退货单"; break;
                }
                return typeName;
            }
        }

        public virtual string DcenterNo { get; set; }
        public virtual string DcenterName { get; set; }

        /// <summary>
        /// Every list in ScopeData is typed as object, so any value can be stored, and readers must
        /// cast it to the type they expect.
        /// </summary>
        [Serializable]
        public class ScopeData
        {
            /// <summary>
            /// 门店列表
            /// </summary>
            public virtual object BranchLst { get; set; }
            /// <summary>
            /// 操作员列表
            /// </summary>
            public virtual object OperLst { get; set; }
            /// <summary>
            /// 部门列表
            /// </summary>
            public virtual object DeptLst { get; set; }
            /// <summary>
            /// 供应商列表
            /// </summary>
            public virtual object ProviderLst { get; set; }
            /// <summary>
            /// 单位列表
            /// </summary>
            public virtual object UnitLst { get; set; }

            /// <summary>
            /// 采购
            /// </summary>
            public virtual object PurOperLst { get; set; }
            /// <summary>
            /// 库管
            /// </summary>
            public virtual object StockOperLst { get; set; }
            /// <summary>
            /// 配送
            /// </summary>
            public virtual object SendOperLst { get; set; }
            /// <summary>
            /// 经办人
            /// </summary>
            public virtual object EmpList { get; set; }

            public virtual object DcenterList { get; set; }
            public virtual object StorageList { get; set; }
        }

    }
}
