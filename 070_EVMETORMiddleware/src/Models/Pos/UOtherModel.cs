using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// This object is for the table "U_other".
    /// </summary>
    [Serializable]
    public class UOtherModel
    {
        #region Properties
        /// <summary>
        /// ID.
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// 类别(交班其它收付款).
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 金额.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 收款方.
        /// </summary>
        public virtual string Receiver { get; set; }

        /// <summary>
        /// 备注.
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作人.
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作时间.
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 上传标示.
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// 操作人所属部门
        /// </summary>
        public string DeptName { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The parameterless constructor assigns nothing, so every property stays at its type
        /// default: null strings, null amounts and a zero FlowID.
        /// </summary>
        public UOtherModel() { }
        #endregion
    }
}
