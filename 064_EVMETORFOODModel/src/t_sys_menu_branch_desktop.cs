/*
 * Links a branch_no to a menu_id, with an optional sort_no and memo, as plain properties, plus an
 * IsNew flag that defaults to false and a shallow Clone.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_sys_menu_branch_desktop:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_sys_menu_branch_desktop:BaseEntity,ICloneable
	{
		public t_sys_menu_branch_desktop()
		{}
		#region Model
		private string _branch_no;
		private string _menu_id;
		/// <summary>
		/// Nullable, so rows without an ordering value read null, and any sort on this field must
		/// decide where those nulls go.
		/// </summary>
		private int? _sort_no;
		private string _memo;

        private bool _isNew = false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string menu_id
		{
			set{ _menu_id=value;}
			get{return _menu_id;}
		}
		public int? sort_no
		{
			set{ _sort_no=value;}
			get{return _sort_no;}
		}
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		#endregion Model

        /// <summary>
        /// 克隆方法
        /// </summary>
        public object Clone()
        {
            // The fields declared here are strings, a nullable int and a bool, so the copy holds
            // nothing mutable in common with the original.
            return this.MemberwiseClone();
        }

    }
}
