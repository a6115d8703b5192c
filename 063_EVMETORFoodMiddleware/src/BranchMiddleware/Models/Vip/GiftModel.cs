/*
 * Serializable record of a gift item that can be bought with points, with its code, name, point
 * cost, added price, dish flag, type name and selection state.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// 积分菜品和积分换现金
	/// </summary>
	[Serializable]	
    public class GiftModel
    {
		public virtual long FlowID{get;set;}
		public virtual string Giftno{get;set;}
		public virtual string Giftname{get;set;}
		/// <summary>
		/// Point and AddPrice are nullable, so an unset value stays null rather than zero.
		/// </summary>
		public virtual Nullable<decimal> Point{get;set;}
		public virtual Nullable<decimal> AddPrice{get;set;}
		public virtual string Dishflag{get;set;}
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 是否已经选中
        /// </summary>
        public bool is_select { get; set; }
	}
}
