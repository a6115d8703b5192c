/*
 * Detail row holding sheet_no, item_no, a quantity, a price, a valid date and a memo as plain
 * properties. Unlike the sibling entities it has no Serializable attribute, no IsNew flag and no
 * Clone method, so a copy has to be made by setting each property.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_im_comb_split_detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class t_im_comb_split_detail:BaseEntity
	{
		public t_im_comb_split_detail()
		{}
		#region Model
		private string _sheet_no;
		private string _item_no;
		private decimal _qty;
		private decimal _price;
		/// <summary>
		/// The only nullable field. qty and price are non-nullable and start at 0.
		/// </summary>
		private DateTime? _valid_date;
		private string _memo;
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public decimal qty
		{
			set{ _qty=value;}
			get{return _qty;}
		}
		public decimal price
		{
			set{ _price=value;}
			get{return _price;}
		}
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		#endregion Model
	}
}
