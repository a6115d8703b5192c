/*
 * Records one change to a supplier's credit amount: the amount, NowAmount, a related document
 * number, the type and recharge type, the operator and supplier names, and memos. TypeName turns
 * the Type code into a display label.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商额度模型
    /// </summary>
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

        /// <summary>
        /// A null Type gives string.Empty, and "N" gives "充值" (recharge). Any other non-null value,
        /// such as "R", gives "退款" (refund), because there is no further check.
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                if (Type != null)
                {
                    if (Type == "N")
                        return "充值";
                    else
                        return "退款";
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
