/*
 * Declares the header record of a dish promotion as a serializable entity. It holds a sheet
 * number, a dish and spec, an amount, date and time bounds, audit and operator details, the State,
 * Stop and Trans strings, and one string per weekday.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
    public class DishPromotionMaster : BaseEntity
    {
        public virtual string Sheetno
        {
            get;
            set;
        }

        public virtual string Dishno
        {
            get;
            set;
        }

        public virtual string Spec
        {
            get;
            set;
        }

        /// <summary>
        /// Amt, Begin and End are non-nullable, so a newly constructed instance holds 0 and
        /// DateTime.MinValue rather than null; code that reads these cannot tell an unset value
        /// from a real one.
        /// </summary>
        public virtual decimal Amt
        {
            get;
            set;
        }


        /// <summary>
        /// Begintime and Endtime, by contrast, are nullable and may be left unset.
        /// </summary>
        public virtual DateTime? Begintime
        {
            get;
            set;
        }


        public virtual DateTime? Endtime
        {
            get;
            set;
        }


        public virtual DateTime Begin
        {
            get;
            set;
        }

 
        public virtual DateTime End
        {
            get;
            set;
        }

  
        /// <summary>
        /// State, Stop and Trans are free strings that this class neither defaults nor checks, so
        /// each one is null on a new instance.
        /// </summary>
        public virtual string State
        {
            get;
            set;
        }

     
        public virtual string VchAudit
        {
            get;
            set;
        }


        public virtual DateTime? DtAudit
        {
            get;
            set;
        }

   
        public virtual string Operid
        {
            get;
            set;
        }


        public virtual DateTime? Operdate
        {
            get;
            set;
        }

      
        public virtual string Stop
        {
            get;
            set;
        }

      
        public virtual string Trans
        {
            get;
            set;
        }

        /// <summary>
        /// The weekday values are plain strings, and this class enforces no length or format on
        /// them.
        /// </summary>
        public virtual string Sun
        {
            get;
            set;
        }


        public virtual string Mon
        {
            get;
            set;
        }


        public virtual string Tues
        {
            get;
            set;
        }


        public virtual string Wed
        {
            get;
            set;
        }


        public virtual string Thurs
        {
            get;
            set;
        }


        public virtual string Friday
        {
            get;
            set;
        }


        public virtual string Sat
        {
            get;
            set;
        }

        public DishPromotionMaster()
        {

        }
    }
}
