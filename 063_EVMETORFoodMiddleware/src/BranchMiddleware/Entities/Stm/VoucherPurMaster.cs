/*
 * Holds the header of a stock voucher as plain settable properties with no logic. Its StockNo
 * matches by name the StockNo key of VoucherPurDetail rows and the Stockno member of
 * VoucherMaster.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// 类VoucherPurMaster。
    /// </summary>
    [Serializable]
    public partial class VoucherPurMaster : BaseEntity
	{
        #region 构造函数

        /// <summary>
        /// A new instance has null in every member, since all of them are strings or nullable
        /// dates.
        /// </summary>
        public VoucherPurMaster()
		{
		}
        #endregion

        #region ID属性

        public virtual string StockNo
        {
            get;
            set;
        }
        public virtual string DeptNo
        {
            get;
            set;
        }
        public virtual string Applicant
        {
            get;
            set;
        }
        public virtual DateTime? Require
        {
            get;
            set;
        }
        public virtual string Memo
        {
            get;
            set;
        }
        public virtual string OperId
        {
            get;
            set;
        }
        public virtual DateTime? OperDate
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
        /// Audit is a string here and the date sits in AuditDate, whereas in VoucherMaster the
        /// Audit member is the date.
        /// </summary>
        public virtual string Audit
        {
            get;
            set;
        }
        public virtual DateTime? AuditDate
        {
            get;
            set;
        }
        public virtual string Deal
        {
            get;
            set;
        }
        public virtual string Type
        {
            get;
            set;
        }
        public virtual string ProviderNo
        {
            get;
            set;
        }
        public virtual string ApplyNo
        {
            get;
            set;
        }
        /// <summary>
        /// BranchNo is the only branch code in this type; it has no Brno member.
        /// </summary>
        public virtual string BranchNo
        {
            get;
            set;
        }
        #endregion
    }
}
