/*
 * Holds one operator action record: a decimal flow number, timestamp, sheet, item, cashier, type,
 * amount, shift, member and card details, price, a process string, a com_flag and memo fields. It
 * is serializable and cloneable, and its properties store values as given. Only com_flag has a
 * starting value, "0". Other strings start null, decimals at 0, and oper_date at
 * DateTime.MinValue.
 */
namespace EVMETOR.FOOD.Base
{
    using System;

    [Serializable]
    public class t_rm_operator_log : ICloneable
    {
        /// <summary>
        /// flow_no is a decimal here, while t_rm_payflow and t_rm_vip_acclist keep flow_no as a
        /// string, so moving a value between them needs a conversion.
        /// </summary>
        private decimal _flow_no;
        /// <summary>
        /// A non-nullable DateTime, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _oper_date;
        private string _sheet_no;
        private string _item_no;
        private string _cashier_no;
        private string _oper_type;
        /// <summary>
        /// money and price are separate decimals; nothing here relates one to the other or to any
        /// quantity.
        /// </summary>
        private decimal _money;
        private string _shift;
        private string _vip_id;
        private string _card_no;
        private string _cash_no;
        private decimal _price;
        private string _process;
        /// <summary>
        /// Starts at "0" rather than null, so a new log entry carries a flag value even if the
        /// caller never sets one.
        /// </summary>
        private string _com_flag = "0";
        private string _memo;
        private string _award_grant;

        /// <summary>
        /// Returns a shallow copy; every field is a string, decimal or DateTime, so the copy's
        /// fields change independently of the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        public decimal flow_no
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

        public string sheet_no
        {
            get
            {
                return this._sheet_no;
            }
            set
            {
                this._sheet_no = value;
            }
        }

        public string item_no
        {
            get
            {
                return this._item_no;
            }
            set
            {
                this._item_no = value;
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

        public string oper_type
        {
            get
            {
                return this._oper_type;
            }
            set
            {
                this._oper_type = value;
            }
        }

        public decimal money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }

        public string shift
        {
            get
            {
                return this._shift;
            }
            set
            {
                this._shift = value;
            }
        }

        public string vip_id
        {
            get
            {
                return this._vip_id;
            }
            set
            {
                this._vip_id = value;
            }
        }

        /// <summary>
        /// The cash_no and card_no properties are declared in the reverse order of their fields;
        /// each still reads and writes its own matching field.
        /// </summary>
        public string cash_no
        {
            get
            {
                return this._cash_no;
            }
            set
            {
                this._cash_no = value;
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

        public decimal price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }

        public string process
        {
            get
            {
                return this._process;
            }
            set
            {
                this._process = value;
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

        public string award_grant
        {
            get
            {
                return this._award_grant;
            }
            set
            {
                this._award_grant = value;
            }
        }
    }
}
