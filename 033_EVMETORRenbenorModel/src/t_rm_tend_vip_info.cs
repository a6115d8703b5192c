/*
 * Serializable row object linking a VIP card id and number to an item, with limit and real
 * quantities, a sale price, a limit amount, comments, a flag and an operation date, and a second
 * group of return rate, duty rate, used quantity, used money and a sale id. Properties only store
 * and return their fields; nothing checks real_qty against limit_qty.
 */
using System;

namespace EVMETOR.Renbenor.Model 
{
	/// <summary>
	/// t_rm_tend_vip_info
	/// </summary>
	[Serializable]
	public class t_rm_tend_vip_info :BaseEntity, ICloneable
	{

        private string _card_id;
        private string _card_no;
        private string _item_no;
        /// <summary>
        /// limit_qty, real_qty and limit_amt are nullable but start at 0, so HasValue is true until
        /// null is assigned.
        /// </summary>
        private System.Nullable<decimal> _limit_qty =0;
        private System.Nullable<decimal> _real_qty =0;
        private decimal _sale_price;
        private System.Nullable<decimal> _limit_amt =0;
        private string _comments;
        private string _com_flag;
        /// <summary>
        /// real_operdate has no initializer and starts null.
        /// </summary>
        private System.Nullable<DateTime> _real_operdate;
        private bool _isNew=false;

        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        } 
   
   
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        } 
   
   
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        } 
   
   
        public System.Nullable<decimal> limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        } 
   
   
        public System.Nullable<decimal> real_qty
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        } 
   
   
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }


        public System.Nullable<decimal> limit_amt
        {
            get { return _limit_amt; }
            set { _limit_amt = value; }
        } 
   
   
        public string comments
        {
            get { return _comments; }
            set { _comments = value; }
        } 
   
   
        public string com_flag
        {
            get { return _com_flag; }
            set { _com_flag = value; }
        } 
   
   
        public System.Nullable<DateTime> real_operdate
        {
            get { return _real_operdate; }
            set { _real_operdate = value; }
        }

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every instance field, including the ones declared after this
        /// method, as a shallow copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }


        /// <summary>
        /// These fields have no initializers, so the rates and use amounts start at 0.
        /// </summary>
        private decimal return_rate;
        private decimal sale_duty_rate;
        private decimal _use_qty;
        private decimal _use_moeny;
        /// <summary>
        /// sale_id starts as string.Empty rather than null, unlike the other string fields, so
        /// Sale_ID can be read with string methods before it is set.
        /// </summary>
        private string sale_id = string.Empty;
        public string Sale_ID
        {
            set { sale_id = value; }
            get { return sale_id; }
        }
        public decimal Return_Rate
        {
            set { return_rate = value; }
            get { return return_rate; }
        }
        public decimal Sale_Duty_Rate
        {
            set { sale_duty_rate = value; }
            get { return sale_duty_rate; }
        }
        public decimal use_qty
        {
            get { return _use_qty; }
            set { _use_qty = value; }
        }

        /// <summary>
        /// Use_Money is backed by _use_moeny.
        /// </summary>
        public decimal Use_Money
        {
            get { return _use_moeny; }
            set { _use_moeny = value; }
        }

	}
}
