/*
 * Holds the payment totals and member details for one receipt as plain get/set properties over
 * private fields. There is no validation and no computed value, so whatever a caller assigns is
 * returned unchanged. Member strings default to empty, the coupon limit to 99999 and the expiry
 * date to null, so a receipt without member data reads those defaults.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO.Ports;

namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// 打印小票时需要用到的付款数据
    /// </summary>
    public class t_sys_printer_pay
    {
        /// <summary>
        /// The amount fields start at 0, the decimal default; nothing in this class keeps them
        /// consistent with each other.
        /// </summary>
        private decimal _total_amt;
        private decimal _total_qty;
        private decimal _dis_amt;
        private decimal _source_amt;

        /// <summary>
        /// 1 消费(付款) 2 退款
        /// </summary>
        private int _pos_sale_way;

        /// <summary>
        /// vip_sale and the member fields are independent: setting one never changes the others.
        /// </summary>
        private bool _vip_sale = false;
        private string _vip_card_no = string.Empty;
        private string _vip_name = string.Empty;
        private decimal _vip_cur_point;
        private decimal _vip_remain_point;
        /// <summary>
        /// Nullable, so a missing expiry date can be told apart from a real one.
        /// </summary>
        private DateTime? _vip_end_date = null;
        /// <summary>
        /// Limit of 99999 until a caller sets another value.
        /// </summary>
        private int _vip_use_num = 99999;
        private string _vip_address = string.Empty;
        private string _vip_tel = string.Empty;
        private string _vip_mobile = string.Empty;
        private string _vip_memo = string.Empty;
        /// <summary>
        /// ralvibex_flag and _payRemark have no default and start as null, unlike the member string
        /// fields.
        /// </summary>
        private string _ralvibex_flag;
        /// <summary>
        /// Starts at 0 until set.
        /// </summary>
        private int _type_total;
        /// <summary>
        /// Starts at 0 and is kept apart from total_amt and source_amt; nothing here derives it
        /// from them.
        /// </summary>
        private decimal _alipayActuallyPayAmt;
        private string _payRemark;



		/// <summary>
        /// 总金额
        /// </summary>
        public decimal total_amt
        {
            get { return _total_amt; }
            // No check on the value; negative or zero amounts are stored as given.
            set { _total_amt = value; }
        }

        /// <summary>
        /// 总数量
        /// </summary>
        public decimal total_qty
        {
            get { return _total_qty; }
            set { _total_qty = value; }
        }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal dis_amt
        {
            get { return _dis_amt; }
            set { _dis_amt = value; }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal source_amt
        {
            get { return _source_amt; }
            set { _source_amt = value; }
        }

        /// <summary>
        /// 1 消费(付款) 2 退款
        /// </summary>
        public int pos_sale_way
        {
            get { return _pos_sale_way; }
            // Any int is accepted, not only the two documented values.
            set { _pos_sale_way = value; }
        }

        /// <summary>
        /// 会员 
        /// </summary>
        public bool vip_sale
        {
            get { return _vip_sale; }
            set { _vip_sale = value; }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string vip_card_no
        {
            get
            {
                return _vip_card_no;
            }
            set
            {
                // Null is stored as given and replaces the empty-string default.
                _vip_card_no = value;
            }
        }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name
        {
            get
            {
                return _vip_name;
            }
            set
            {
                // Null is stored as given, like the other member strings.
                _vip_name = value;
            }
        }

        /// <summary>
        /// 当前积分
        /// </summary>
        public decimal vip_cur_point
        {
            get { return _vip_cur_point; }
            set { _vip_cur_point = value; }
        }

        /// <summary>
        /// 剩余积分
        /// </summary>
        public decimal vip_remain_point
        {
            get { return _vip_remain_point; }
            set { _vip_remain_point = value; }
        }

        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime? vip_end_date
        {
            get
            {
                return _vip_end_date;
            }
            set
            {
                // Assigning null clears the date.
                _vip_end_date = value;
            }
        }

        /// <summary>
        /// 最多可用券张数
        /// </summary>
        public int vip_use_num
        {
            get { return _vip_use_num; }
            // Not clamped; any int, including zero or a negative one, is stored.
            set { _vip_use_num = value; }
        }

        /// <summary>
        /// 会员地址
        /// </summary>
        public string vip_address
        {
            get
            {
                return _vip_address;
            }
            set
            {
                _vip_address = value;
            }
        }

        /// <summary>
        /// 会员电话
        /// </summary>
        public string vip_tel
        {
            get
            {
                return _vip_tel;
            }
            set
            {
                _vip_tel = value;
            }
        }

        /// <summary>
        /// 会员手机号
        /// </summary>
        public string vip_mobile
        {
            get
            {
                return _vip_mobile;
            }
            set
            {
                _vip_mobile = value;
            }
        }

        /// <summary>
        /// 会员积分说明栏
        /// </summary>
        public string vip_memo
        {
            get
            {
                return _vip_memo;
            }
            set
            {
                _vip_memo = value;
            }
        }

        public string ralvibex_flag
        {
            get
            {
                return _ralvibex_flag;
            }
            set
            {
                _ralvibex_flag = value;
            }
        }

        /// <summary>
        /// 总单式
        /// </summary>
        public int type_total
        {
            get
            {
                return _type_total;
            }
            set
            {
                // Stored as given with no range check.
                _type_total = value;
            }
        }

        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal AlipayActuallyPayAmt
        {
            get
            {
                return _alipayActuallyPayAmt;
            }
            set
            {
                // Not derived from total_amt, dis_amt or source_amt; callers set it separately.
                _alipayActuallyPayAmt = value;
            }
        }

        /// <summary>
        /// 支付宝支付时的备注
        /// </summary>
        public string PayRemark
        {
            get
            {
                return _payRemark;
            }
            set
            {
                _payRemark = value;
            }
        }


    }

}
