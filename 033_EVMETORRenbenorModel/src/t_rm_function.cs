/*
 * Carries one t_rm_function record as a serializable entity whose properties read and write
 * private fields unchanged, with a shallow Clone.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	[Serializable]
	public class t_rm_function: BaseEntity, System.ICloneable
	{
		
		private string _branch_no;
		private string _func_id;
		private string _func_name;
		private string _func_udname;
		private string _pos_key;
		private string _type;
		private string _memo;
		private string _other1;
		private bool _isNew;
		
		public string branch_no
		{
			set {
				this._branch_no = value;
			}
			get { return _branch_no; }
		}
		public string func_id
		{
			set {
				this._func_id = value;
			}
			get { return _func_id; }
		}
		public string func_name
		{
			set {
				this._func_name = value;
			}
			get { return _func_name; }
		}
		public string func_udname
		{
			set {
				this._func_udname = value;
			}
			get { return _func_udname; }
		}
		public string pos_key
		{
			set {
				this._pos_key = value;
			}
			get { return _pos_key; }
		}
		/// <summary>
		/// Declared between the properties; flag starts as "1", while every other string field
		/// starts null.
		/// </summary>
		private string _flag = "1";
		public string flag
		{
			set {
				this._flag = value;
			}
			get { return _flag; }
		}
		public string type
		{
			set {
				this._type = value;
			}
			get { return _type; }
		}
		public string memo
		{
			set {
				this._memo = value;
			}
			get { return _memo; }
		}
		public string other1
		{
			set {
				this._other1 = value;
			}
			get { return _other1; }
		}

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Returns a field-by-field copy typed as object, so callers cast it back to t_rm_function.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
