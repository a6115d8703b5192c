/*
 * Header of a receipt sheet with its dates, names and print count. SheetTypeText derives the
 * sheet-type label from ChType.
 */
using System;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class ReceiptMasterModel : BaseViewModel
    {
        public virtual string SheetTypeText
        {
            get
            {
                // ChType is trimmed and compared to "M" ignoring case, so " m " gives 配送调拨; null,
                // blank or any other code gives 采购直配.
                if (!string.IsNullOrWhiteSpace(this.ChType) && this.ChType.Trim().Equals("M", StringComparison.CurrentCultureIgnoreCase))
                    return "配送调拨";
                else
                    return "采购直配";
            }
            // Assignments are discarded, and the text always comes from ChType.
            set { }
        }
        public virtual string SheetNo { get; set; }
        public virtual string ChType { get; set; }
        public virtual string ApplyNo { get; set; }
        public virtual DateTime ValidDate { get; set; }
        public string HandlerName { get; set; }
        public string OperName { get; set; }
        public virtual DateTime Operdate { get; set; }
        public string CheckerName { get; set; }
        public virtual DateTime? AuditDate { get; set; }
        public virtual string Memo { get; set; }
        public string ProviderName { get; set; }


        public string BranchName { get; set; }


        public string BranchNo { get; set; }


        public virtual int? PrintNum { get; set; }
    }
}
