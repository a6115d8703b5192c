/*
 * Describes one deposit log entry through settable virtual properties. Deposit and Realamount are
 * separate nullable decimals, and either may be null independently of the other.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// VipLocalDepositLogModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipLocalDepositLogModel
    {
        #region Model
        /// <summary>
        /// FlowID is a non-nullable int and is 0 on a new instance.
        /// </summary>
        public virtual int FlowID { get; set; }
        public virtual string Memberno { get; set; }
        public virtual decimal? Deposit { get; set; }
        public virtual decimal? Realamount { get; set; }
        public virtual string DepositMode { get; set; }
        public virtual string PayMode { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string Branchno { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Baseflag { get; set; }
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool is_select{ get; set; }
        #endregion Model
    }
}
