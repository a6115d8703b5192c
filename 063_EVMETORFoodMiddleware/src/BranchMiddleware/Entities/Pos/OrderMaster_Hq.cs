/*
 * Holds one headquarters copy of a bill header as plain virtual auto-properties with no logic. It
 * has the header fields that MasterMap maps, except ch_billnoonline and vch_discountmemo, plus
 * BranchNo. OrderMaster_HqMap maps each property to a column of cyhq_u_master.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// OrderMaster_HqMap maps entity.UUID, but UUID is not declared here, so it comes from
    /// BaseEntity.
    /// </summary>
    [Serializable]
	public  class OrderMaster_Hq : BaseEntity
	{
        public virtual string Billno
        {
            get;            
            set;
        }       

        /// <summary>
        /// Forms the composite key of cyhq_u_master together with Billno, so the same bill number
        /// can be stored once per branch number.
        /// </summary>
        public virtual string BranchNo
        {
            get;            
            set;
        }       

        public virtual string State
        {
            get;            
            set;
        }       

        public virtual string Workno
        {
            get;            
            set;
        }       

        public virtual string OperID
        {
            get;            
            set;
        }       

        public virtual DateTime OperDate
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
        /// This is nullable, so a bill that was never cancelled can leave it empty. OperDate is a
        /// plain DateTime and always holds a value, which is DateTime.MinValue if it is never set.
        /// </summary>
        public virtual Nullable<DateTime> DtCancel
        {
            get;            
            set;
        }       

        public virtual int Hangbillno
        {
            get;            
            set;
        }       

        public virtual string Disproject
        {
            get;            
            set;
        }       

        public virtual string MainTableno
        {
            get;            
            set;
        }       

        public virtual string Busmode
        {
            get;            
            set;
        }       

        public virtual string Bustype
        {
            get;            
            set;
        }       

        public virtual string Upflag
        {
            get;            
            set;
        }       

        public virtual int FlowNo
        {
            get;            
            set;
        }       

        public virtual string Business
        {
            get;            
            set;
        }       

        public virtual string sx_id
        {
            get;            
            set;
        }       
		
	}
	
}
