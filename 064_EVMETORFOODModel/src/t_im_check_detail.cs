/*
 * Holds one check-sheet detail row (flow_id, sheet_no, item_no, a check date, prices, two
 * quantities and a memo) as plain get/set properties with no logic. Clone returns a shallow copy.
 */
using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_im_check_detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class t_im_check_detail:BaseEntity,ICloneable
	{
		public t_im_check_detail()
		{}
		#region Model
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		private DateTime? _check_date;
		/// <summary>
		/// Only in_price is nullable, with an explicit 0 default. sale_price, real_qty and
		/// recheck_qty are non-nullable and start at decimal's default of 0, so they can never be
		/// null.
		/// </summary>
		private decimal? _in_price = 0;
		private decimal _sale_price;
		private decimal _real_qty;
		private decimal _recheck_qty;
		private string _memo;

        private bool _isNew = false;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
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
		public DateTime? check_date
		{
			set{ _check_date=value;}
			get{return _check_date;}
		}
		public decimal? in_price
		{
			set{ _in_price=value;}
			get{return _in_price;}
		}
		public decimal sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		public decimal real_qty
		{
			set{ _real_qty=value;}
			get{return _real_qty;}
		}
		public decimal recheck_qty
		{
			set{ _recheck_qty=value;}
			get{return _recheck_qty;}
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
            // Every field declared here is a value type or an immutable string, so changing the
            // shallow copy leaves the original as it was.
            return this.MemberwiseClone();
        }
	}
}
