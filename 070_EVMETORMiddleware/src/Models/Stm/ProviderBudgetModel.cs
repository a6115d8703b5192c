/*
 * Records one provider budget movement with its amount, the amount afterwards, operator, type,
 * recharge type and memos. TypeName turns the Type code into a display label.
 */
using System;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class ProviderBudgetModel : BaseViewModel
    {
        public virtual System.String FlowId { get; set; }
        public virtual System.String SheetNo { get; set; }
        public virtual System.String ProviderNo { get; set; }
        public virtual System.Decimal Amount { get; set; }
        public virtual System.Decimal NowAmount { get; set; }
        public virtual System.String OperId { get; set; }
        public virtual System.DateTime OperDate { get; set; }
        public virtual System.String RelateNo { get; set; }
        public virtual System.String Type { get; set; }
        public virtual System.String Memo { get; set; }
        public virtual System.String RechargeType { get; set; }
        public virtual System.String Memo1 { get; set; }


        public virtual System.String OperName { get; set; }
        public virtual System.String ProviderName { get; set; }

        public virtual System.String TypeName 
        {
            get
            {
                // A null Type gives an empty string, and exactly "N" gives 充值. Any other non-null
                // value gives 退款, including lower-case "n", because the comparison is
                // case-sensitive.
                if (this.Type != null)
                {
                    if (this.Type == "N")
                        return "充值";
                    else
                        return "退款";
                }
                else
                    return string.Empty;
            }
        }
    }
}
