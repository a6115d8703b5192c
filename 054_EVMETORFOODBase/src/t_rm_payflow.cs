/*
 * Holds one payment line of a sale: flow number, line id, amounts, branch, payment and selling
 * ways, card, member and currency details, operator and cashier, shift, flags, and print-oriented
 * extras such as pay_name and Change_name. It implements IPrintPay and ICloneable, so an instance
 * can be handed to code expecting IPrintPay or cloned for reuse. Every string field starts as
 * string.Empty except sell_way, which starts as "A", and Change_name, which starts null. flow_id
 * starts at 1 and the other decimals at 0. Properties store values without validation or
 * conversion.
 */
namespace EVMETOR.FOOD.Base
{
    using EVMETOR.Renbenor.Model.Pos.Device;
    using System;

    [Serializable]
    public class t_rm_payflow : IPrintPay, ICloneable
    {
        /// <summary>
        /// Starts at 1, not 0, so a freshly created line already has line id 1 until the caller
        /// assigns another.
        /// </summary>
        private decimal _flow_id = 1M;
        private string _flow_no = string.Empty;
        /// <summary>
        /// com_no is a decimal starting at 0, separate from the string com_flag.
        /// </summary>
        private decimal _com_no;
        /// <summary>
        /// No setter updates another field: setting pay_amount to 60 leaves sale_amount at whatever
        /// it held, for example 100.
        /// </summary>
        private decimal _sale_amount;
        private string _branch_no = string.Empty;
        private string _pay_way = string.Empty;
        /// <summary>
        /// Defaults to "A"; a caller that never sets sell_way stores that value.
        /// </summary>
        private string _sell_way = "A";
        private string _card_no = string.Empty;
        private string _card_id = string.Empty;
        private string _vip_no = string.Empty;
        private string _coin_no = string.Empty;
        /// <summary>
        /// Starts at 0. Nothing here multiplies it into pay_amount or convert_amt, so any converted
        /// amount is computed and stored by the caller.
        /// </summary>
        private decimal _coin_rate;
        private decimal _pay_amount;
        /// <summary>
        /// A non-nullable DateTime, so an unset operation date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _oper_date;
        private string _oper_id = string.Empty;
        private string _counter_no = string.Empty;
        private string _sale_man = string.Empty;
        private string _cashier_no = string.Empty;
        private string _memo = string.Empty;
        private string _voucher_no = string.Empty;
        private string _shift_no = string.Empty;
        /// <summary>
        /// Starts as string.Empty here, while t_rm_operator_log starts its com_flag at "0", so the
        /// two records do not share a default.
        /// </summary>
        private string _com_flag = string.Empty;
        private string _remark = string.Empty;
        /// <summary>
        /// Backs RandomNo, the one field-backed property here named in PascalCase; code that looks
        /// properties up by name must use that exact spelling.
        /// </summary>
        private string _randomNo = string.Empty;
        private string _vip_name = string.Empty;
        /// <summary>
        /// remain_amt, convert_amt and chg_amt are independent stored decimals. The class does not
        /// derive change from pay_amount and sale_amount, so any relation between them is up to the
        /// caller.
        /// </summary>
        private decimal _remain_amt;
        private string _pay_name = string.Empty;
        private decimal _convert_amt;
        private decimal _chg_amt;
        private string _jf_flag = string.Empty;

        /// <summary>
        /// MemberwiseClone copies every field, and all of them are strings, decimals or a DateTime,
        /// so editing the copy never changes the original. The auto-property Change_name is copied
        /// the same way.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        public string remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }

        public decimal com_no
        {
            get
            {
                return this._com_no;
            }
            set
            {
                this._com_no = value;
            }
        }

        public decimal flow_id
        {
            get
            {
                return this._flow_id;
            }
            set
            {
                this._flow_id = value;
            }
        }

        public string flow_no
        {
            get
            {
                return this._flow_no;
            }
            set
            {
                this._flow_no = value;
            }
        }

        public decimal sale_amount
        {
            get
            {
                return this._sale_amount;
            }
            set
            {
                this._sale_amount = value;
            }
        }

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

        /// <summary>
        /// pay_way and pay_name are stored separately; setting one does not fill in the other.
        /// </summary>
        public string pay_way
        {
            get
            {
                return this._pay_way;
            }
            set
            {
                this._pay_way = value;
            }
        }

        public string sell_way
        {
            get
            {
                return this._sell_way;
            }
            set
            {
                this._sell_way = value;
            }
        }

        public string card_no
        {
            get
            {
                return this._card_no;
            }
            set
            {
                this._card_no = value;
            }
        }

        public string card_id
        {
            get
            {
                return this._card_id;
            }
            set
            {
                this._card_id = value;
            }
        }

        public string vip_no
        {
            get
            {
                return this._vip_no;
            }
            set
            {
                this._vip_no = value;
            }
        }

        public string coin_no
        {
            get
            {
                return this._coin_no;
            }
            set
            {
                this._coin_no = value;
            }
        }

        public decimal coin_rate
        {
            get
            {
                return this._coin_rate;
            }
            set
            {
                this._coin_rate = value;
            }
        }

        public decimal pay_amount
        {
            get
            {
                return this._pay_amount;
            }
            set
            {
                this._pay_amount = value;
            }
        }

        public DateTime oper_date
        {
            get
            {
                return this._oper_date;
            }
            set
            {
                this._oper_date = value;
            }
        }

        public string oper_id
        {
            get
            {
                return this._oper_id;
            }
            set
            {
                this._oper_id = value;
            }
        }

        public string counter_no
        {
            get
            {
                return this._counter_no;
            }
            set
            {
                this._counter_no = value;
            }
        }

        public string sale_man
        {
            get
            {
                return this._sale_man;
            }
            set
            {
                this._sale_man = value;
            }
        }

        public string cashier_no
        {
            get
            {
                return this._cashier_no;
            }
            set
            {
                this._cashier_no = value;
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

        public string voucher_no
        {
            get
            {
                return this._voucher_no;
            }
            set
            {
                this._voucher_no = value;
            }
        }

        public string shift_no
        {
            get
            {
                return this._shift_no;
            }
            set
            {
                this._shift_no = value;
            }
        }

        public string com_flag
        {
            get
            {
                return this._com_flag;
            }
            set
            {
                this._com_flag = value;
            }
        }

        public string RandomNo
        {
            get
            {
                return this._randomNo;
            }
            set
            {
                this._randomNo = value;
            }
        }

        public string vip_name
        {
            get
            {
                return this._vip_name;
            }
            set
            {
                this._vip_name = value;
            }
        }

        /// <summary>
        /// remain_amt is stored as set; nothing here reduces it when pay_amount changes.
        /// </summary>
        public decimal remain_amt
        {
            get
            {
                return this._remain_amt;
            }
            set
            {
                this._remain_amt = value;
            }
        }

        public string pay_name
        {
            get
            {
                return this._pay_name;
            }
            set
            {
                this._pay_name = value;
            }
        }

        public decimal convert_amt
        {
            get
            {
                return this._convert_amt;
            }
            set
            {
                this._convert_amt = value;
            }
        }

        public decimal chg_amt
        {
            get
            {
                return this._chg_amt;
            }
            set
            {
                this._chg_amt = value;
            }
        }

        /// <summary>
        /// jf_flag starts as string.Empty and is never set inside this class.
        /// </summary>
        public string jf_flag
        {
            get
            {
                return this._jf_flag;
            }
            set
            {
                this._jf_flag = value;
            }
        }

        /// <summary>找零名称 (小票打印)</summary>
        public string Change_name { get; set; }
    }
}
