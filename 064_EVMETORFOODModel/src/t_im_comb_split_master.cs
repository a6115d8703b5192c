using System;
using BaseEntity = EVMETOR.Renbenor.Model.BaseEntity;

namespace EVMETOR.FOOD.Model
{
	/// <summary>
	/// t_im_comb_split_master:组合拆分单主表（明细为 t_im_comb_split_detail）
	/// </summary>
	public class t_im_comb_split_master : BaseEntity
	{
		public string sheet_no { get; set; }
		public string branch_no { get; set; }
		public string branch_name { get; set; }
		public string memo { get; set; }
		public string confirm_man { get; set; }
		public DateTime? work_date { get; set; }
		public string db_no { get; set; }
		public string trans_no { get; set; }
		public string approve_flag { get; set; }
		public string item_no { get; set; }
		public decimal qty { get; set; }
		public decimal price { get; set; }
		public string item_name { get; set; }
		public DateTime? valid_date { get; set; }
		public decimal sheet_amt { get; set; }
	}
}
