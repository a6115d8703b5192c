/*
 * Serializable data holder for a reason entry, derived from BaseEntity, made of a long FlowID, a
 * ReasonName and a Type string, with no logic.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
	/// 原因(:Reason)的表实体类
	///</summary>
    [Serializable]
    public class Reason : BaseEntity
    {
        public Reason()
        {}
        #region Model

        /// <summary>
        /// A long, so an instance that has never been assigned a FlowID holds 0.
        /// </summary>
        public virtual long FlowID
        {
            set;
            get;
        }

        public virtual string ReasonName
        {
            set;
            get;
        }

        public virtual string Type
        {
            set;
            get;
        }

        #endregion

    }
}
