/*
 * Serializable row tying a member type to a dish and spec, with count and change settings plus
 * display fields for an order line. TotalAmount is derived on every read from Amount and Change.
 */
using System;
using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    [Serializable]
    public class MemberTypeCountDishModel
    {
        public virtual string Typeno { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Countflag { get; set; }
        /// <summary>
        /// Count and Change are nullable, and nothing here fills in a default when they are unset.
        /// </summary>
        public virtual decimal? Count { get; set; }
        public virtual string Changeflag { get; set; }
        public virtual decimal? Change { get; set; }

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
        public decimal TotalAmount
        {
            get
            {
                // Both operands pass through TryDec before multiplying, which lets the nullable
                // Change take part in a plain decimal product. The result is never stored, so it
                // follows any later change to either property.
                return this.Amount.TryDec() * this.Change.TryDec();
            }
        }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 菜品Id
        /// </summary>
        public string IntID { get; set; }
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
