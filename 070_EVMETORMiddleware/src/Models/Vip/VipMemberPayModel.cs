/*
 * Describes one member payment record as settable virtual properties with no logic. It has the
 * payment fields of PayHangModel, with Memberno and Upflag in place of Hangno and No.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// VipMemberPayModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipMemberPayModel
    {
        #region Model
        /// <summary>
        /// FlowID here is a long, while PayHangModel uses an int, so a value copied across must fit
        /// an int.
        /// </summary>
        public virtual long FlowID { get; set; }
        public virtual string Memberno { get; set; }
        public virtual string Payno { get; set; }
        public virtual string Paymodeno { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual decimal? Pay { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Balanceno { get; set; }
        public virtual string Branchno { get; set; }
        public virtual string Upflag { get; set; }
        public virtual int? Checkflow { get; set; }
        public virtual string Payflag { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Cardno { get; set; }
        #endregion Model

    }
}
