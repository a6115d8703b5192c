/*
 * Holds one row of selrofen_u_expens_flow, and each property name matches the column name
 * ExpensFlowMap binds it to. The long int_flowID is the identity key, and the amount and both
 * dates are nullable. The remaining values, including ch_upflag, are strings.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Every member is a virtual auto-property with no logic. UUID, which ExpensFlowMap also binds,
    /// is not declared here and so comes from BaseEntity. According to its comment, ch_upflag holds
    /// its flag as the text 0 or 1 rather than as a bool.
    /// </summary>
    [Serializable]
    public class ExpensFlow : BaseEntity
    {
        #region # PROPERTY : 流水号 # int_flowID (int_flowID)
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual long int_flowID { get; set; }
        #endregion

        #region # PROPERTY : 费用科目 # vch_expens (vch_expens)
        /// <summary>
        /// 费用科目
        /// </summary>
        public virtual string vch_expens { get; set; }
        #endregion

        #region # PROPERTY : 使用部门 # ch_deptno (ch_deptno)
        /// <summary>
        /// 使用部门
        /// </summary>
        public virtual string ch_deptno { get; set; }
        #endregion

        #region # PROPERTY : 费用金额 # num_amount (num_amount)
        /// <summary>
        /// 费用金额
        /// </summary>
        public virtual Nullable<decimal> num_amount { get; set; }
        #endregion

        #region # PROPERTY : 费用发生日期 # dt_date (dt_date)
        /// <summary>
        /// 费用发生日期
        /// </summary>
        public virtual Nullable<DateTime> dt_date { get; set; }
        #endregion

        #region # PROPERTY : 经手人 # vch_audit (vch_audit)
        /// <summary>
        /// 经手人
        /// </summary>
        public virtual string vch_audit { get; set; }
        #endregion

        #region # PROPERTY : 登记人 # vch_operID (vch_operID)
        /// <summary>
        /// 登记人
        /// </summary>
        public virtual string vch_operID { get; set; }
        #endregion

        #region # PROPERTY : 录入时间 # dt_operdate (dt_operdate)
        /// <summary>
        /// 录入时间
        /// </summary>
        public virtual Nullable<DateTime> dt_operdate { get; set; }
        #endregion

        #region # PROPERTY : 备注信息 # vch_memo (vch_memo)
        /// <summary>
        /// 备注信息
        /// </summary>
        public virtual string vch_memo { get; set; }
        #endregion

        #region # PROPERTY : 上传标志0未上传1上传 # ch_upflag (ch_upflag)
        /// <summary>
        /// 上传标志0未上传1上传
        /// </summary>
        public virtual string ch_upflag { get; set; }
        #endregion


    }
}
