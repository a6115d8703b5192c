/*
 * Holds one salesperson record as get/set properties over private fields, plus an IsNew flag and a
 * Clone that returns a member-by-member copy. The class is [Serializable], and values pass through
 * the setters unchecked.
 */
namespace EVMETOR.Renbenor.Model.Pos
{
    using System;

    [Serializable]
    public class t_rm_saleman : ICloneable
    {
        /// <summary>
        /// branch_no starts as "0" and sale_status as "正常". memo, sale_duty, sale_id and sale_name
        /// stay null until assigned, and both rate fields start at 0.
        /// </summary>
        private string _branch_no = "0";
        private string _memo;
        private string _sale_duty;
        private decimal _sale_duty_rate;
        private string _sale_id;
        private string _sale_name;
        private string _sale_status = "正常";
        private decimal _return_rate;

        public string branch_no
        {
            get
            {
                return this._branch_no;
            }
            set
            {
                this._branch_no = value;
            }
        }

        public string memo
        {
            get
            {
                return this._memo;
            }
            set
            {
                this._memo = value;
            }
        }

        public string sale_duty
        {
            get
            {
                return this._sale_duty;
            }
            set
            {
                this._sale_duty = value;
            }
        }

        public decimal sale_duty_rate
        {
            get
            {
                return this._sale_duty_rate;
            }
            set
            {
                this._sale_duty_rate = value;
            }
        }
        public decimal return_rate
        {
            get
            {
                return this._return_rate;
            }
            set
            {
                this._return_rate = value;
            }
        }

        public string sale_id
        {
            get
            {
                return this._sale_id;
            }
            set
            {
                this._sale_id = value;
            }
        }

        public string sale_name
        {
            get
            {
                return this._sale_name;
            }
            set
            {
                this._sale_name = value;
            }
        }

        public string sale_status
        {
            get
            {
                return this._sale_status;
            }
            set
            {
                this._sale_status = value;
            }
        }
        /// <summary>
        /// This is an auto-property, and its backing field has no [NonSerialized] mark, so
        /// serialization carries it along with the rest. It starts false.
        /// </summary>
        public bool IsNew { get; set; }
        #region ICloneable 成员
        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every field here is a string, decimal or bool, so
        /// changing a property on the copy leaves the source untouched. IsNew is copied too. The
        /// result is typed object and must be cast back to t_rm_saleman.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
