using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_sys_oper_grant:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class t_sys_oper_grant:BaseEntity,ICloneable
	{
         private string   _oper_id;
         private string   _func_id;
         /// <summary>
         /// Each grant flag defaults to "0", meaning not granted. A new row therefore grants
         /// nothing until a flag is set to "1".
         /// </summary>
         private string _grant0 = "0";
         private string _grant1 = "0";
         private string _grant2 = "0";
         private string _grant3 = "0";
         private string _grant4 = "0";
         private string _grant5 = "0";
         private string _grant6 = "0";
         private string _grant7 = "0";
         private string _grant8 = "0";
         private string _grant9 = "0";
         /// <summary>
         /// other has no default, so it stays null unless assigned.
         /// </summary>
         private  string   _other;
        /// <summary>
        /// This marks whether the grid row is new. It is carried by Clone copies and by
        /// serialization.
        /// </summary>
        private bool _isNew;//用于保存表格是否是新增的


		/// <summary>
		/// oper_id
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// func_id
		/// </summary>
		public string func_id
		{
			set{ _func_id=value;}
			get{return _func_id;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant0
		{
			set{ _grant0=value;}
			get{return _grant0;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant1
		{
			set{ _grant1=value;}
			get{return _grant1;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant2
		{
			set{ _grant2=value;}
			get{return _grant2;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant3
		{
			set{ _grant3=value;}
			get{return _grant3;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant4
		{
			set{ _grant4=value;}
			get{return _grant4;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant5
		{
			set{ _grant5=value;}
			get{return _grant5;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant6
		{
			set{ _grant6=value;}
			get{return _grant6;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant7
		{
			set{ _grant7=value;}
			get{return _grant7;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant8
		{
			set{ _grant8=value;}
			get{return _grant8;}
		}
		/// <summary>
		/// 0:放弃 1:授权
		/// </summary>
		public string grant9
		{
			set{ _grant9=value;}
			get{return _grant9;}
		}
		/// <summary>
		/// 保留
		/// </summary>
		public string other
		{
			set{ _other=value;}
			get{return _other;}
		}

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew
        {
            set { _isNew = value; }
            get { return _isNew; }
        }
        /// <summary>
        /// 复制对象方法
        /// </summary>
        /// <returns>对象副本</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

	}
}
