/*
 * Represents one row of the branch table selrofen_u_table, keyed by bill number and table number.
 * It holds party size, memo, operator, waiter, cancel details, print count, cost, deposit and
 * related codes. It carries only virtual auto-properties and no logic. TableMap maps every
 * property here to a column and also maps UUID from BaseEntity.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
	public  class OrderTable : BaseEntity
	{
        /// <summary>
        /// Billno and TableNo together form the key in TableMap, so neither value alone identifies
        /// a row.
        /// </summary>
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

        /// <summary>
        /// TableMap maps int_person as optional, but this is a plain int, so an OrderTable built
        /// without setting it holds 0.
        /// </summary>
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

        /// <summary>
        /// 贴牌单号,通过此单号关联到会员卡
        /// </summary>	
        public virtual string BillnoMemo
        {
            get;            
            set;
        }       

        public virtual string OperID
        {
            get;            
            set;
        }       

        public virtual string Waiter
        {
            get;            
            set;
        }       

        public virtual string MarkId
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
        /// This is nullable, so a row that was never cancelled carries no cancel time. DtOperdate
        /// is non-nullable and defaults to DateTime.MinValue when unset.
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

        /// <summary>
        /// Cost and Deposit are decimal amounts, and TableMap sets no precision for num_cost or
        /// num_deposit.
        /// </summary>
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

        public virtual string WayNo
        {
            get;            
            set;
        }       

        public virtual string Upflag
        {
            get;            
            set;
        }       

        public virtual string ChOrigin
        {
            get;            
            set;
        }       

        public virtual string BanquetTypeNo
        {
            get;            
            set;
        }       
		
	}
	
}
