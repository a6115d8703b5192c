/*
 * Holds one special-price row for an item: flow and sheet numbers, item and branch, the price
 * type, prices and discount, quantity limits, a date range with a daily time window and weekday
 * mask, and gift, VIP and category settings. It is a plain settable bag with no behaviour; unlike
 * the classes derived from BaseEntity, it has no Key, no IsNew flag and no Clone. Most strings
 * start null and most numbers start at 0. Only branch_no, special_type, discount, week and
 * com_flag start with other values.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{
    public class t_rm_spec_price_ph
    {

        #region Non-PrimaryKey
    
        /// <summary>
        /// 特价流水号
        ///</summary>
        private string _flow_no;
        public  string flow_no
        {
            get { return this._flow_no; }
            set { this._flow_no = value; }
        }
          
    
        /// <summary>
        /// 商品编码（用户 t_bd_item_info ）
        ///</summary>
        private string _item_no;
        public  string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }

        private string _item_name;

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        /// <summary>
        /// 商店编码
        ///</summary>
        private string _branch_no = "000" ;
        /// <summary>
        /// Starts at "000", so a row never given a branch carries that code instead of null.
        /// </summary>
        public  string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }
          
    
        /// <summary>
        /// 特价类型(0 特价  1赠送  2 成交量累积赠送)
        ///</summary>
        private string _special_type = "0";
        /// <summary>
        /// Starts at "0" and is compared as a string code.
        /// </summary>
        public  string special_type
        {
            get { return this._special_type; }
            set { this._special_type = value; }
        }
          
    
        /// <summary>
        /// 单号
        ///</summary>
        private string _sheet_no;
        public  string sheet_no
        {
            get { return this._sheet_no; }
            set { this._sheet_no = value; }
        }
          
    
        /// <summary>
        /// 促销描述
        ///</summary>
        private string _pro_des;
        public  string pro_des
        {
            get { return this._pro_des; }
            set { this._pro_des = value; }
        }
          
    
        /// <summary>
        /// 排序编码
        ///</summary>
        private string _sort_no;
        public  string sort_no
        {
            get { return this._sort_no; }
            set { this._sort_no = value; }
        }

        /// <summary>
        /// port_no reads and writes the same _sort_no field as sort_no, so setting either property
        /// changes both; they are one value under two names.
        /// </summary>
        public string port_no
        {
            get { return this._sort_no; }
            set { this._sort_no = value; }
        }


        /// <summary>
        /// 原价
        ///</summary>
        private decimal _old_price ;
        public  decimal old_price
        {
            get { return this._old_price; }
            set { this._old_price = value; }
        }
    
        /// <summary>
        /// 特价
        ///</summary>
        private decimal _spe_price ;
        public  decimal spe_price
        {
            get { return this._spe_price; }
            set { this._spe_price = value; }
        }

        /// <summary>
        /// 折扣
        ///</summary>
        private decimal _discount = 1;
        /// <summary>
        /// Starts at 1, while dec_rate starts at 0, so a row never given a discount holds 1 here.
        /// </summary>
        public decimal discount
        {
            get { return this._discount; }
            set { this._discount = value; }
        }

        /// <summary>
        /// 销售数量
        ///</summary>
        private decimal _sale_qty ;
        public  decimal sale_qty
        {
            get { return this._sale_qty; }
            set { this._sale_qty = value; }
        }
    
        /// <summary>
        /// 限定数量
        ///</summary>
        private decimal _limited_qty ;
        /// <summary>
        /// Starts at 0 like sold_qty; nothing in this class compares them or stops sold_qty from
        /// passing limited_qty.
        /// </summary>
        public  decimal limited_qty
        {
            get { return this._limited_qty; }
            set { this._limited_qty = value; }
        }
    
        /// <summary>
        /// 已销售数量
        ///</summary>
        private decimal _sold_qty ;
        public  decimal sold_qty
        {
            get { return this._sold_qty; }
            set { this._sold_qty = value; }
        }
    
        /// <summary>
        /// 开始日期
        ///</summary>
        private System.DateTime _start_date ;
        /// <summary>
        /// Not nullable: an unset start_date or end_date holds DateTime.MinValue rather than null,
        /// so test for that value instead of null.
        /// </summary>
        public  System.DateTime start_date
        {
            get { return this._start_date; }
            set { this._start_date = value; }
        }
    
        /// <summary>
        /// 结束日期
        ///</summary>
        private System.DateTime _end_date ;
        public  System.DateTime end_date
        {
            get { return this._end_date; }
            set { this._end_date = value; }
        }
          
    
        /// <summary>
        /// 开始时间
        ///</summary>
        private string _begin_time;
        /// <summary>
        /// begin_time and end_time are plain strings; this class enforces no format, so callers
        /// must parse them before comparing times.
        /// </summary>
        public  string begin_time
        {
            get { return this._begin_time; }
            set { this._begin_time = value; }
        }
          
    
        /// <summary>
        /// 结束时间
        ///</summary>
        private string _end_time;
        public  string end_time
        {
            get { return this._end_time; }
            set { this._end_time = value; }
        }
          
    
        /// <summary>
        /// 周时间（第一位周日）1表示生效
        ///</summary>
        private string _week = "1111111";
        /// <summary>
        /// Seven characters, one per weekday starting with Sunday, and the default turns all seven
        /// on. Because DayOfWeek numbers Sunday as 0, a DayOfWeek value can index the string
        /// directly; for example Wednesday is 3, so week[3] holds Wednesday's flag.
        /// </summary>
        public  string week
        {
            get { return this._week; }
            set { this._week = value; }
        }
    
        /// <summary>
        /// 打折率
        ///</summary>
        private decimal _dec_rate ;
        public  decimal dec_rate
        {
            get { return this._dec_rate; }
            set { this._dec_rate = value; }
        }
    
        /// <summary>
        /// 达到金额
        ///</summary>
        private decimal _reach_val ;
        public  decimal reach_val
        {
            get { return this._reach_val; }
            set { this._reach_val = value; }
        }
    
        /// <summary>
        /// 成交赠送金额(赠送x)
        ///</summary>
        private decimal _add_val ;
        public  decimal add_val
        {
            get { return this._add_val; }
            set { this._add_val = value; }
        }
          
    
        /// <summary>
        /// 赠送物品
        ///</summary>
        private string _gift_item;
        public  string gift_item
        {
            get { return this._gift_item; }
            set { this._gift_item = value; }
        }
          
    
        /// <summary>
        /// 赠送数量
        ///</summary>
        private string _gift_qty;
        /// <summary>
        /// Held as text rather than a number and null until set, so callers must parse it before
        /// arithmetic.
        /// </summary>
        public  string gift_qty
        {
            get { return this._gift_qty; }
            set { this._gift_qty = value; }
        }
    
        /// <summary>
        /// 修改日期
        ///</summary>
        private System.DateTime _modify_date ;
        /// <summary>
        /// Not nullable; DateTime.MinValue until assigned.
        /// </summary>
        public  System.DateTime modify_date
        {
            get { return this._modify_date; }
            set { this._modify_date = value; }
        }
          
    
        /// <summary>
        /// 分公司标志
        ///</summary>
        private string _com_flag = "0";
        public  string com_flag
        {
            get { return this._com_flag; }
            set { this._com_flag = value; }
        }
          
    
        /// <summary>
        /// 赠送价比率
        ///</summary>
        private string _gift_price;
        /// <summary>
        /// Also text rather than a decimal, and null until set, so it must be parsed before use as
        /// a ratio.
        /// </summary>
        public  string gift_price
        {
            get { return this._gift_price; }
            set { this._gift_price = value; }
        }
    
        /// <summary>
        /// 赠送VIP积分
        ///</summary>
        private decimal _reach_vip ;
        public  decimal reach_vip
        {
            get { return this._reach_vip; }
            set { this._reach_vip = value; }
        }
          
    
        /// <summary>
        /// VIP类型
        ///</summary>
        private string _vip_type;
        public  string vip_type
        {
            get { return this._vip_type; }
            set { this._vip_type = value; }
        }
          
    
        /// <summary>
        /// 商品分类区间
        ///</summary>
        private string _cls_flag;
        public  string cls_flag
        {
            get { return this._cls_flag; }
            set { this._cls_flag = value; }
        }
          
    
        /// <summary>
        /// 商品分类列表
        ///</summary>
        private string _cls_list;
        public  string cls_list
        {
            get { return this._cls_list; }
            set { this._cls_list = value; }
        }

        #endregion



    }
}
