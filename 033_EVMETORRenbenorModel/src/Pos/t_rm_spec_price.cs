/*
 * Holds one promotion rule row, which its summary calls a spend-threshold discount. The row has
 * item and branch keys, a rule type, old and special price, discount, quantity and limit values, a
 * date and time window, a week string, threshold and gift values, and category settings.
 * Properties pass straight to their fields without validation. The defaults give branch "000",
 * type "0", discount 1 and week "1111111", so an object built without setting these already
 * carries those values. port_no is not a separate value, because it reads and writes the same
 * field as sort_no.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{/// <summary>
    /// 满减优惠
    /// </summary>
    public class t_rm_spec_price
    {
        private string _flow_no;
        private string _item_no;
        /// <summary>
        /// Any rule whose branch_no is never set keeps "000" rather than null.
        /// </summary>
        private string _branch_no = "000";
        /// <summary>
        /// Starts as "0", which the special_type summary names as the low type.
        /// </summary>
        private string _special_type = "0";
        private string _sheet_no;
        private string _pro_des;
        private string _sort_no;
        private decimal _old_price;
        private decimal _spe_price;
        /// <summary>
        /// Starts at 1 rather than the decimal default of 0.
        /// </summary>
        private decimal _discount = 1;
        private decimal _sale_qty;
        private decimal _limited_qty;
        private decimal _sold_qty;
        /// <summary>
        /// start_date and end_date are non-nullable, so an unset rule reads DateTime.MinValue for
        /// both.
        /// </summary>
        private DateTime _start_date;
        private DateTime _end_date;
        /// <summary>
        /// begin_time and end_time are kept as strings and never parsed here, so their format is
        /// whatever the source supplies.
        /// </summary>
        private string _begin_time;
        private string _end_time;
        /// <summary>
        /// Seven '1' characters by default, and the class neither reads nor checks this string.
        /// </summary>
        private string _week = "1111111";
        private decimal _dec_rate;
        private decimal _reach_val;
        private decimal _add_val;
        private string _gift_item;
        /// <summary>
        /// gift_qty and gift_price are strings rather than decimals, so callers must convert them
        /// before doing arithmetic.
        /// </summary>
        private string _gift_qty;
        private DateTime _modify_date;
        private string _com_flag = "0";
        private string _gift_price;
        private decimal _reach_vip;
        private string _vip_type;
        private string _cls_flag;
        private string _cls_list;
        private string _item_name;
         public string flow_no
        {
            set{ _flow_no=value;}
            get{return _flow_no;}
        }
         public string item_no
        {
            set{ _item_no=value;}
            get{return _item_no;}
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 高低满减类型0为低消1为高调
        /// </summary>
        public string special_type
        {
            set { _special_type = value; }
            get { return _special_type; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public string pro_des
        {
            set{ _pro_des=value;}
            get{return _pro_des;}
        }
         public string sort_no
        {
            set{ _sort_no=value;}
            get{return _sort_no;}
        }
         /// <summary>
         /// Shares _sort_no with sort_no, so setting one overwrites the other. For example, after
         /// port_no = "5", sort_no also returns "5".
         /// </summary>
         public string port_no
         {
             set { _sort_no = value; }
             get { return _sort_no;}
         }
         public decimal old_price
        {
            set{ _old_price=value;}
            get{return _old_price;}
        }

         public decimal spe_price
        {
            set{ _spe_price=value;}
            get{return _spe_price;}
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount
        {
            // There is no range check, so 0 or negative values are stored as given.
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 特价数量
        /// </summary>
        public decimal sale_qty
        {
            set{ _sale_qty=value;}
            get{return _sale_qty;}
        }
        /// <summary>
        /// 限量
        /// </summary>
         public decimal limited_qty
        {
            // limited_qty and sold_qty are separate values, and nothing here keeps sold_qty at or
            // below limited_qty.
            set{ _limited_qty=value;}
            get{return _limited_qty;}
        }
        /// <summary>
        /// 已售数量
        /// </summary>
         public decimal sold_qty
        {
            set{ _sold_qty=value;}
            get{return _sold_qty;}
        }
         public DateTime start_date
        {
            set{ _start_date=value;}
            get{return _start_date;}
        }
         public DateTime end_date
        {
            set{ _end_date=value;}
            get{return _end_date;}
        }
        public string begin_time
        {
            set { _begin_time = value; }
            get { return _begin_time; }
        }

        public string end_time
        {
            set { _end_time = value; }
            get { return _end_time; }
        }
        public string week
        {
            set { _week = value; }
            get { return _week; }
        }
         public decimal dec_rate
        {
            set{ _dec_rate=value;}
            get{return _dec_rate;}
        }
         public decimal reach_val
        {
            set{ _reach_val=value;}
            get{return _reach_val;}
        }
         public decimal add_val
        {
            set{ _add_val=value;}
            get{return _add_val;}
        }
         public string gift_item
        {
            set{ _gift_item=value;}
            get{return _gift_item;}
        }
         public string gift_qty
        {
            set{ _gift_qty=value;}
            get{return _gift_qty;}
        }
         public DateTime modify_date
        {
            set{ _modify_date=value;}
            get{return _modify_date;}
        }
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
         public string gift_price
        {
            set{ _gift_price=value;}
            get{return _gift_price;}
        }
         public decimal reach_vip
        {
            set{ _reach_vip=value;}
            get{return _reach_vip;}
        }
        /// <summary>
        /// A活动 B活动 C活动 D活动
        /// </summary>
         public string vip_type
        {
            set{ _vip_type=value;}
            get{return _vip_type;}
        }
        /// <summary>
        /// 特价类型
        /// </summary>
        public string cls_flag
        {
            set { _cls_flag = value; }
            get { return _cls_flag; }
        }
        /// <summary>
        /// 特价类型:1-大类,2-中类,3-小类
        /// </summary>
        public string cls_list
        {
            set { _cls_list = value; }
            get { return _cls_list; }
        }
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
    }
}
