/*
 * Holds one gift entry as settable properties with no logic. Point and AddPrice are nullable
 * decimals, so null means no value was given rather than zero.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
    /// <summary>
    /// GiftModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
	public class GiftModel
	{
		#region Model
		public virtual long FlowID{ get; set; }
        public virtual string Giftno { get; set; }
		public virtual string Giftname{ get; set; }
		public virtual decimal? Point{ get; set; }
        public virtual string Dishflag { get; set; }

        public virtual string TypeName { get; set; }
        /// <summary>
        /// Unlike the other members, is_select is not virtual, so a subclass cannot override it.
        /// </summary>
        public bool is_select { get; set; }
		#endregion Model
        
	
		public virtual Nullable<decimal> AddPrice{get;set;}
    }
}
