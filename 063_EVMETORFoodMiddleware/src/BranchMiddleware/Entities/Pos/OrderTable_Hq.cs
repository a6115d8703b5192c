/*
 * Holds the headquarters copy of a bill-to-table row as plain virtual auto-properties with no
 * logic. It has the fields of OrderTable except Waiter, MarkId, WayNo, ChOrigin, BillnoMemo and
 * BanquetTypeNo, and it adds BranchNo.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
	public  class OrderTable_Hq : BaseEntity
	{
        /// <summary>
        /// BranchNo and Billno are the same pair that keys OrderMaster_Hq in OrderMaster_HqMap, so
        /// both values are needed to tie a row here to its headquarters bill header.
        /// </summary>
        public virtual string BranchNo
        {
            get;            
            set;
        }       

        public virtual string Billno
        {
            get;            
            set;
        }       

        public virtual string TableNo
        {
            get;            
            set;
        }       

        public virtual string State
        {
            get;            
            set;
        }       

        public virtual int Person
        {
            get;            
            set;
        }       

        public virtual string Memo
        {
            get;            
            set;
        }       

        public virtual string OperID
        {
            get;            
            set;
        }       

        public virtual DateTime DtOperdate
        {
            get;            
            set;
        }       

        public virtual string Cancel
        {
            get;            
            set;
        }       

        /// <summary>
        /// This is nullable, unlike DtOperdate, so a row that was never cancelled needs no cancel
        /// time.
        /// </summary>
        public virtual Nullable<DateTime> DtCancel
        {
            get;            
            set;
        }       

        public virtual int Print
        {
            get;            
            set;
        }       

        public virtual decimal Cost
        {
            get;            
            set;
        }       

        public virtual string PayNo
        {
            get;            
            set;
        }       

        public virtual decimal Deposit
        {
            get;            
            set;
        }       

        public virtual string Continue
        {
            get;            
            set;
        }       

        public virtual string Workno
        {
            get;            
            set;
        }       

        public virtual string Upflag
        {
            get;            
            set;
        }       
		
	}
	
}
