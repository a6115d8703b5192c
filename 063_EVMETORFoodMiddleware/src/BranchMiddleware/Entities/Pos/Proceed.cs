/*
 * Holds one dispatched order as a plain entity: its identifiers, the branches and times of its
 * pickup and working stages, its cancellation, money amounts, customer contact, operator and
 * payment details. Every date and amount is nullable, and Uuid is the only non-nullable value
 * type, so an unset Uuid reads as Guid.Empty while other unset fields read as null. Payment
 * details come in pairs, one for the first payment and a _TakeDish twin for payment at pickup.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using System;

    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    /// <summary>
    /// 品牌派单表
    /// </summary>
    public class Proceed : BaseEntity
    {
        public virtual string Branchno { get; set; }
        public virtual string Proceedno { get; set; }
        ///<summary>
        ///uuid唯一键
        ///</summary>
        public virtual Guid Uuid { get; set; }
        ///<summary>
        ///外卖取餐门店编码
        ///</summary>
        public virtual string BranchNoGet { get; set; }
        ///<summary>
        ///外卖出餐确认时间
        ///</summary>
        public virtual DateTime? DateGet { get; set; }
        public virtual string BranchNoWorking { get; set; }
        ///<summary>
        ///送餐员确认取餐时间
        ///</summary>
        public virtual DateTime? DateRealyGet { get; set; }
        public virtual DateTime? DateWorking { get; set; }
        public virtual string WorkingId { get; set; }
        /// <summary>
        /// DateCancel and CancelId are independent properties, and nothing in this class keeps one
        /// set when the other is set.
        /// </summary>
        public virtual DateTime? DateCancel { get; set; }
        public virtual string CancelId { get; set; }
        /// <summary>
        /// The amounts are decimal?, and C# lifted arithmetic yields null if any operand is null.
        /// For example, Cost 50 minus a null Discount gives null, not 50, so sums over these fields
        /// need ?? 0.
        /// </summary>
        public virtual decimal? Cost { get; set; }
        public virtual decimal? Discount { get; set; }
        public virtual decimal? Present { get; set; }
        public virtual decimal? Allowance { get; set; }
        public virtual decimal? Blotout { get; set; }
        public virtual string CustNo { get; set; }
        public virtual string CustName { get; set; }
        public virtual string Address { get; set; }
        public virtual string Tel { get; set; }
        public virtual decimal? OrderAmt { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string PayNo { get; set; }
        ///<summary>
        ///O 下单，F 出餐，S支付，TF 转收营销账户，G 取餐，SS 减少销售数量
        ///</summary>
        public virtual string Status { get; set; }
        public virtual string Memo { get; set; }
        public virtual string PaymodeNo { get; set; }
        /// <summary>
        /// Take-dish counterpart of PaymodeNo, following the same first-payment and pickup split as
        /// the PayModeName, PayModeType and ReceivedFlag pairs below.
        /// </summary>
        public virtual string PaymodeNo_TakeDish { get; set; }
        public virtual string PaymodeMemo { get; set; }
        public virtual string EVMETOR_wx_sub_openid { get; set; }
        /// <summary>
        /// mr表第一次支付模式description
        /// </summary>
        public virtual string PayModeName { get; set; }
        /// <summary>
        /// mr表取餐时支付模式description
        /// </summary>
        public virtual string PayModeName_TakeDish { get; set; }
        /// <summary>
        /// mr表第一次支付模式bustype
        /// </summary>
        public virtual string PayModeType { get; set; }
        /// <summary>
        /// mr表取餐时支付模式bustype
        /// </summary>
        public virtual string PayModeType_TakeDish { get; set; }
        /// <summary>
        /// mr表第一次支付，是否到账标记
        /// </summary>
        public virtual string ReceivedFlag { get; set; }
        /// <summary>
        /// mr表取餐时支付，是否到账标记
        /// </summary>
        public virtual string ReceivedFlag_TakeDish { get; set; }
        /// <summary>
        /// m：手机点菜，s：传统点菜
        /// </summary>
        public virtual string DataType { get; set; }
        /// <summary>
        /// 跨账套支付写入的自提门店
        /// </summary>
        public virtual string PayShopid { get; set; }

    }
}
