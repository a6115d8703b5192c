/*
 * Represents one detail line of a HangBalanceModel (its Details list). A line pairs a pay record
 * with its member and branch, carries a Selected flag for picking lines, and tracks the amounts
 * hung, waived and paid. Unlike its siblings, it neither derives from BaseViewModel nor is marked
 * [Serializable].
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    public class HangBalanceDetailModel
    {
         #region 属性描述
        
        public virtual bool Selected { get; set; }

        public virtual string BranchNo { get; set; }

        public virtual string BalanceNo { get; set; }

        public virtual int Id { get; set; }

        public virtual string PayNo { get; set; }

        public virtual decimal Pay { get; set; }

        public virtual decimal? LessAmt { get; set; }

        public virtual string MemberNo { get; set; }
        
        /// <summary>
        /// 持卡人
        /// </summary>
        public virtual string Member { get; set; }


        public virtual decimal? HangAmount { get; set; }

        public virtual decimal? Free { get; set; }

        public virtual decimal PayAmount { get; set; }

        /// <summary>
        /// The outstanding amount is computed on every read as HangAmount minus Free minus
        /// PayAmount, with a null HangAmount or Free counted as 0. For example, 100 hung, 10 free
        /// and 30 paid gives 60, and overpayment gives a negative value. The setter discards
        /// assignments, so deserialized values never override the computed one.
        /// </summary>
        public virtual decimal WaitAmount
        {
            get
            {
                decimal hangAmout = HangAmount.HasValue ? HangAmount.Value : 0;
                decimal free = Free.HasValue ? Free.Value : 0;
                decimal payAmount = PayAmount;
                decimal waitAmount = hangAmout - free - payAmount;

                return waitAmount;
            }
            set
            { }
        }

        public virtual decimal Amount { get; set; }

        public virtual decimal? Point { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual int HangFlow { get; set; }

        public virtual string BranchName { get; set; }
        #endregion

    }
}
