using System;
using EVMETOR.Core;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 折扣型会员类别计次菜品(T_MEMBER_TYPE_COUNT_DISH)
    /// </summary>
    [Serializable]
    public class MemberTypeCountDishModel
    {
        /// <summary>
        /// 会员类别
        /// </summary>
        public virtual string Typeno
        {
            get; set; }

        /// <summary>
        /// 菜品代号
        /// </summary>
        public virtual string Dishno
        {
            get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec
        {
            get; set; }

        /// <summary>
        /// 是否计次
        /// N否
        /// Y是
        /// </summary>
        public virtual string Countflag
        {
            get; set; }

        /// <summary>
        /// 计次菜品扣减次数
        /// </summary>
        public virtual Nullable<decimal> Count
        {
            get; set; }

        /// <summary>
        /// 是否允许换菜
        /// N否
        /// Y是
        /// </summary>
        public virtual string Changeflag
        {
            get; set; }

        /// <summary>
        /// 换菜数量
        /// </summary>
        public virtual Nullable<decimal> Change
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

        /// <summary>
        /// 菜品合计张数
        /// </summary>
        public decimal TotalAmount
        {
            get
            {
                // TryDec turns the nullable Change into a decimal. The total is the number of
                // clicks times the change quantity, for example 3 × 2 = 6.
                return Amount.TryDec() * Change.TryDec();
            }
        }

        /// <summary>
        /// 菜项名称，用于界面显示
        /// </summary>
        public string DishName
        {
            get; set; }

        public string IntID
        {
            get; set; }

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
