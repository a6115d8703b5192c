using System;

namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员折扣计次菜品
    /// </summary>
    [Serializable]
    public class VipMemberDishCountModel
    {
        /// <summary>
        /// 会员卡类别
        /// </summary>
        public string MemberTypeNo
        {
            get; set; }

        /// <summary>
        /// 菜品代号
        /// </summary>
        public string DishNo
        {
            get; set; }

        /// <summary>
        /// 菜品规格
        /// </summary>
        public string Spec
        {
            get; set; }

        /// <summary>
        /// 是否计次菜品 
        /// N为计次菜品
        /// Y不是计次菜品
        /// </summary>
        public bool IsCounting
        {
            // The bool takes the place of a Y/N string, and the summary gives the meanings of N
            // and Y backwards compared with the Countflag model. Check how the mapping code
            // converts it.
            get; set; }

        /// <summary>
        /// 计次菜品扣减次数 
        /// </summary>
        public decimal CountNum
        {
            get; set; }

        /// <summary>
        /// 是否允许计菜品
        /// N为不允许换
        /// Y为允许换
        /// </summary>
        public bool IsExchanging
        {
            get; set; }

        /// <summary>
        /// 换菜数量
        /// </summary>
        public decimal ExchangeNum
        {
            get; set; }
    }
}
