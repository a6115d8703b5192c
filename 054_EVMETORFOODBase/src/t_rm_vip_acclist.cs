/*
 * Holds one member-card account movement: flow id, card id and number, card type, branch,
 * operation type and operator, a nullable operation date, flow number, consumed amount,
 * ralvibex_num, a replacement card number, description, memo, com_flag and an IsNew marker. It is
 * serializable and cloneable, and each property stores exactly what it is given. Strings start
 * null, flow_id and consum_amt start at 0, and IsNew starts false.
 */
namespace EVMETOR.FOOD.Base
{
    using System;

    [Serializable]
    public class t_rm_vip_acclist : ICloneable
    {
        /// <summary>
        /// flow_id is a decimal while flow_no is a string; they are separate fields and neither is
        /// derived from the other.
        /// </summary>
        private decimal _flow_id;
        private string _card_id;
        private string _card_no;
        private string _card_type;
        private string _branch_no;
        private string _oper_type;
        private string _oper_id;
        /// <summary>
        /// Nullable, so an entry built without a date reads null rather than DateTime.MinValue. The
        /// field is spelled ope_date, and so is its property.
        /// </summary>
        private DateTime? _ope_date;
        private string _flow_no;
        /// <summary>
        /// A plain decimal, so unlike ralvibex_num it cannot be null, and an unset value reads 0.
        /// </summary>
        private decimal _consum_amt;
        /// <summary>
        /// ralvibex_num is nullable but starts at 0 rather than null; null only appears if a caller sets
        /// it.
        /// </summary>
        private decimal? _ralvibex_num = 0M;
        /// <summary>
        /// new_cardno starts null and is filled only when a caller assigns it; setting it does not
        /// change card_no.
        /// </summary>
        private string _new_cardno;
        private string _oper_des;
        private string _memo;
        private string _com_flag;
        /// <summary>
        /// Starts false, so a new instance is not flagged new unless a caller sets IsNew to true.
        /// </summary>
        private bool _isNew;

        /// <summary>
        /// MemberwiseClone copies every field. All are strings, decimals, a nullable decimal, a
        /// nullable DateTime or a bool, so the copy can be edited without touching the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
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

        public string card_type
        {
            get
            {
                return this._card_type;
            }
            set
            {
                this._card_type = value;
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

        public DateTime? ope_date
        {
            get
            {
                return this._ope_date;
            }
            set
            {
                this._ope_date = value;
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

        public decimal consum_amt
        {
            get
            {
                return this._consum_amt;
            }
            set
            {
                this._consum_amt = value;
            }
        }

        public decimal? ralvibex_num
        {
            get
            {
                return this._ralvibex_num;
            }
            set
            {
                this._ralvibex_num = value;
            }
        }

        public string new_cardno
        {
            get
            {
                return this._new_cardno;
            }
            set
            {
                this._new_cardno = value;
            }
        }

        public string oper_des
        {
            get
            {
                return this._oper_des;
            }
            set
            {
                this._oper_des = value;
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

        public bool IsNew
        {
            get
            {
                return this._isNew;
            }
            set
            {
                this._isNew = value;
            }
        }
    }
}
