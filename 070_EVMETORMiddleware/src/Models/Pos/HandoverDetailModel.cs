/*
 * Holds one payment-mode line of a shift handover: a payment mode, how many payments and their
 * amount, the pre-discount amount, an upload flag, a member card text, a GUID and a computer name.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 交班明细实体类
    /// </summary>
    [Serializable]
    public class HandoverDetailModel
    {
        #region ORM属性
        /// <summary>
        /// 流水号Id
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// 付款方式编号
        /// </summary>
        public virtual string Paymode
        {
            get;
            set;
        }

        /// <summary>
        /// 付款次数
        /// </summary>
        public virtual int? Count
        {
            // Count, Amount and Original are nullable, so a missing total stays null rather than
            // 0.
            get;
            set;
        }

        /// <summary>
        /// 付款金额
        /// </summary>
        public virtual decimal? Amount
        {
            get;
            set;
        }

        /// <summary>
        /// 折前金额
        /// </summary>
        public virtual decimal? Original
        {
            get;
            set;
        }

        /// <summary>
        /// 上传标志Y-已上传 N-未上传
        /// </summary>
        public virtual string Upflag
        {
            get;
            set;
        }

        /// <summary>
        /// 卡类型及卡号  参照kdsfast中的structure
        /// </summary>
        public virtual string MemberTypeNameAndNo
        {
            get;
            set;
        }

        public virtual Guid UUID
        {
            // Nothing here assigns UUID, so it stays Guid.Empty until set.
            get;
            set;
        }

        public virtual string Computer { get; set; }

        #endregion

    }
}
