/*
 * Describes one point log entry for a member, with Point, the related Payno and GoodsNo, and the
 * remaining amount and points. AddPrice, PayMode and TradeNo follow after the model region.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
	/// <summary>
	/// VipPointLogModel:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class VipPointLogModel
	{
		#region Model
		public virtual long FlowID{ get; set; }
		public virtual string Memberno{ get; set; }
		public virtual string Type{ get; set; }
		public virtual string Payno{ get; set; }
		public virtual decimal? Point{ get; set; }
		public virtual string Memo{ get; set; }
		public virtual string OperID{ get; set; }
		public virtual DateTime? Operdate{ get; set; }
		public virtual string Branchno{ get; set; }
		public virtual string Upflag{ get; set; }
		public virtual string Cardno{ get; set; }
		public virtual string GoodsNo{ get; set; }

		/// <summary>
		/// RemainAmt and RemainPoint are nullable, so null means no value was given rather than a
		/// zero balance.
		/// </summary>
		public virtual decimal? RemainAmt { get; set; }
		public virtual decimal? RemainPoint { get; set; }
		/// <summary>
		/// is_select is not virtual, unlike the fields around it.
		/// </summary>
		public bool is_select { get; set; }
		#endregion Model
		
	

        /// <summary>
        /// 加价兑换，多余的付款金额
        /// </summary>

		public virtual Nullable<decimal> AddPrice{ get; set; }


        /// <summary>
        /// 支付方式
        /// </summary>

		public virtual string PayMode{ get; set; }


        /// <summary>
        /// 交易单号
        /// </summary>

		public virtual string TradeNo{ get; set; }
    }
}
