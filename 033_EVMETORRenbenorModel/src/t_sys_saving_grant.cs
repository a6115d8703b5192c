/*
 * Holds one grant rule for a branch: a grant type, a minimum amount and an optional date range,
 * stored as fields behind pass-through properties. It has no Serializable attribute, no BaseEntity
 * base and no Clone, unlike entity classes such as t_bd_supcust_info.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 会员开卡赠送实体类
    /// </summary>
    public class t_sys_saving_grant
    {
        private string _branch_no = string.Empty;
        /// <summary>
        /// 机构号
        /// </summary>
        public string Branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _grant_type = string.Empty;
        /// <summary>
        /// 支付类型
        /// </summary>
        public string Grant_type
        {
            get { return _grant_type; }
            set { _grant_type = value; }
        }
        /// <summary>
        /// Non-nullable decimal, so an unset rule reads 0.
        /// </summary>
        private decimal _grant_amt;
        /// <summary>
        /// 最低金额
        /// </summary>
        public decimal Grant_amt
        {
            get { return _grant_amt; }
            set { _grant_amt = value; }
        }
        /// <summary>
        /// Begin_date and End_date are nullable and unchecked, so either end of the range may be
        /// missing and End_date may come before Begin_date.
        /// </summary>
        private DateTime? _begin_date;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? Begin_date
        {
            get { return _begin_date; }
            set { _begin_date = value; }
        }
        private DateTime? _end_date;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? End_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
    }
}
