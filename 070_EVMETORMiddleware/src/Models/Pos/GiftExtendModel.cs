using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// This object is for the table "T_GiftExtend".
    /// </summary>
    [Serializable]
    public class GiftExtendModel
    {
        #region Properties
        /// <summary>
        /// ID.
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// Payment number this gift balance entry is tied to; nothing in this class checks it or
        /// links it to a payment record.
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        /// 类型.
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// Base, Balance and Real are nullable, so a row without a value reads as null rather than
        /// zero and any arithmetic on them must handle that.
        /// </summary>
        public virtual decimal? Base { get; set; }

        /// <summary>
        /// 结余.
        /// </summary>
        public virtual decimal? Balance { get; set; }

        /// <summary>
        /// 金额.
        /// </summary>
        public virtual decimal? Real { get; set; }

        /// <summary>
        /// 操作人.
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作时间.
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 备注.
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 上传标示.
        /// </summary>
        public virtual string Upflag { get; set; }
        #endregion
    }
}
