/*
 * Defines a serializable data holder for a table type within a branch: its number, name and
 * picture, the service-charge mode, flag, rate, cap and discount flag, a timestamp, a minimum
 * spend and the diner limits.
 */
using System;
using Newtonsoft.Json;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
	[Serializable]
	public class TableType_BranchBackend : EVMETOR.Core.Data.BaseEntity
	{
		public virtual string BranchNo { get; set; }
		public virtual string Typeno { get; set; }
		public virtual string Typename { get; set; }
		public virtual string Picname { get; set; }
		public virtual string ServiceMode { get; set; }
		public virtual string ServiceFlag { get; set; }
		public virtual decimal? Rate { get; set; }
		public virtual decimal? MaxService { get; set; }
		public virtual string ServiceDiscountflag { get; set; }
		/// <summary>
		/// TimeStamp is the only non-nullable value here, so a new instance holds DateTime.MinValue
		/// until it is set.
		/// </summary>
		public virtual System.DateTime TimeStamp { get; set; }
		public virtual decimal? minimum_consumption { get; set; }//最低消费

		#region 20130909添加订台相应字段
		public virtual string GoodsTitle { get; set; }//商品标题
		public virtual int? MinPerson { get; set; }//最小用餐人数
		public virtual int? MaxPerson { get; set; }//最大用餐人数
		#endregion
	}
}
