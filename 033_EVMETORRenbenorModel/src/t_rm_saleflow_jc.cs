/*
 * Holds one sales line row with extra quantity fields (jc_flag, jc_qty, ret_qty) and an editing
 * flag (IsNew); it is built on BaseEntity and copied through Clone. Setters store values
 * unchanged, and nothing is computed from price and quantity. Most numeric columns are nullable
 * decimals with mixed starting values, and the string flags start at fixed text, so a new object
 * already carries a known default state.
 */
using System;
using System.Data.SqlClient;
namespace EVMETOR.Renbenor.Model
{	
	/// <summary>
	///t_rm_saleflow_jc
	/// </summary>
	[Serializable]
    public class t_rm_saleflow_jc : BaseEntity, ICloneable
	{


        /// <summary>
        /// com_no
        /// </summary>
		private decimal _com_no;
        /// <summary>
        /// com_no and flow_id are non-nullable decimals and read 0 on a new object, unlike the
        /// nullable price columns below.
        /// </summary>
        public decimal com_no
        {
            set{_com_no=value;}
            get{return _com_no;}
        }        
		/// <summary>
		/// flow_id
        /// </summary>           
        private decimal _flow_id;
        public decimal flow_id
        {
            set{_flow_id=value;}
            get{return _flow_id;}
        }        
		/// <summary>
		/// flow_no
        /// </summary>           
        private string _flow_no;
        public string flow_no
        {
            set{_flow_no=value;}
            get{return _flow_no;}
        }        
		/// <summary>
		/// branch_no
        /// </summary>           
        private string _branch_no;
        public string branch_no
        {
            set{_branch_no=value;}
            get{return _branch_no;}
        }        
		/// <summary>
		/// item_no
        /// </summary>           
        private string _item_no;
        public string item_no
        {
            set{_item_no=value;}
            get{return _item_no;}
        }        
		/// <summary>
		/// source_price
        /// </summary>           
        private decimal? _source_price = 0;
        /// <summary>
        /// The price, quantity, money and discount fields start at 0. cost_price, ralvibex_num, dec_rate
        /// and jc_qty have no initializer, so they start null. Sums over lines must treat null
        /// separately from 0.
        /// </summary>
        public  decimal? source_price
        {
            set{_source_price=value;}
            get{return _source_price;}
        }        
		/// <summary>
		/// sale_price
        /// </summary>           
        private decimal? _sale_price = 0;
        public  decimal? sale_price
        {
            set{_sale_price=value;}
            get{return _sale_price;}
        }        
		/// <summary>
		/// cost_price
        /// </summary>           
        private decimal? _cost_price;
        public  decimal? cost_price
        {
            set{_cost_price=value;}
            get{return _cost_price;}
        }        
		/// <summary>
		/// sale_qnty
        /// </summary>           
        private decimal? _sale_qnty = 0;
        public  decimal? sale_qnty
        {
            set{_sale_qnty=value;}
            get{return _sale_qnty;}
        }        
		/// <summary>
		/// count_qnty
        /// </summary>           
        private decimal? _count_qnty = 0;
        public  decimal? count_qnty
        {
            set{_count_qnty=value;}
            get{return _count_qnty;}
        }

        /// <summary>
        /// ret_qty
        /// </summary>           
        public decimal ret_qty
        {
            // ret_qty is a non-nullable auto-property among nullable quantities, so it reads 0
            // when unset and can never hold null. Copying a nullable quantity into it needs
            // GetValueOrDefault or a similar conversion.
            get;
            set;
        }    
		/// <summary>
		/// sale_money
        /// </summary>           
        private decimal? _sale_money = 0;
        public  decimal? sale_money
        {
            set{_sale_money=value;}
            get{return _sale_money;}
        }        
		/// <summary>
		/// sell_way
        /// </summary>           
        private string _sell_way = "A";
        /// <summary>
        /// sell_way starts as "A", the same default as the receipt line class t_rm_saleflow, and
        /// com_flag starts as "0".
        /// </summary>
        public string sell_way
        {
            set{_sell_way=value;}
            get{return _sell_way;}
        }        
		/// <summary>
		/// oper_id
        /// </summary>           
        private string _oper_id;
        public string oper_id
        {
            set{_oper_id=value;}
            get{return _oper_id;}
        }        
		/// <summary>
		/// sale_man
        /// </summary>           
        private string _sale_man;
        public string sale_man
        {
            set{_sale_man=value;}
            get{return _sale_man;}
        }

        /// <summary>
        /// SaleManName
        /// </summary>           
        private string _saleManName;
        /// <summary>
        /// SaleManName is stored apart from sale_man. Assigning one does not look up or change the
        /// other.
        /// </summary>
        public string SaleManName
        {
            set { _saleManName = value; }
            get { return _saleManName; }
        }      
		/// <summary>
		/// oper_date
        /// </summary>           
        private DateTime? _oper_date;
        /// <summary>
        /// oper_date is nullable and has no initializer, so it reads null rather than
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime? oper_date
        {
            set{_oper_date=value;}
            get{return _oper_date;}
        }        
		/// <summary>
		/// shift_no
        /// </summary>           
        private string _shift_no;
        /// <summary>
        /// shift_no is a string here, while t_rm_saleflow holds shift_no as a decimal. Moving the
        /// value between the two needs a conversion, and parsing fails on non-numeric text.
        /// </summary>
        public string shift_no
        {
            set{_shift_no=value;}
            get{return _shift_no;}
        }        
		/// <summary>
		/// com_flag
        /// </summary>           
        private string _com_flag = "0";
        public string com_flag
        {
            set{_com_flag=value;}
            get{return _com_flag;}
        }        
		/// <summary>
		/// spec_flag
        /// </summary>           
        private string _spec_flag = "";
        public string spec_flag
        {
            set{_spec_flag=value;}
            get{return _spec_flag;}
        }        
		/// <summary>
		/// pref_amt
        /// </summary>           
        private decimal? _pref_amt = 0;
        /// <summary>
        /// pref_amt and in_price start at 0 like the other price columns. They are never derived
        /// from sale_price or cost_price.
        /// </summary>
        public  decimal? pref_amt
        {
            set{_pref_amt=value;}
            get{return _pref_amt;}
        }        
		/// <summary>
		/// in_price
        /// </summary>           
        private decimal? _in_price = 0;
        public  decimal? in_price
        {
            set{_in_price=value;}
            get{return _in_price;}
        }        
		/// <summary>
		/// ralvibex_num
        /// </summary>           
        private decimal? _ralvibex_num;
        public  decimal? ralvibex_num
        {
            set{_ralvibex_num=value;}
            get{return _ralvibex_num;}
        }        
		/// <summary>
		/// dec_rate
        /// </summary>           
        private decimal? _dec_rate;
        public  decimal? dec_rate
        {
            set{_dec_rate=value;}
            get{return _dec_rate;}
        }        
		/// <summary>
		/// card_id
        /// </summary>           
        private string _card_id;
        public string card_id
        {
            set{_card_id=value;}
            get{return _card_id;}
        }        
		/// <summary>
		/// card_no
        /// </summary>           
        private string _card_no;
        public string card_no
        {
            set{_card_no=value;}
            get{return _card_no;}
        }        
		/// <summary>
		/// pro_id
        /// </summary>           
        private int? _pro_id;
        /// <summary>
        /// pro_id is int? with no initializer, so a line whose pro_id was never set reads null, not
        /// 0.
        /// </summary>
        public int? pro_id
        {
            set{_pro_id=value;}
            get{return _pro_id;}
        }        
		/// <summary>
		/// jc_flag
        /// </summary>           
        private string _jc_flag;
        public string jc_flag
        {
            set{_jc_flag=value;}
            get{return _jc_flag;}
        }        
		/// <summary>
		/// jc_qty
        /// </summary>           
        private decimal? _jc_qty;
        /// <summary>
        /// With lifted operators, sale_qnty - jc_qty on a fresh object is 0 - null, which is null.
        /// A line with sale_qnty 5 and jc_qty unset also gives null, not 5, unless
        /// jc_qty.GetValueOrDefault() is used.
        /// </summary>
        public  decimal? jc_qty
        {
            set { _jc_qty = value; }
            get { return _jc_qty; }
        }
        /// <summary>
        /// 是否新增
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// IsNew starts false. It is a flag for callers only, and no member here reads or sets it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        private string _item_name;
        /// <summary>
        /// item_name has no initializer and reads null, whereas item_subno and item_subname start
        /// as string.Empty.
        /// </summary>
        public string item_name { 
            get 
            { 
                return _item_name; 
                 
            }
            set 
            { 
                _item_name = value;

            } 
        }



        private string _item_subno = string.Empty;
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        private string _item_subname = string.Empty;
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }

        private string _item_flag = "0";
        /// <summary>
        /// item_flag starts as "0" and item_oo as true, so a fresh object reports item_oo true
        /// without any assignment.
        /// </summary>
        public string item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }

        private bool _item_oo = true;
        public bool item_oo
        {
            get { return _item_oo; }
            set { _item_oo = value; }
        }
        #region ICloneable Members

        /// <summary>
        /// The fields declared here are all value types, nullables or strings, so the
        /// MemberwiseClone copy can be changed without touching the source. Fields that BaseEntity
        /// declares are copied by the same shallow member-by-member copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }



        #endregion
    }
}
