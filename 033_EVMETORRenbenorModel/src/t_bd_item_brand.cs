/*
 * Holds one brand record: number, name, status flag, parent brand, display flag, rebate and store
 * commission rates, transaction flag and an IsNew marker. The defaults make a fresh brand normal
 * and visible with trans_flag "0", a rebate of 0 and a commission rate of 1. Clone gives a shallow
 * MemberwiseClone.
 */
using System;

namespace EVMETOR.Renbenor.Model
{
	/// <summary>
	/// t_bd_item_brand:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class t_bd_item_brand:BaseEntity,ICloneable
	{
         private string   _item_brandno;
         private string   _item_brandname;
         private string _item_flag = "0";
         private string   _brand_parent;
         private  string   _display_flag = "1";
         /// <summary>
         /// return_rate is nullable but starts at 0, so it reads null only if it is set to null.
         /// </summary>
         private decimal? _return_rate = 0;
         /// <summary>
         /// Starts at 1, although its summary lists rates such as 0.02 to 0.05, so an unset row
         /// carries 1.
         /// </summary>
         private decimal _comp_rate = 1;
        private string _trans_flag = "0";
        private bool _isNew;//用于保存表格是否是新增的


		/// <summary>
		/// 品牌商编号
		/// </summary>
		public string item_brandno
		{
			set{ _item_brandno=value;}
			get{return _item_brandno;}
		}
		/// <summary>
		/// 品牌商名称
		/// </summary>
		public string item_brandname
		{
			set{ _item_brandname=value;}
			get{return _item_brandname;}
		}
		/// <summary>
		/// 0:正常 1:注销
		/// </summary>
		public string item_flag
		{
			set{ _item_flag=value;}
			get{return _item_flag;}
		}
		/// <summary>
		/// 品牌商的父编码
		/// </summary>
		public string brand_parent
		{
			// An unset parent brand reads null.
			set{ _brand_parent=value;}
			get{return _brand_parent;}
		}
		/// <summary>
		/// 显示标志,1:前台及后台检索时可见,0:后台可见,前台看不见
		/// </summary>
		public string display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		/// <summary>
		/// 返利比例
		/// </summary>
		public decimal? return_rate
		{
			set{ _return_rate=value;}
			get{return _return_rate;}
		}
        /// <summary>
        /// 门店返佣率 T_BD_ITEM_BRAND.COMP_RATE 8 0 1 --门店返佣率 0.02,0.03,0.05
        /// </summary>
        public decimal comp_rate
		{
			set{ _comp_rate=value;}
			get{return _comp_rate;}
		}
        /// <summary>
        /// 0-禁处理 1-交易处理
        /// </summary>
        public string trans_flag
        {
            set { _trans_flag = value; }
            get { return _trans_flag; }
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
            // The copy shares only immutable strings and copied values, so changes to it do not
            // reach the original.
            return this.MemberwiseClone();
        }

	}
}
