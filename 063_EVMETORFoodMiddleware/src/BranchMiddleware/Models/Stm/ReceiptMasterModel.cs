/*
 * Serializable header of a receipt sheet with its sheet number, type code, apply number, dates,
 * handler, creator, approver, provider, branch and print count. SheetTypeText derives a display
 * label from ChType and ignores any value assigned to it.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    [Serializable]
    public class ReceiptMasterModel : BaseViewModel
    {
        public virtual string SheetTypeText
        {
            get
            {
                // ChType is trimmed and compared to "M" ignoring case, so " m " gives the
                // distribution transfer label 配送调拨 and every other value gives the purchase direct
                // delivery label 采购直配; ChType must be non-null when this is read, because Trim is
                // called on it.
                if ("M".Equals(ChType.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    return "配送调拨";
                }
                else
                {
                    return "采购直配";
                }
            }
            // Assigned values are dropped, and the getter always recomputes the label from ChType.
            set
            {
            }
        }
        public virtual string SheetNo { get; set; }
        public virtual string ChType { get; set; }
        public virtual string ApplyNo { get; set; }
        public virtual DateTime ValidDate { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public string HandlerName { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public string OperName { get; set; }
        public virtual DateTime Operdate { get; set; }
        /// <summary>
        /// 审批人
        /// </summary>
        public string CheckerName { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Memo { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string ProviderName { get; set; }

        public string BranchNo { get; set; }

        public string BranchName { get; set; }

        public virtual int? PrintNum { get; set; }
    }
}
