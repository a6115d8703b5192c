/*
 * Serializable data holder for a customer record, derived from BaseEntity, with virtual
 * auto-properties only. ComNo is a decimal and, according to ProceedCustMap, the identity key of
 * cyhq_proceed_cust, while the remaining fields are optional strings.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
	/// 客户(:ProceedCust)的表实体类
	///</summary>
    [Serializable]
    public class ProceedCust : BaseEntity
    {
        public ProceedCust()
        {}
        #region Model

        /// <summary>
        /// A decimal, so an instance that has never been assigned a ComNo holds 0.
        /// </summary>
        public virtual decimal ComNo
        {
            set;
            get;
        }

        public virtual string CustNo
        {
            set;
            get;
        }

        public virtual string CustName
        {
            set;
            get;
        }

        public virtual string Tel
        {
            set;
            get;
        }

        public virtual string Address
        {
            set;
            get;
        }

        public virtual string Memo
        {
            set;
            get;
        }

        #endregion

    }
}
