/*
 * Serializable record of one provider budget flow entry, with its amount, current amount,
 * operator, related number, type and memos. TypeName maps the Type code to a display label.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    [Serializable]
    public class ProviderBudgetModel : BaseViewModel
    {
        public virtual string FlowId { get; set; }
        public virtual string SheetNo { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual decimal NowAmount { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime OperDate { get; set; }
        public virtual string RelateNo { get; set; }
        public virtual string Type { get; set; }
        public virtual string Memo { get; set; }
        public virtual string RechargeType { get; set; }
        public virtual string Memo1 { get; set; }
        public virtual string OperName { get; set; }
        public virtual string ProviderName { get; set; }
        public virtual string TypeName
        {
            get
            {
                // A null Type gives an empty string. Exactly "N" (case-sensitive) gives the
                // recharge label 充值, and any other non-null value, lowercase "n" included, gives
                // the refund label 退款.
                if (this.Type != null)
                {
                    if (this.Type == "N")
                        return "充值";
                    else
                        return "退款";
                }
                return string.Empty;
            }
        }
    }
}
