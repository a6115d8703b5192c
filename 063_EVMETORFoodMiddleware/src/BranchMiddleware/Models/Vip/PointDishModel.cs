/*
 * Serializable dish line priced in points. It holds the gift code, the per-unit Point, the spec
 * and the order Amount, and derives a total point value and two-decimal display strings from them.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
	/// <summary>
	/// 积分菜品的积分标准
	/// </summary>
	[Serializable]	
    public class PointDishModel
    {
		
		public virtual long FlowID{get;set;}
		public virtual string Giftno{get;set;}
		public virtual string Giftname{get;set;}
		public virtual Nullable<decimal> Point{get;set;}
		public virtual string Dishflag{get;set;}
		public virtual string Spec{get;set;}

        /// <summary>
        /// 判断是否有会员价,true有会员价菜品，反之，无会员价
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 点菜单金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public string DisAmount
        {
            get
            {
                return this.Amount.ToString("0.00");
            }
        }

        /// <summary>
        /// 菜品Id
        /// </summary>
        public string IntID { get; set; }

        /// <summary>
        /// 总积分
        /// </summary>
        public decimal TotalPoint
        {
            get
            {
                // Operator precedence makes this Ceiling((Amount * Point) ?? 0): the product falls
                // back to 0 when Point is null, then rounds up. Amount 3.2 with Point 5 gives 16,
                // and Amount 2.1 with Point 3 gives 6.3, which rounds up to 7.
                return Math.Ceiling(this.Amount * this.Point ?? 0);
            }
        }
        /// <summary>
        /// 总积分
        /// </summary>
        public string DisTotalPoint
        {
            get
            {
                // TotalPoint is already a whole number, so this always ends in .00, as in 7.00.
                return this.TotalPoint.ToString("0.00");
            }
        }
        /// <summary>
        /// 不支持打折
        /// </summary>
        public string ChSpecialflag { get; set; }

        /// <summary>
        /// 台位编号
        /// </summary>
        public string TableNo { get; set; }
        /// <summary>
        /// 台位名称
        /// </summary>
        public string TableName { get; set; }
	}
}
