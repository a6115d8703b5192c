/*
 * Holds one credit entry for a store, with amount, overdraft and operator fields, mapped by
 * CreditRecordMap onto cyhq_credit_record.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    [Serializable]
    public class CreditRecord : EVMETOR.Core.Data.BaseEntity 
    {
        /// <summary>
        /// FlowId is the key column in CreditRecordMap.
        /// </summary>
        public virtual int FlowId { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string Type { get; set; }
        public virtual decimal Credit { get; set; }
        public virtual string RelateNo { get; set; }
        public virtual string Oper { get; set; }
        public virtual System.DateTime OperDate { get; set; }
        /// <summary>
        /// An int rather than a bool; its column int_isuseoverdraft has length 4.
        /// </summary>
        public virtual int IsUseOverdraft { get; set; }
        public virtual decimal Overdraft { get; set; }
        public virtual string RechargeType { get; set; }
        public virtual string Memo { get; set; }
    }
}
