/*
 * Holds one paper size record: a paper name, a form id, the operator and time of the last change,
 * and the width, height and four margins, with an IsNew flag and a shallow Clone. Each property
 * passes straight through to a private field with no checks.
 */
using System;
using System.Data.SqlClient;
namespace EVMETOR.Renbenor.Model
{	
	/// <summary>
	///t_sys_sheet_paper_size
	/// </summary>
	[Serializable]
    public class t_sys_sheet_paper_size:BaseEntity,ICloneable
	{	     
		
        /// <summary>
        /// paper_name
        /// </summary>
		private string _frm_id;
        /// <summary>
        /// paper_name reads and writes _paper_name, which is declared further down. Whatever its
        /// summary says, the field directly above belongs to frm_id, and each property here
        /// likewise uses its like-named field.
        /// </summary>
        public string paper_name
        {
            set{_paper_name=value;}
            get{return _paper_name;}
        }        
		/// <summary>
		/// frm_id
        /// </summary>           
        private string _oper_id;
        public string frm_id
        {
            set{_frm_id=value;}
            get{return _frm_id;}
        }        
		/// <summary>
		/// oper_id
        /// </summary>           
        private DateTime? _oper_date;
        public string oper_id
        {
            set{_oper_id=value;}
            get{return _oper_id;}
        }        
		/// <summary>
		/// oper_date
        /// </summary>           
        private string _paper_name;
        /// <summary>
        /// oper_date is nullable and reads null until set, rather than DateTime.MinValue.
        /// </summary>
        public DateTime? oper_date
        {
            set{_oper_date=value;}
            get{return _oper_date;}
        }        
		/// <summary>
		/// paper_width
        /// </summary>           
        private decimal? _paper_width;
        /// <summary>
        /// Width, height and the four margins are nullable decimals with no initializer, so they
        /// read null until set. No check ties the margins to the width or height.
        /// </summary>
        public  decimal? paper_width
        {
            set{_paper_width=value;}
            get{return _paper_width;}
        }        
		/// <summary>
		/// paper_height
        /// </summary>           
        private decimal? _paper_height;
        public  decimal? paper_height
        {
            set{_paper_height=value;}
            get{return _paper_height;}
        }        
		/// <summary>
		/// paper_top
        /// </summary>           
        private decimal? _paper_top;
        public  decimal? paper_top
        {
            set{_paper_top=value;}
            get{return _paper_top;}
        }        
		/// <summary>
		/// paper_left
        /// </summary>           
        private decimal? _paper_left;
        public  decimal? paper_left
        {
            set{_paper_left=value;}
            get{return _paper_left;}
        }        
		/// <summary>
		/// paper_bottom
        /// </summary>           
        private decimal? _paper_bottom;
        public  decimal? paper_bottom
        {
            set{_paper_bottom=value;}
            get{return _paper_bottom;}
        }        
		/// <summary>
		/// paper_right
        /// </summary>           
        private decimal? _paper_right;
        public  decimal? paper_right
        {
            set{_paper_right=value;}
            get{return _paper_right;}
        }        
		/// <summary>
		/// memo
        /// </summary>           
        private string _memo;
        public string memo
        {
            set{_memo=value;}
            get{return _memo;}
        }   
        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies every field. All of them are strings, nullable values or a bool,
        /// so the copy's setters do not affect the source record.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region 增加属性

        /// <summary>
        /// 新增还是修改
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// IsNew reads false on a new object, and no member in the class reads or changes it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        #endregion
    }
}
