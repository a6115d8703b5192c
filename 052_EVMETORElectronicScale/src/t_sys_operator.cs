/*
 * Carries an operator's account data as auto-properties, each null until set. The class is marked
 * Serializable. It does not derive from BaseEntity and shows no Equals override, so two instances
 * compare by reference.
 */
using System;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 操作员(DAO)
    /// </summary>
    [Serializable]
    public class t_sys_operator : ICloneable
    {
        /// <summary>
        /// Nothing is initialized here; strings and nullable properties start as null.
        /// </summary>
        public t_sys_operator()
        {
        }

        public string oper_id
        {
            get;
            set;
        }
        public string oper_name
        {
            get;
            set;
        }
        public string oper_pw
        {
            get;
            set;
        }
        public string oper_status
        {
            get;
            set;
        }
        public string oper_type
        {
            get;
            set;
        }
        public Nullable<DateTime> last_time
        {
            get;
            set;
        }
        public Nullable<decimal> output_rate
        {
            get;
            set;
        }
        public string branch_no
        {
            get;
            set;
        }
        public string cashier_flag
        {
            get;
            set;
        }
        public string data_grant
        {
            get;
            set;
        }
        public string confirm_pw
        {
            get;
            set;
        }
        public string cash_grant
        {
            get;
            set;
        }
        public Nullable<decimal> limit_discount
        {
            get;
            set;
        }
        public Nullable<decimal> save_discount
        {
            get;
            set;
        }
        public string contral_center
        {
            get;
            set;
        }
        public string price_grant
        {
            get;
            set;
        }

        /// <summary>
        /// 克隆当前操作员信息
        /// </summary>
        /// <returns>操作员</returns>
        public object Clone()
        {
            // This is a shallow copy. Every property is a string or a nullable value, so changing
            // a property on the copy does not affect the source.
            return MemberwiseClone();
        }
    }
}
