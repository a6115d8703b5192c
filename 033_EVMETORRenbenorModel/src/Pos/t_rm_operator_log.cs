using System;
using System.Data.SqlClient;
namespace EVMETOR.Renbenor.Model.Pos
{	
	/// <summary>
	///t_rm_operator_log
	/// </summary>
	[Serializable]
    public class t_rm_operator_log : ICloneable
	{	     
      		
      
        /// <summary>
        /// flow_no
        /// </summary>
		private decimal _flow_no;
        /// <summary>
        /// The flow number is 0 until it is set. All string fields in this log are null by default
        /// except com_flag.
        /// </summary>
        public decimal flow_no
        {
            set{ _flow_no=value;}
            get{return _flow_no;}
        }        
		/// <summary>
		/// oper_date
        /// </summary>           
        private DateTime _oper_date;
        public DateTime oper_date
        {
            set{ _oper_date=value;}
            get{return _oper_date;}
        }        
		/// <summary>
		/// sheet_no
        /// </summary>           
        private string _sheet_no;
        public string sheet_no
        {
            set{ _sheet_no=value;}
            get{return _sheet_no;}
        }        
		/// <summary>
		/// item_no
        /// </summary>           
        private string _item_no;
        public string item_no
        {
            set{ _item_no=value;}
            get{return _item_no;}
        }        
		/// <summary>
		/// cashier_no
        /// </summary>           
        private string _cashier_no;
        public string cashier_no
        {
            set{ _cashier_no=value;}
            get{return _cashier_no;}
        }        
		/// <summary>
		/// oper_type
        /// </summary>           
        private string _oper_type;
        public string oper_type
        {
            set{ _oper_type=value;}
            get{return _oper_type;}
        }        
		/// <summary>
		/// money
        /// </summary>           
        private decimal _money;
        /// <summary>
        /// The money and price fields are non-nullable decimals, so an entry that records no amount
        /// stores 0.
        /// </summary>
        public decimal money
        {
            set{ _money=value;}
            get{return _money;}
        }
        /// <summary>
        /// shift
        /// </summary>           
        private string _shift;
        /// <summary>
        /// The shift is a string here, while the sale line keeps shift_no as a decimal. Values
        /// moved between the two need converting.
        /// </summary>
        public string shift
        {
            set{ _shift=value;}
            get{return _shift;}
        }        
		/// <summary>
		/// vip_id
        /// </summary>           
        private string _vip_id;
        public string vip_id
        {
            set{ _vip_id=value;}
            get{return _vip_id;}
        }

        /// <summary>
        /// cash_no
        /// </summary>           
        private string _cash_no;
        public string cash_no
        {
            set { _cash_no = value; }
            get { return _cash_no; }
        }        
		/// <summary>
		/// card_no
        /// </summary>           
        private string _card_no;
        public string card_no
        {
            set{ _card_no=value;}
            get{return _card_no;}
        }        
		/// <summary>
		/// price
        /// </summary>           
        private decimal _price;
        public decimal price
        {
            set{ _price=value;}
            get{return _price;}
        }        
		/// <summary>
		/// process
        /// </summary>           
        private string _process;
        public string process
        {
            set{ _process=value;}
            get{return _process;}
        }

        /// <summary>
        /// com_flag
        /// </summary>           
        private string _com_flag="0";
        /// <summary>
        /// The completion flag starts as "0", so a new log entry carries "0" unless it is changed.
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }        
		/// <summary>
		/// memo
        /// </summary>           
        private string _memo;
        public string memo
        {
            set{ _memo=value;}
            get{return _memo;}
        }
		/// <summary>
		/// award_grant
        /// </summary>           
        private string _award_grant;
        public string award_grant
        {
            set{ _award_grant=value;}
            get{return _award_grant;}
        }


        #region ICloneable Members

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // This is a shallow copy. All fields are values or strings, so the copy is independent
            // of the original.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
