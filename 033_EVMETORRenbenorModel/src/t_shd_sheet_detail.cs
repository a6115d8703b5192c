/*
 * Holds one detail line of a sheet: sheet and item numbers, prices, quantities, amounts and tax, a
 * set of del_ fields for dates, week, day and sub-number settings, and a stop day and date. The
 * nullable decimals initialized in the IDataEntity region start at 0, except num1, which starts at
 * 1, while tax, send_qty and sale_price start null, so code that sums or multiplies these fields
 * must expect both. Dates and strings start null, and flow_id, the only non-nullable number,
 * starts at 0. No field is computed from another: sub_amt is stored as given, not derived from a
 * price and a quantity. Clone makes a shallow copy that shares no mutable state, since every field
 * is a value type or a string.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_shd_sheet_detail  : BaseEntity, ICloneable
    {
        /// <summary>
        /// Non-nullable, so a detail line that has not been given an id reads 0, not null.
        /// </summary>
        private decimal _flow_id;
        private string _sheet_no;
        private string _item_no;
        /// <summary>
        /// With no initializer, tax, send_qty and sale_price read null, not 0, until set. C#
        /// arithmetic on nullable decimals gives null when any operand is null: on a fresh line
        /// sale_price * real_qty is null, even though real_qty is 0.
        /// </summary>
        private decimal? _tax;
        private decimal? _send_qty;
        private decimal? _sale_price;
        private string _memo;
        private string _memo1;
        private string _del_time;
        private DateTime? _del_startdate;
        private DateTime? _del_enddate;
        private string _del_week;
        private string _del_day_one;
        private string _del_flag;
        private string _del_subno_flag;
        private string _del_subno;
        private string _stop_day;
        private DateTime? _stop_date;

         public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// Backed by a field initialized to 0 further down, like the other nullable decimals
        /// declared there.
        /// </summary>
        public decimal? orgi_price
        {
            get { return _orgi_price; }
            set { _orgi_price = value; }
        }
        public decimal? valid_price
        {
            get { return _valid_price; }
            set { _valid_price = value; }
        }
        public decimal? order_qty
        {
            get { return _order_qty; }
            set { _order_qty = value; }
        }
        public decimal? real_qty
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        }
        public decimal? large_qty
        {
            get { return _large_qty; }
            set { _large_qty = value; }
        }
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }
        public decimal? tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
        public decimal? cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        public decimal? send_qty
        {
            get { return _send_qty; }
            set { _send_qty = value; }
        }
        public decimal? sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// Starts at 1, unlike its neighbours, from the initializer on _num1 below.
        /// </summary>
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        public decimal? come_num
        {
            get { return _come_num; }
            set { _come_num = value; }
        }
        public string memo1
        {
            get { return _memo1; }
            set { _memo1 = value; }
        }
        public decimal? del_day_num
        {
            get { return _del_day_num; }
            set { _del_day_num = value; }
        }
        public string del_time
        {
            get { return _del_time; }
            set { _del_time = value; }
        }
        public DateTime? del_startdate
        {
            get { return _del_startdate; }
            set { _del_startdate = value; }
        }
        public DateTime? del_enddate
        {
            get { return _del_enddate; }
            set { _del_enddate = value; }
        }
        public string del_week
        {
            get { return _del_week; }
            set { _del_week = value; }
        }
        public string del_day_one
        {
            get { return _del_day_one; }
            set { _del_day_one = value; }
        }
        public decimal? del_sum_num
        {
            get { return _del_sum_num; }
            set { _del_sum_num = value; }
        }
        /// <summary>
        /// A nullable decimal, whereas item_no is a string, so a value copied between the two needs
        /// a conversion.
        /// </summary>
        public decimal? del_item_no
        {
            get { return _del_item_no; }
            set { _del_item_no = value; }
        }
        public string del_flag
        {
            get { return _del_flag; }
            set { _del_flag = value; }
        }
        public string del_subno_flag
        {
            get { return _del_subno_flag; }
            set { _del_subno_flag = value; }
        }
        public string del_subno
        {
            get { return _del_subno; }
            set { _del_subno = value; }
        }
        public string stop_day
        {
            get { return _stop_day; }
            set { _stop_day = value; }
        }
        public DateTime? stop_date
        {
            get { return _stop_date; }
            set { _stop_date = value; }
        }

        #region Interface IDataEntity

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        /// <summary>
        /// These fields come after the properties, but C# field initializers run on construction
        /// wherever they appear in the class, so the properties above still see these starting
        /// values.
        /// </summary>
        private decimal? _orgi_price = 0;
        private decimal? _valid_price = 0; 
        private decimal? _order_qty = 0;
        private decimal? _real_qty = 0;
        private decimal? _large_qty = 0;
         private decimal? _sub_amt = 0;
         private decimal? _cost_price = 0;
        private decimal? _num1 = 1;
        private decimal? _come_num = 0;
          private decimal? _del_day_num =0;
        private decimal? _del_sum_num= 0;
       private decimal? _del_item_no= 0;

        #endregion Interface IDataEntity

        public object Clone() { return MemberwiseClone(); }
    }
}
