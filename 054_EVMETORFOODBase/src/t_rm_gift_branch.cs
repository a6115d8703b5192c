/*
 * Serializable record that links a gift ticket and its flow number to the branch that issued it
 * and the branch that redeemed it, with a decimal id.
 */
using System;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 实体类t_rm_gift_branch 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class t_rm_gift_branch
	{
        public t_rm_gift_branch()
		{}
		#region Model
		/// <summary>
		/// Fields are lower-case, while every property except flow_id starts with a capital letter.
		/// flow_id is a decimal, not an integer type.
		/// </summary>
		private decimal _flow_id;
		private string _gift_no;
		private string _gift_flow;
		private string _gift_branch;
		private string _use_branch;
		/// <summary>
		/// 
		/// </summary>
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		/// <summary>
		/// 礼品票号
		/// </summary>
		public string Gift_no
		{
			set{ _gift_no=value;}
			get{return _gift_no;}
		}
		/// <summary>
		/// 流水号(验证凭证)
		/// </summary>
		public string Gift_flow
		{
			set{ _gift_flow=value;}
			get{return _gift_flow;}
		}
		/// <summary>
		/// 开票分店
		/// </summary>
		public string Gift_branch
		{
			set{ _gift_branch=value;}
			get{return _gift_branch;}
		}
		/// <summary>
		/// 兑换分店
		/// </summary>
		public string Use_branch
		{
			set{ _use_branch=value;}
			get{return _use_branch;}
		}
		#endregion Model

	}
}
