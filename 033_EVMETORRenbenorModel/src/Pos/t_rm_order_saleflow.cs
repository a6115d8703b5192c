/*
 * Carries one line of an order sale flow: company, branch and item codes, prices, quantity,
 * cashier and salesperson, shift, customer contact details and a planned pickup date. Every
 * property reads and writes its own field with no checks or calculation, so totals and flags hold
 * exactly what the caller stored. A few string flags start with fixed values, and the other fields
 * start at their type defaults. The type has no base class and no Serializable attribute, unlike
 * the other entities here. Clone gives an independent copy because every field is a value type or
 * an immutable string.
 */
using System;

namespace EVMETOR.Renbenor.Model.Pos
{
    public class t_rm_order_saleflow : ICloneable
    {
        /// <summary>
        /// com_no and flow_id are decimals rather than integers, so they keep whatever value the
        /// caller assigns and compare by decimal value.
        /// </summary>
        private decimal _com_no;
        private decimal _flow_id;
        private string _flow_no;
        private string _branch_no;
        private string _item_no;
        private decimal _source_price;
        private decimal _sale_price;
        private decimal _sale_qnty;
        private decimal _sale_money;
        /// <summary>
        /// sell_way starts as "A", and com_flag and send_flag start as "0" when a row is built.
        /// Every other string field starts null, not empty.
        /// </summary>
        private string _sell_way = "A";
        private string _oper_id;
        private string _sale_man;
        private string _counter_no;
        /// <summary>
        /// oper_date and out_date are non-nullable, so a row whose dates were never assigned
        /// reports DateTime.MinValue instead of an empty value.
        /// </summary>
        private DateTime _oper_date;
        private string _remote_flag;
        private string _shift_no;
        private string _com_flag = "0";
        private string _send_flag = "0";
        private string _spec_flag;
        /// <summary>
        /// pref_amt is only stored; this class never applies it to sale_price or sale_money.
        /// </summary>
        private decimal _pref_amt;
        private decimal _in_price;
        private decimal _n_stan;
        private string _chr_stan;
        private string _cust_no;
        private string _cust_name;
        private string _cust_addr;
        private string _cust_tel;
        private decimal _order_amt;
        private DateTime _out_date;
        private string _memo;
        private string _other1;
        private string _other2;
        /// <summary>
        /// cv_status starts at 0, the first value its property comment lists, so a new row reads
        /// that state until set otherwise.
        /// </summary>
        private int _cv_status;
        private string _g_branch_no;

        /// <summary>
        /// 发出状态
        /// </summary>
        public string send_flag
        {
            get { return _send_flag; }
            set { _send_flag = value; }
        }
        /// <summary>
        /// 部门编码
        /// </summary>	
        public string g_branch_no
        {
            get { return _g_branch_no; }
            set { _g_branch_no = value; }
        }
        /// <summary>
        /// 公司编码
        /// </summary>	
        public decimal com_no
        {
            get { return _com_no; }
            set { _com_no = value; }
        }
        /// <summary>
        /// 流水号
        /// </summary>	
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        /// <summary>
        /// 单据编号
        /// </summary>	
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// 柜组
        /// </summary>	
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>	
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// 原价
        /// </summary>	
        public decimal source_price
        {
            // source_price and sale_price are kept apart. A markdown shows only by comparing the
            // two, and nothing here keeps them equal or ordered.
            get { return _source_price; }
            set { _source_price = value; }
        }
        /// <summary>
        /// 销售价
        /// </summary>	
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>	
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>	
        public decimal sale_money
        {
            // sale_money is independent of sale_price and sale_qnty. Setting a price of 10 and a
            // quantity of 3 leaves sale_money at 0 until the caller stores 30 or another amount.
            get { return _sale_money; }
            set { _sale_money = value; }
        }
        /// <summary>
        /// 交易方式
        /// </summary>	
        public string sell_way
        {
            // Any string is accepted, including null, and it replaces the initial "A".
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        /// <summary>
        /// 收银员
        /// </summary>	
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// 营业员
        /// </summary>	
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        /// <summary>
        /// 柜台号
        /// </summary>	
        public string counter_no
        {
            get { return _counter_no; }
            set { _counter_no = value; }
        }
        /// <summary>
        /// 营业日期
        /// </summary>	
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        /// <summary>
        /// 远程输入标志
        /// </summary>	
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }
        /// <summary>
        /// 班次
        /// </summary>	
        public string shift_no
        {
            get { return _shift_no; }
            set { _shift_no = value; }
        }
        /// <summary>
        /// 通信标志
        /// </summary>	
        public string com_flag
        {
            // Assigning here replaces the initial "0" with any string, null included.
            get { return _com_flag; }
            set { _com_flag = value; }
        }
        /// <summary>
        /// 当选项=1时，标记为特价、销售标准促销价
        /// </summary>	
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        /// <summary>
        /// 扣率
        /// </summary>	
        public decimal pref_amt
        {
            get { return _pref_amt; }
            set { _pref_amt = value; }
        }
        /// <summary>
        /// 购进价格
        /// </summary>	
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        /// <summary>
        /// 批次号
        /// </summary>	
        public decimal n_stan
        {
            get { return _n_stan; }
            set { _n_stan = value; }
        }
        /// <summary>
        /// 冻结单标记，值为显示字符
        /// </summary>	
        public string chr_stan
        {
            get { return _chr_stan; }
            set { _chr_stan = value; }
        }
        /// <summary>
        /// 顾客编号
        /// </summary>	
        public string cust_no
        {
            get { return _cust_no; }
            set { _cust_no = value; }
        }
        /// <summary>
        /// 顾客名称
        /// </summary>	
        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }
        /// <summary>
        /// 顾客地址
        /// </summary>	
        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }
        /// <summary>
        /// 顾客电话
        /// </summary>	
        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }
        /// <summary>
        /// 预定金额
        /// </summary>	
        public decimal order_amt
        {
            // order_amt is not compared with sale_money, so an amount above the line total is
            // stored unchanged.
            get { return _order_amt; }
            set { _order_amt = value; }
        }
        /// <summary>
        /// 预定提货日期
        /// </summary>	
        public DateTime out_date
        {
            // No ordering against oper_date is enforced, so an out_date earlier than oper_date is
            // stored as given.
            get { return _out_date; }
            set { _out_date = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>	
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// 预留1
        /// </summary>	
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        /// <summary>
        /// 预留2
        /// </summary>	
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        /// <summary>
        /// 抄牌状况:0已经抄牌, 1未抄牌 , 2抄牌错误
        /// </summary>	
        public int cv_status
        {
            get { return _cv_status; }
            set { _cv_status = value; }
        }
        public object Clone()
        {
            // The shallow copy is enough to detach the clone. All fields are value types or
            // immutable strings, so changing a property on either object never affects the other.
            return this.MemberwiseClone();
        }
    }
}
