/*
 * Holds one gift certificate record: its number, type and amount, who issued it and when, its
 * status and validity window, and the branch, operator and date of payment, plus two memo fields.
 * The amount and all dates are nullable, so an unset value reads as null instead of 0 or
 * DateTime.MinValue. Properties are plain pass-throughs with no checks.
 */
namespace EVMETOR.FOOD.Base
{
    using System;

    /// <summary>
    /// The class declares neither ICloneable nor Serializable, so Clone is reached only through
    /// this type itself.
    /// </summary>
    public class t_rm_gift_certificate
    {
        private string _giftcert_no;
        private string _gift_type;
        /// <summary>
        /// Null means no amount has been set; 0 is a distinct, stored value.
        /// </summary>
        private decimal? _gift_money;
        private string _oper_id;
        private DateTime? _oper_date;
        /// <summary>
        /// status is free text; no value is checked or mapped here.
        /// </summary>
        private string _status;
        /// <summary>
        /// begin_date and end_date are stored independently; nothing here checks that either is set
        /// or that the end falls after the beginning.
        /// </summary>
        private DateTime? _begin_date;
        private DateTime? _end_date;
        private string _send_branch;
        private string _flow_no;
        private string _pay_oper;
        /// <summary>
        /// pay_date, pay_oper and pay_branch start null and stay null until a caller fills them;
        /// the class itself never sets them.
        /// </summary>
        private DateTime? _pay_date;
        private string _pay_branch;
        private string _memo;
        private string _memo1;

        /// <summary>
        /// MemberwiseClone copies each field. Strings are immutable, and the nullable decimal and
        /// dates are value types, so the copy can be edited without affecting the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        public string giftcert_no
        {
            get
            {
                return this._giftcert_no;
            }
            set
            {
                this._giftcert_no = value;
            }
        }

        public string gift_type
        {
            get
            {
                return this._gift_type;
            }
            set
            {
                this._gift_type = value;
            }
        }

        public decimal? gift_money
        {
            get
            {
                return this._gift_money;
            }
            set
            {
                this._gift_money = value;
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

        public DateTime? oper_date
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

        public string status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public DateTime? begin_date
        {
            get
            {
                return this._begin_date;
            }
            set
            {
                this._begin_date = value;
            }
        }

        public DateTime? end_date
        {
            get
            {
                return this._end_date;
            }
            set
            {
                this._end_date = value;
            }
        }

        public string send_branch
        {
            get
            {
                return this._send_branch;
            }
            set
            {
                this._send_branch = value;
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

        public string pay_oper
        {
            get
            {
                return this._pay_oper;
            }
            set
            {
                this._pay_oper = value;
            }
        }

        public DateTime? pay_date
        {
            get
            {
                return this._pay_date;
            }
            set
            {
                this._pay_date = value;
            }
        }

        public string pay_branch
        {
            get
            {
                return this._pay_branch;
            }
            set
            {
                this._pay_branch = value;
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

        public string memo1
        {
            get
            {
                return this._memo1;
            }
            set
            {
                this._memo1 = value;
            }
        }
    }
}
