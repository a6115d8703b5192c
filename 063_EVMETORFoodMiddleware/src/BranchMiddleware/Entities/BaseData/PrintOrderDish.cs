/*
 * Serializable data holder, derived from BaseEntity, that pairs a branch, a dish and a spec with a
 * PrintFlag, using only virtual auto-properties and no logic. PrintOrderDishMap stores BranchNo,
 * DishNo, Spec and PrintFlag, and gives SubNo, SeriesNo and TypeNo no column.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
	/// 标签菜品(:PrintOrderDish)的表实体类
	///</summary>
    [Serializable]
    public class PrintOrderDish : BaseEntity
    {
        public PrintOrderDish()
        {}
        #region Model

        public virtual string BranchNo
        {
            set;
            get;
        }

        public virtual string DishNo
        {
            set;
            get;
        }

        public virtual string SubNo
        {
            set;
            get;
        }

        public virtual string SeriesNo
        {
            set;
            get;
        }

        public virtual string TypeNo
        {
            set;
            get;
        }

        public virtual string Spec
        {
            set;
            get;
        }

        /// <summary>
        /// PrintOrderDishMap stores this value in the one-character column isPrintOrder.
        /// </summary>
        public virtual string PrintFlag
        {
            set;
            get;
        }

        #endregion

    }
}
