/*
 * Serializable data holder for a payment method row, derived from BaseEntity. It has a no-argument
 * constructor and virtual auto-properties with no logic. Most fields are strings, while Rate and
 * Maxface are non-nullable decimals, so a fresh PayMode holds 0 in both and null in every string.
 * PayModeMap maps each of these properties to a column of selrofen_bt_paymode.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
	/// 支付方式(:PayMode)的表实体类
	///</summary>
    [Serializable]
    public class PayMode : BaseEntity
    {
        public PayMode()
        {}
        #region Model

        public virtual string Paymodeno
        {
            set;
            get;
        }

        public virtual string Paymode
        {
            set;
            get;
        }

        public virtual string Type
        {
            set;
            get;
        }

        /// <summary>
        /// A non-nullable decimal, so an unset rate reads 0 rather than null, even though
        /// PayModeMap marks its column optional.
        /// </summary>
        public virtual decimal Rate
        {
            set;
            get;
        }

        public virtual string Shortcut
        {
            set;
            get;
        }

        public virtual decimal Maxface
        {
            set;
            get;
        }

        public virtual string Pointflag
        {
            set;
            get;
        }

        /// <summary>
        /// PayModeMap refers to this property by the name bCheck in its lambda, so renaming it
        /// means changing that map too.
        /// </summary>
        public virtual string bCheck
        {
            set;
            get;
        }

        public virtual string Ticketno
        {
            set;
            get;
        }

        public virtual string Validflag
        {
            set;
            get;
        }

        public virtual string Hang
        {
            set;
            get;
        }

        public virtual string Member
        {
            set;
            get;
        }

        public virtual string Bus
        {
            set;
            get;
        }

        public virtual string Incomeflag
        {
            set;
            get;
        }

        public virtual string Ctrl
        {
            set;
            get;
        }

        public virtual string Free
        {
            set;
            get;
        }

        public virtual string Receivedflag
        {
            set;
            get;
        }

        public virtual string CommissionFlag
        {
            set;
            get;
        }

        public virtual string ActingCollectFlag
        {
            set;
            get;
        }

        /// <summary>
        /// PayModeMap stores this property in the column isSysPattern.
        /// </summary>
        public virtual string IsSystem
        {
            set;
            get;
        }

        #endregion

    }
}
