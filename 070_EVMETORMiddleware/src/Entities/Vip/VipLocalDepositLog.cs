/*
 * Serializable deposit row holding member and card numbers, nullable Deposit and Realamount
 * amounts, deposit and pay mode codes, operator, time, memo, branch and two single-character
 * flags.
 */
using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class VipLocalDepositLog : BaseEntity
    {
        /// <summary>
        /// FlowID is an int here, while Gift, PointDish and VipLocalPointLog use long.
        /// </summary>
        public virtual int FlowID { get; set; }
        public virtual string Memberno { get; set; }
        public virtual decimal? Deposit { get; set; }
        public virtual decimal? Realamount { get; set; }
        public virtual string DepositMode { get; set; }
        public virtual string PayMode { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string Branchno { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Baseflag { get; set; }
    }
}
