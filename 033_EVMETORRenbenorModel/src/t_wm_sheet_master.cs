/*
 * Holds a sheet header with its numbers, supcust and branch data, payment way, discount, currency,
 * status and approval flags, operators, dates, amounts and print data. It also carries display and
 * payment-summary values: supcust_name, branch_name, order_name, oper_name, rc_amt, no_pay_amt,
 * should_amt, already_amt, sale_way and total_money. discount, paid_amt and sheet_amt are
 * non-nullable decimals starting at 0, and the summary amounts also start at 0. Nothing in the
 * class computes one amount from another. com_flag starts as "0", and every other string and date
 * starts null. Clone copies all of it shallowly, IsNew included.
 */
using System;
namespace EVMETOR.Renbenor.Model
{
    [Serializable]
    public class t_wm_sheet_master : BaseEntity, ICloneable
    {
        private string _supcust_name;
        private string _sheet_no;
        private string _trans_no;
        private string _db_no;
        private string _voucher_no;
        private string _branch_no;
        private string _supcust_no;
        private string _pay_way;
        /// <summary>
        /// Non-nullable, unlike discount on t_shd_sheet_master, so a null cannot be held here and
        /// an unset discount reads 0.
        /// </summary>
        private decimal _discount;
        private string _coin_no;
        private decimal _paid_amt;
        private string _order_status;
        private string _approve_flag;
        private string _oper_id;
        private string _oper_name;
        private string _order_man;
        private string _confirm_man;
        /// <summary>
        /// System.DateTime? is the same type as DateTime? elsewhere; the System prefix only spells
        /// out the namespace.
        /// </summary>
        private System.DateTime? _oper_date;
        private System.DateTime? _work_date;
        private System.DateTime? _valid_date;
        private System.DateTime? _pay_date;
        private string _trans_flag;
        private string _acct_flag;
        private decimal _sheet_amt;
        private string _branch_flag;
        private string _memo;
        private int? _print_num;
        private string _modified_id;
        private System.DateTime? _modified_date;
        private string _sheet_dct;

         public string supcust_name
        {
            get { return _supcust_name; }
            set { _supcust_name = value; }
        }
        /// <summary>
        /// These are auto-properties that start null, and their compiler-generated backing fields
        /// still take part in Serializable serialization.
        /// </summary>
        public string branch_name { get; set; }
        public string order_name { get; set; }
        public decimal rc_amt { get; set; }//实收金额
        /// <summary>
        /// Stored independently of the other amounts: with should_amt at 100 and already_amt at 30,
        /// this still reads 0 until a caller sets it to 70.
        /// </summary>
        public decimal no_pay_amt { get; set; }//未付金额

        public decimal should_amt { get; set; } //应该金额
        public decimal already_amt { get; set; } //已经付款金额
         public string    sheet_no   
         {get {return _sheet_no;}
          set {_sheet_no=value;}}      

        public string    trans_no      
         {get {return _trans_no;}
          set {_trans_no=value;}}          
         

        public string   db_no      
         {get {return _db_no;}
          set {_db_no=value;}}         
         

        public string voucher_no         

         {get {return _voucher_no;}
          set {_voucher_no=value;}} 

        public string  branch_no
         {get {return _branch_no;}
          set {_branch_no=value;}}

        
        public string  supcust_no
         {get {return _supcust_no;}
          set {_supcust_no=value;}}

        public string pay_way 
         {get {return _pay_way;}
          set {_pay_way=value;}}      
         

        
        public decimal discount
         {get {return _discount;}
          set {_discount=value;}}         
         
         
         public string sheet_dct         

         {get {return _sheet_dct;}
          set {_sheet_dct=value;}}  
        
         public string  coin_no     
         {get {return _coin_no;}
          set {_coin_no=value;}}         

         public decimal  paid_amt     
         {get {return _paid_amt;}
          set {_paid_amt=value;}}   

       
         public string order_status     
         {get {return _order_status;}
          set {_order_status=value;}}  
         

         public string approve_flag
         {get {return _approve_flag;}
          set {_approve_flag=value;}}  

         public string oper_id      
         {get {return _oper_id;}
          set {_oper_id=value;}}        

         public string oper_name      
         {get {return _oper_name;}
          set {_oper_name=value;}}       

         public string order_man      
         {get {return _order_man;}
          set {_order_man=value;}}       
         

         public string confirm_man      
         {get {return _confirm_man;}
          set {_confirm_man=value;}}        
         

         public System.DateTime? oper_date     
         {get {return _oper_date;}
          set {_oper_date=value;}}        
         

        public System.DateTime? work_date      
         {get {return _work_date;}
          set {_work_date=value;}}         
         

          public System.DateTime? valid_date      
         {get {return _valid_date;}
          set {_valid_date=value;}}         
         
         

         public System.DateTime? pay_date     
         {get {return _pay_date;}
          set {_pay_date=value;}}         
         

         public string trans_flag
         {get {return _trans_flag;}
          set {_trans_flag=value;}}    

         public string acct_flag
         {get {return _acct_flag;}
          set {_acct_flag=value;}}    

        
         public decimal sheet_amt
         {get {return _sheet_amt;}
          set {_sheet_amt=value;}}       
         

        
         public string branch_flag
         {get {return _branch_flag;}
          set {_branch_flag=value;}}         
         

        
         public string com_flag
         {get {return _com_flag;}
          set {_com_flag=value;}}    
         
         /// <summary>
         /// Declared next to its property and initialized to "0", so a fresh sheet reads "0" here,
         /// while approve_flag, whose field has no initializer in this class, reads null.
         /// </summary>
         private string _com_flag = "0";

         public string memo
         {get {return _memo;}
          set {_memo=value;}}
         

        
         public int? print_num
         {get {return _print_num;}
          set {_print_num=value;}}
       

         public string modified_id
         {get {return _modified_id;}
          set {_modified_id=value;}}

         public System.DateTime? modified_date
         {
             get { return _modified_date; }
             set { _modified_date = value; }
         }
         #region Interface IDataEntity

         /// <summary>
         /// sale_way and total_money below sit in this region but are ordinary auto-properties,
         /// null and 0 by default.
         /// </summary>
         private bool _isNew;
         /// <summary>
         /// 销售方式
         /// </summary>
         public string sale_way { get; set; }

         /// <summary>
         /// 总金额
         /// </summary>
         public decimal total_money { get; set; }

         public bool IsNew
         {
             get { return _isNew; }
             set { _isNew = value; }
         }

         #endregion Interface IDataEntity
        
         /// <summary>
         /// Copies IsNew with the rest of the fields, so a clone of a new sheet is also marked new.
         /// </summary>
         public object Clone() { return MemberwiseClone(); }
    }
}
