/*
 * Holds the state of a POS bill, covering its counter, salesperson and VIP settings, as plain
 * get/set properties over private fields. It is marked [Serializable], so an instance can go
 * through .NET serialization as a whole. Setters store any value unchanged and run no checks, so
 * nulls and empty strings pass straight through.
 */
namespace EVMETOR.Renbenor.Model.Pos
{
    using System;

    [Serializable]
    public class t_rm_hungbill
    {
        /// <summary>
        /// counter_no and sale_man start as "9999", vip_mode as "0" and vip_saleway as "1". These
        /// values remain until a caller overwrites them.
        /// </summary>
        private string _counter_no = "9999";
        /// <summary>
        /// flow_no, kz_vip_no and vip_cardid start as empty strings rather than null, so a new
        /// instance can have string methods called on them without a null check.
        /// </summary>
        private string _flow_no = "";
        private string _kz_vip_no = string.Empty;
        private string _sale_man = "9999";
        private string _vip_cardid = "";
        /// <summary>
        /// vip_discount starts at 1, not at decimal's default of 0.
        /// </summary>
        private decimal _vip_discount = 1M;
        private string _vip_mode = "0";
        private string _vip_saleway = "1";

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

        public string kz_vip_no
        {
            get
            {
                return this._kz_vip_no;
            }
            set
            {
                this._kz_vip_no = value;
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

        public string vip_cardid
        {
            get
            {
                return this._vip_cardid;
            }
            set
            {
                this._vip_cardid = value;
            }
        }

        public decimal vip_discount
        {
            get
            {
                return this._vip_discount;
            }
            set
            {
                this._vip_discount = value;
            }
        }

        public string vip_mode
        {
            get
            {
                return this._vip_mode;
            }
            set
            {
                this._vip_mode = value;
            }
        }
        public string vip_saleway
        {
            get
            {
                return this._vip_saleway;
            }
            set
            {
                this._vip_saleway = value;
            }
        }
    }
}
