using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Persisted row of selrofen_bt_dish_allowance as mapped by AllowAnceMap; every member is virtual,
    /// so a mapper or proxy can override it, and new members should stay virtual too.
    /// </summary>
    [Serializable]
	public class DishAllowAnce: BaseEntity
    {
		/// <summary>
		/// Allowanceno
		/// </summary>		
		public virtual string Allowanceno
        {
            get;
            set;
        }
		/// <summary>
		/// Allowancename
		/// </summary>		
		public virtual string Allowancename
        {
            get;
            set;
        }
		/// <summary>
		/// Dishno
		/// </summary>		
		public virtual string Dishno
        {
            get;
            set;
        }
		/// <summary>
		/// Spec
		/// </summary>		
		public virtual string Spec
        {
            get;
            set;
        }
		/// <summary>
		/// Begin
		/// </summary>		
		public virtual DateTime? Begin
        {
            get;
            set;
        }
		/// <summary>
		/// End
		/// </summary>		
		public virtual DateTime? End
        {
            get;
            set;
        }
		/// <summary>
		/// Starttime
		/// </summary>		
		public virtual DateTime? Starttime
        {
            get;
            set;
        }
		/// <summary>
		/// Endtime
		/// </summary>		
		public virtual DateTime? Endtime
        {
            get;
            set;
        }
		/// <summary>
		/// Amount
		/// </summary>		
		public virtual decimal? Amount
        {
            get;
            set;
        }
		/// <summary>
		/// Send
		/// </summary>		
		public virtual decimal? Send
        {
            get;
            set;
        }
		/// <summary>
		/// Sun
		/// </summary>		
		public virtual string Sun
        {
            get;
            set;
        }
		/// <summary>
		/// Mon
		/// </summary>		
		public virtual string Mon
        {
            get;
            set;
        }
		/// <summary>
		/// Tues
		/// </summary>		
		public virtual string Tues
        {
            get;
            set;
        }
		/// <summary>
		/// Wed
		/// </summary>		
		public virtual string Wed
        {
            get;
            set;
        }
		/// <summary>
		/// Thurs
		/// </summary>		
		public virtual string Thurs
        {
            get;
            set;
        }
		/// <summary>
		/// Friday
		/// </summary>		
		public virtual string Friday
        {
            get;
            set;
        }
		/// <summary>
		/// Sat
		/// </summary>		
		public virtual string Sat
        {
            get;
            set;
        }
		/// <summary>
		/// Stopflag
		/// </summary>		
		public virtual string Stopflag
        {
            get;
            set;
        }
		/// <summary>
		/// OperID
		/// </summary>		
		public virtual string OperID
        {
            get;
            set;
        }
		/// <summary>
		/// Operdate
		/// </summary>		
		public virtual DateTime? Operdate
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Row of selrofen_bt_dish_favourable; FlowID is an identity key, so the database assigns it on
    /// insert.
    /// </summary>
    [Serializable]
    public class DishFavourable : BaseEntity
    {
        /// <summary>
        /// FlowID
        /// </summary>		
        public virtual long FlowID
        {
            get;
            set;
        }
        /// <summary>
        /// Dishno
        /// </summary>		
        public virtual string Dishno
        {
            get;
            set;
        }
        /// <summary>
        /// Spec
        /// </summary>		
        public virtual string Spec
        {
            get;
            set;
        }
        /// <summary>
        /// Price1
        /// </summary>		
        public virtual decimal? Price1
        {
            get;
            set;
        }
        /// <summary>
        /// Begin
        /// </summary>		
        public virtual DateTime? Begin
        {
            get;
            set;
        }
        /// <summary>
        /// End
        /// </summary>		
        public virtual DateTime? End
        {
            get;
            set;
        }
        /// <summary>
        /// Begintime
        /// </summary>		
        public virtual DateTime? Begintime
        {
            get;
            set;
        }
        /// <summary>
        /// Endtime
        /// </summary>		
        public virtual DateTime? Endtime
        {
            get;
            set;
        }
        /// <summary>
        /// Sun
        /// </summary>		
        public virtual string Sun
        {
            get;
            set;
        }
        /// <summary>
        /// Mon
        /// </summary>		
        public virtual string Mon
        {
            get;
            set;
        }
        /// <summary>
        /// Tues
        /// </summary>		
        public virtual string Tues
        {
            get;
            set;
        }
        /// <summary>
        /// Wed
        /// </summary>		
        public virtual string Wed
        {
            get;
            set;
        }
        /// <summary>
        /// Thurs
        /// </summary>		
        public virtual string Thurs
        {
            get;
            set;
        }
        /// <summary>
        /// Friday
        /// </summary>		
        public virtual string Friday
        {
            get;
            set;
        }
        /// <summary>
        /// Sat
        /// </summary>		
        public virtual string Sat
        {
            get;
            set;
        }
        /// <summary>
        /// OperId
        /// </summary>		
        public virtual string OperId
        {
            get;
            set;
        }
        /// <summary>
        /// OperDate
        /// </summary>		
        public virtual DateTime? OperDate
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Detail line of a promotion sheet; its key is the pair Sheetno and IntId, so several lines
    /// may share one Sheetno.
    /// </summary>
    [Serializable]
    public class DishPromotionDetail : BaseEntity
    {
        /// <summary>
        /// Sheetno
        /// </summary>		
        public virtual string Sheetno
        {
            get;
            set;
        }
        /// <summary>
        /// IntId
        /// </summary>		
        public virtual int IntId
        {
            get;
            set;
        }
        /// <summary>
        /// Dishno
        /// </summary>		
        public virtual string Dishno
        {
            get;
            set;
        }
        /// <summary>
        /// Spec
        /// </summary>		
        public virtual string Spec
        {
            get;
            set;
        }
        /// <summary>
        /// Num
        /// </summary>		
        public virtual decimal? Num
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Header of a promotion sheet, keyed by Sheetno alone; detail lines point back to it through
    /// the same Sheetno.
    /// </summary>
    [Serializable]
    public class DishPromotionMaster : BaseEntity
    {
        /// <summary>
        /// Sheetno
        /// </summary>		
        public virtual string Sheetno
        {
            get;
            set;
        }
        /// <summary>
        /// Dishno
        /// </summary>		
        public virtual string Dishno
        {
            get;
            set;
        }
        /// <summary>
        /// Spec
        /// </summary>		
        public virtual string Spec
        {
            get;
            set;
        }
        /// <summary>
        /// Amt
        /// </summary>		
        public virtual decimal Amt
        {
            get;
            set;
        }
        /// <summary>
        /// Begintime
        /// </summary>		
        public virtual DateTime? Begintime
        {
            get;
            set;
        }
        /// <summary>
        /// Endtime
        /// </summary>		
        public virtual DateTime? Endtime
        {
            get;
            set;
        }
        /// <summary>
        /// Begin
        /// </summary>		
        public virtual DateTime Begin
        {
            get;
            set;
        }
        /// <summary>
        /// End
        /// </summary>		
        public virtual DateTime End
        {
            get;
            set;
        }
        /// <summary>
        /// State
        /// </summary>		
        public virtual string State
        {
            get;
            set;
        }
        /// <summary>
        /// VchAudit
        /// </summary>		
        public virtual string VchAudit
        {
            get;
            set;
        }
        /// <summary>
        /// DtAudit
        /// </summary>		
        public virtual DateTime? DtAudit
        {
            get;
            set;
        }
        /// <summary>
        /// Operid
        /// </summary>		
        public virtual string Operid
        {
            get;
            set;
        }
        /// <summary>
        /// Operdate
        /// </summary>		
        public virtual DateTime? Operdate
        {
            get;
            set;
        }
        /// <summary>
        /// Stop
        /// </summary>		
        public virtual string Stop
        {
            get;
            set;
        }
        /// <summary>
        /// Trans
        /// </summary>		
        public virtual string Trans
        {
            get;
            set;
        }
        /// <summary>
        /// Sun
        /// </summary>		
        public virtual string Sun
        {
            get;
            set;
        }
        /// <summary>
        /// Mon
        /// </summary>		
        public virtual string Mon
        {
            get;
            set;
        }
        /// <summary>
        /// Tues
        /// </summary>		
        public virtual string Tues
        {
            get;
            set;
        }
        /// <summary>
        /// Wed
        /// </summary>		
        public virtual string Wed
        {
            get;
            set;
        }
        /// <summary>
        /// Thurs
        /// </summary>		
        public virtual string Thurs
        {
            get;
            set;
        }
        /// <summary>
        /// Friday
        /// </summary>		
        public virtual string Friday
        {
            get;
            set;
        }
        /// <summary>
        /// Sat
        /// </summary>		
        public virtual string Sat
        {
            get;
            set;
        }
    }
}
