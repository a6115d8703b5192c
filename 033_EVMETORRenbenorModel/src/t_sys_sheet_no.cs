/*
 * Describes one kind of sheet through identifiers, names, flag strings, price default settings,
 * two rates and a print count, plus an IsNew flag and a Clone that copies every field. Properties
 * pass values straight to private fields with no checks. Only the price setting strings and the
 * print count start with set values.
 */
using System;
using System.Data.SqlClient;
namespace EVMETOR.Renbenor.Model
{	
	/// <summary>
	///t_sys_sheet_no
	/// </summary>
	[Serializable]
    public class t_sys_sheet_no:BaseEntity,ICloneable
	{	     
		
        /// <summary>
        /// sheet_id
        /// </summary>
		private string _sheet_id;
        /// <summary>
        /// sheet_id starts null like the other unset strings. Nothing here requires it to be filled
        /// or unique.
        /// </summary>
        public string sheet_id
        {
            set{_sheet_id=value;}
            get{return _sheet_id;}
        }        
		/// <summary>
		/// trans_type
        /// </summary>           
        private string _trans_type;
        public string trans_type
        {
            set{_trans_type=value;}
            get{return _trans_type;}
        }        
		/// <summary>
		/// sheet_name
        /// </summary>           
        private string _sheet_name;
        public string sheet_name
        {
            set{_sheet_name=value;}
            get{return _sheet_name;}
        }        
		/// <summary>
		/// in_flag
        /// </summary>           
        private string _in_flag;
        public string in_flag
        {
            set{_in_flag=value;}
            get{return _in_flag;}
        }        
		/// <summary>
		/// sheet_value
        /// </summary>           
        private decimal? _sheet_value;
        /// <summary>
        /// sheet_value is a nullable decimal with no initializer, so it reads null until set.
        /// Arithmetic on it with + yields null while it is unset.
        /// </summary>
        public  decimal? sheet_value
        {
            set{_sheet_value=value;}
            get{return _sheet_value;}
        }        
		/// <summary>
		/// sheet_type
        /// </summary>           
        private string _sheet_type;
        public string sheet_type
        {
            set{_sheet_type=value;}
            get{return _sheet_type;}
        }        
		/// <summary>
		/// sheet_flag
        /// </summary>           
        private string _sheet_flag;
        public string sheet_flag
        {
            set{_sheet_flag=value;}
            get{return _sheet_flag;}
        }        
		/// <summary>
		/// dw_code
        /// </summary>           
        private string _dw_code;
        public string dw_code
        {
            set{_dw_code=value;}
            get{return _dw_code;}
        }        
		/// <summary>
		/// approve_flag
        /// </summary>           
        private string _approve_flag;
        public string approve_flag
        {
            set{_approve_flag=value;}
            get{return _approve_flag;}
        }        
		/// <summary>
		/// w_code
        /// </summary>           
        private string _w_code;
        public string w_code
        {
            set{_w_code=value;}
            get{return _w_code;}
        }        
		/// <summary>
		/// parm
        /// </summary>           
        private string _parm;
        public string parm
        {
            set{_parm=value;}
            get{return _parm;}
        }        
		/// <summary>
		/// master_dwo
        /// </summary>           
        private string _master_dwo;
        public string master_dwo
        {
            set{_master_dwo=value;}
            get{return _master_dwo;}
        }        
		/// <summary>
		/// detail_dwo
        /// </summary>           
        private string _detail_dwo;
        public string detail_dwo
        {
            set{_detail_dwo=value;}
            get{return _detail_dwo;}
        }        
		/// <summary>
		/// current_temp
        /// </summary>           
        private string _current_temp;
        public string current_temp
        {
            set{_current_temp=value;}
            get{return _current_temp;}
        }        
		/// <summary>
		/// default_price1
        /// </summary>           
        private string _default_price1 = "0";
        /// <summary>
        /// default_price1, default_price2 and modify_price are strings that start as "0", so they
        /// are compared as text: "0" and "0.0" are different values here.
        /// </summary>
        public string default_price1
        {
            set{_default_price1=value;}
            get{return _default_price1;}
        }        
		/// <summary>
		/// default_price2
        /// </summary>           
        private string _default_price2 = "0";
        public string default_price2
        {
            set{_default_price2=value;}
            get{return _default_price2;}
        }        
		/// <summary>
		/// modify_price
        /// </summary>           
        private string _modify_price = "0";
        public string modify_price
        {
            set{_modify_price=value;}
            get{return _modify_price;}
        }        
		/// <summary>
		/// up_rate
        /// </summary>           
        private decimal? _up_rate;
        /// <summary>
        /// up_rate and dn_rate start null and are stored independently of each other. Nothing
        /// relates one to the other, so any pair of values is kept as given.
        /// </summary>
        public  decimal? up_rate
        {
            set{_up_rate=value;}
            get{return _up_rate;}
        }        
		/// <summary>
		/// dn_rate
        /// </summary>           
        private decimal? _dn_rate;
        public  decimal? dn_rate
        {
            set{_dn_rate=value;}
            get{return _dn_rate;}
        }  
        
        /// <summary>
        /// 打印份数
        /// </summary>           
        private int? _print_num=1;
        /// <summary>
        /// print_num starts at 1 rather than null, so a sheet whose count was never set still reads
        /// 1. Because it is int?, a caller can still store null or 0, and either is kept.
        /// </summary>
        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }
        
      


		/// <summary>
		/// change_cost
        /// </summary>           
        private string _change_cost;
        /// <summary>
        /// change_cost is a string with no initializer and reads null, unlike the price setting
        /// strings above, which start as "0".
        /// </summary>
        public string change_cost
        {
            set{_change_cost=value;}
            get{return _change_cost;}
        }

        #region 增加属性

        /// <summary>
        /// 新增还是修改
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// IsNew reads false until a caller sets it. No member in the class reads or changes it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion

        #region ICloneable Members

        #region ICloneable Members

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // MemberwiseClone copies every field. They are strings, nullable numbers and a bool,
            // so changing the copy leaves the original unchanged, and BaseEntity's fields are
            // copied member by member as well.
            return this.MemberwiseClone();
        }

        #endregion

        #endregion
    }
}
