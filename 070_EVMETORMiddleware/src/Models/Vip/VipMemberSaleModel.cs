/*
 * Pairs a No string with a Sale string and carries no behaviour.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
	/// <summary>
	/// VipMemberSaleModel:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class VipMemberSaleModel
	{
		#region Model
        public virtual string No { get; set; }
        public virtual string Sale { get; set; }

		#endregion Model
		
	}
}
