/*
 * Defines DishSuitSet, a serializable entity derived from BaseEntity with twelve settable
 * properties and an empty constructor.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class DishSuitSet : BaseEntity
    {
        public virtual int FlowID { get; set; }
        public virtual string Suitno { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Spec { get; set; }
        /// <summary>
        /// Num, Suititem and FlowID are non-nullable and start at 0, while NumChange and PriceAdd
        /// are nullable and start as null.
        /// </summary>
        public virtual decimal Num { get; set; }
        public virtual string DishnoChange { get; set; }
        public virtual string SpecChange { get; set; }
        public virtual decimal? NumChange { get; set; }
        public virtual decimal? PriceAdd { get; set; }
        public virtual int Suititem { get; set; }
        public virtual string Default { get; set; }
        public virtual string GroupInfo { get; set; }

        public DishSuitSet()
        { }

    }
}
