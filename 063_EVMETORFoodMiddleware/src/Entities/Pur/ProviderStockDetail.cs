using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Pur
{
	/// <summary>
	/// 供应商入库明细
	/// </summary>
    [Serializable]
    public class ProviderStockDetail : BaseEntity
    {

		/// <summary>
		/// 入库单号
		/// </summary>
		public virtual string StockNo { get; set; }
		/// <summary>
		/// 物料编号
		/// </summary>
		public virtual string MaterialNo { get; set; }
		/// <summary>
		/// 数量
		/// </summary>
		public virtual decimal? Stock { get; set; }
		/// <summary>
		/// 赠送数量
		/// </summary>
		public virtual decimal? NumStock { get; set; }
		/// <summary>
		/// 铺位编号
		/// </summary>
		public virtual string Unitno { get; set; }
		/// <summary>
		/// 价格
		/// </summary>
		public virtual decimal? Price { get; set; }
		/// <summary>
		/// 金额
		/// </summary>
		public virtual decimal? Amount { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Memo { get; set; }
		/// <summary>
		/// 分部
		/// </summary>
		public virtual string BranchNo { get; set; }
	}
}
