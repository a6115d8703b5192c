/*
 * Holds one member payment record: which member paid, with what payment mode and amount, the
 * stored-value balance, the order and settlement numbers, the store, and the upload and return
 * markers. There is no constructor, so every nullable field starts null and Flowid starts at 0.
 * Nothing here computes or checks amounts.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    [Serializable]
    public class VipMemberPayModel:BaseViewModel
    {
        #region "Attributes"

        /// <summary>
        /// 会员流水号
        /// </summary>
        public virtual Int32 Flowid
        {
            get;
            set;
        }

        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual String Memberno
        {
            get;
            set;
        }

        /// <summary>
        /// 单号
        /// </summary>
        public virtual String Payno
        {
            get;
            set;
        }

        /// <summary>
        /// 付款方式编码
        /// </summary>
        public virtual String Paymodeno
        {
            get;
            set;
        }

        /// <summary>
        /// 储值余额
        /// </summary>
        public virtual Decimal? Amount
        {
            // Amount and Pay are separate nullable decimals, and nothing here derives one from the
            // other.
            get;
            set;
        }

        /// <summary>
        /// 付款金额
        /// </summary>
        public virtual Decimal? Pay
        {
            get;
            set;
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual String Operid
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 结账单号
        /// </summary>
        public virtual String Balanceno
        {
            get;
            set;
        }

        /// <summary>
        /// 交易门店编码
        /// </summary>
        public virtual String Branchno
        {
            get;
            set;
        }

        /// <summary>
        /// 是否上传(0.未上传 1.已上传)
        /// </summary>
        public virtual String Upflag
        {
            // Per its summary, Upflag holds the text codes "0" or "1" rather than a bool; other
            // strings are not rejected.
            get;
            set;
        }

        /// <summary>
        /// 校验流水(校验单号)
        /// </summary>
        public virtual Int32? Checkflow
        {
            get;
            set;
        }

        /// <summary>
        /// 退回标识
        /// </summary>
        public virtual String Payflag
        {
            // Payflag has no values documented here; it is a free string with no default.
            get;
            set;
        }

        /// <summary>
        /// 会员备注(根据付款方式保存：如支票：支票号，消费券：券号，旧会员卡：旧卡号，营销合作：固定编号等)
        /// </summary>
        public virtual String Memo
        {
            get;
            set;
        }

        /// <summary>
        /// 预留如果支票付款方式，那该单会员卡号记录
        /// </summary>
        public virtual String Cardno
        {
            get;
            set;
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public virtual Decimal? Realamount
        {
            // Realamount is kept independently of Pay, and either or both may be null on the same
            // record.
            get;
            set;
        }

        
        #endregion
    }
}
