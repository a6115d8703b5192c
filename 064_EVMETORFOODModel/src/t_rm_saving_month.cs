/*
 * Holds one month's stored-value amount and return amount for a branch, with the month kept as a
 * string rather than a date. This class has no BaseEntity base, no Serializable attribute and no
 * Clone.
 */
namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// 按月储值返还
    /// </summary>
    public class t_rm_saving_month
    {
        private string _oper_date = string.Empty;
        /// <summary>
        /// 年月
        /// </summary>
        public string Oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        private string _branch_no = string.Empty;
        /// <summary>
        /// 店号
        /// </summary>
        public string Branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        /// Both amounts are plain decimals starting at 0, and both strings start empty, so nothing
        /// here reads null unless null is assigned.
        /// </summary>
        private decimal _sav_amt;
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal Sav_amt
        {
            get { return _sav_amt; }
            set { _sav_amt = value; }
        }

        private decimal _pay_amt;
        /// <summary>
        /// 返还金额
        /// </summary>
        public decimal Pay_amt
        {
            get { return _pay_amt; }
            set { _pay_amt = value; }
        }
    }
}
