/*
 * Carries one point exchange dish entry: code, name, per-unit Point price, category and spec, plus
 * UI selection state. TotalPoint multiplies the clicked Amount by Point and rounds up, and the Dis
 * properties format Amount and TotalPoint as two-decimal display strings.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 点数换菜(T_POINT_DISH)
    /// </summary>
    [Serializable]
    public class PointDishModel
    {
        public virtual long FlowID
        {
            get; set; }

        /// <summary>
        /// 点数换菜代号
        /// </summary>
        public virtual string Giftno
        {
            get; set; }

        /// <summary>
        /// 点数换菜名称
        /// </summary>
        public virtual string Giftname
        {
            get; set; }

        /// <summary>
        /// 应付点数
        /// </summary>
        public virtual Nullable<decimal> Point
        {
            get; set; }

        /// <summary>
        /// 点数换菜菜品分类
        /// </summary>
        public virtual string Dishflag
        {
            get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec
        {
            get; set; }

        /// <summary>
        /// 创建的菜品是否已经被选中，用于界面显示点击菜品后响应效果
        /// </summary>
        public bool IsSelected
        {
            get; set; }

        /// <summary>
        /// 创建的菜品被点击的数量，用于界面显示点击数量
        /// </summary>
        public decimal Amount
        {
            get; set; }

        public string DisAmount
        {
            get
            {
                // Always two decimals, e.g. Amount 2 shows 2.00 and 1.5 shows 1.50.
                return Amount.ToString("0.00");
            }
        }

        public string IntID
        {
            get; set; }

        /// <summary>
        /// 需要消耗的总积分
        /// </summary>
        public decimal TotalPoint
        {
            get
            {
                // Amount * Point lifts to decimal?, so Point must be set: when it is null the
                // product is null and .Value throws InvalidOperationException. Ceiling rounds any
                // fraction up, e.g. Amount 3 and Point 1.5 give 4.5, returned as 5.
                return Math.Ceiling((Amount * Point).Value);
            }
        }

        public string DisTotalPoint
        {
            get
            {
                // TotalPoint is already whole, so this text always ends in .00, e.g. 5 becomes
                // 5.00.
                return TotalPoint.ToString("0.00");
            }
        }

        /// <summary>
        /// 菜品特性(不带特性标识)
        /// </summary>
        public string ChSpecialflag
        {
            get; set; }

        /// <summary>
        /// 房间
        /// </summary>
        public string TableNo
        {
            get; set; }

        /// <summary>
        /// 房间
        /// </summary>
        public string TableName { get; set; }
    }
}
