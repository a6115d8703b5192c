/*
 * Holds two serializable data records: one for a permission entry with a code, name, note,
 * pos_key, enable flag and memo, and one for a member type with its number and name. Every
 * property is a plain get/set over a private field with no checks, so null or empty values pass
 * through unchanged. Only the member-type record has Clone, which returns a shallow memberwise
 * copy.
 */
using System;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// t_rm_function:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_rm_function
	{
		private string _func_id;
		private string _func_name;
		private string _func_udname;
		private string _pos_key;
		private string _flag;
		private string _memo;
		
		/// <summary>
		/// 权限编码
		/// </summary>
		public string func_id
		{
			set{_func_id=value;}
			get{return _func_id;}
		}
		/// <summary>
		/// 权限名称
		/// </summary>
		public string func_name
		{
			set{_func_name=value;}
			get{return _func_name;}
		}
		/// <summary>
		/// 权限备注
		/// </summary>
		public string func_udname
		{
			set{_func_udname=value;}
			get{return _func_udname;}
		}

        /// <summary>
        /// pos_key, like the other members, is stored and returned exactly as given; nothing here
        /// trims, checks or formats it.
        /// </summary>
        public string pos_key
        {
            set { _pos_key = value; }
            get { return _pos_key; }
        }
		/// <summary>
		/// 启用标志
		/// </summary>
		public string flag
		{
			set{_flag=value;}
			get{return _flag;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string memo
		{
			set{_memo=value;}
			get{return _memo;}
		}
		
	}

    /// <summary>
    /// t_rm_vip_type:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class t_rm_vip_type : ICloneable
    {
        private string _type_id;
        private string _type_name;
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string Type_id
        {
            set { _type_id = value; }
            get { return _type_id; }
        }
        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string Type_name
        {
            set { _type_name = value; }
            get { return _type_name; }
        }

        /// <summary>
        /// MemberwiseClone copies both string references, and strings are immutable, so setting a
        /// property on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
