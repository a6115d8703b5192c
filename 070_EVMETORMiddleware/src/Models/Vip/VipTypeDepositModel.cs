/*
 * Holds one deposit rate row for a type number. num_begin, num_deposit and num_rate are
 * non-nullable decimals, so unset values read as 0.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
	/// <summary>
	/// VipTypeDepositModel:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class VipTypeDepositModel
    {
        #region Model
        public virtual int int_id { get; set; }
		public virtual string ch_typeno{ get; set; }
		public virtual decimal num_begin{ get; set; }
		public virtual decimal num_deposit{ get; set; }
		public virtual decimal num_rate{ get; set; }
		#endregion Model
        
	}
}
