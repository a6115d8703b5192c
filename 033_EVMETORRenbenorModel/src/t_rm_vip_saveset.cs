/*
 * Stores one stored-value spending rule as plain properties. The rule holds an amount band from
 * start_amt to end_amt, the points send_amt granted for it, and the dates begin_date to end_date.
 * All five fields are non-nullable value types, so a new rule has 0 amounts and DateTime.MinValue
 * dates. No check keeps start below end. It has no IsNew flag, and Clone makes a shallow copy.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// t_rm_vip_saveset:储值消费设置--按过售价对应的付款金额赠送积分，--或按挂售价需达到的金额。
    /// </summary>
    [Serializable]
    public class t_rm_vip_saveset : BaseEntity,ICloneable
    {
        /// <summary>
        /// Neither bound is checked against the other, so a rule with start_amt 500 and end_amt 100
        /// is accepted as given.
        /// </summary>
        private decimal _start_amt;
        private decimal _end_amt;
        private decimal _send_amt;
        private DateTime _begin_date;
        private DateTime _end_date;
        /// <summary>
        /// 消费从*元
        /// </summary>
        public decimal start_amt
        {
            set { _start_amt = value; }
            get { return _start_amt; }
        }
        /// <summary>
        /// 消费至**元
        /// </summary>
        public decimal end_amt
        {
            set { _end_amt = value; }
            get { return _end_amt; }
        }
        /// <summary>
        /// 送积分
        /// </summary>
        public decimal send_amt
        {
            set { _send_amt = value; }
            get { return _send_amt; }
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime begin_date
        {
            set { _begin_date = value; }
            get { return _begin_date; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        #region ICloneable 成员

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
