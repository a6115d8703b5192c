using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// A special price row. Its members are virtual like the other entities; no mapping class for
    /// it appears alongside the others.
    /// </summary>
    [Serializable]
    public class DishSpecial : BaseEntity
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
        /// DishNo
        /// </summary>		
        public virtual string DishNo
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
        public virtual decimal Price1
        {
            get;
            set;
        }
        /// <summary>
        /// Price2
        /// </summary>		
        public virtual decimal Price2
        {
            get;
            set;
        }
        /// <summary>
        /// MPrice1
        /// </summary>		
        public virtual decimal MPrice1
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
        /// Starttime
        /// </summary>		
        public virtual DateTime Starttime
        {
            get;
            set;
        }
        /// <summary>
        /// Endtime
        /// </summary>		
        public virtual DateTime Endtime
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
        /// No
        /// </summary>		
        public virtual string No
        {
            get;
            set;
        }
        /// <summary>
        /// MTypeno
        /// </summary>		
        public virtual string MTypeno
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
        /// <summary>
        /// IsMemberDay
        /// </summary>		
        public virtual string IsMemberDay
        {
            get;
            set;
        }
        /// <summary>
        /// MemberDay
        /// </summary>		
        public virtual string MemberDay
        {
            get;
            set;
        }
        /// <summary>
        /// MemberBirthday
        /// </summary>		
        public virtual string MemberBirthday
        {
            get;
            set;
        }
    }
}
