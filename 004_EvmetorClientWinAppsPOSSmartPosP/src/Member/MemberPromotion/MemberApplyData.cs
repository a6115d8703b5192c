/*
 * Holds the result of applying one member top-up or stored-value reward rule: the rule object of
 * type T, the money, points and coupons it grants, and the amounts involved. MemberCalculateFace
 * reads instances whose T is SavingGiftData or SmallSavingData and copies them into
 * MemberApplyData<string>. In that copy, ReguarData holds only the rule name and the Pro-prefixed
 * properties carry the rule details. Every property is a plain get/set over its field except
 * RewardCouponStr, which substitutes a placeholder when the field is empty. Because the class is
 * marked Serializable, serializing an instance also needs T to be serializable.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberPromotion;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.MemberPromotion
{
    /// <summary>
    /// 会员赠送规则数据
    /// </summary>
    [Serializable]
    public class MemberApplyData<T>
    {
        #region 参数实例

        /// <summary>
        /// Rule data of type T, left at its default until set. The conversions in
        /// MemberCalculateFace drop any entry whose rule is null or has an empty Name.
        /// </summary>
        private T m_reguarData;                     //规则
        private decimal m_rewardamount = 0;         //金额奖励
        private decimal m_rewardscore = 0;          //积分奖励
        private decimal m_addamount = 0;            //到账金额
        private string m_rewardcoupon;              //获赠优惠券
        /// <summary>
        /// Backs RewardCouponStr, whose getter reports a placeholder whenever this field is null or
        /// empty.
        /// </summary>
        private string m_rewardcouponstr;           //获赠优惠券（表现形式) 优惠券4(2张)，优惠券3(3张)
        /// <summary>
        /// No default, so this stays null until assigned. The conversions copy it across unchanged.
        /// </summary>
        private string m_rewardCouponShortStr;
        /// <summary>
        /// Every new instance starts as "SavingGift". The conversions copy Source as is, so an
        /// entry keeps this value unless its source entry carried a different one.
        /// </summary>
        private string m_source = "SavingGift";     //来源
        private decimal m_savingamount = 0;         //起充金额
        /// <summary>
        /// ConsumeAmount and RemainAmount start at zero like the other amounts. Neither conversion
        /// in MemberCalculateFace copies them, so converted entries always carry zero here.
        /// </summary>
        private decimal m_consumeAmount = 0;        //赠送消费需要的金额
        private decimal m_remainAmount = 0;         //赠送剩余金额
        #region 扩展属性

        /// <summary>
        /// Rule details copied out of the rule object, so that a MemberApplyData&lt;string&gt;,
        /// whose ReguarData is only a name, still exposes the rule id, threshold and gift values.
        /// For small-saving entries several of these are taken from the entry's own amounts rather
        /// than from the rule.
        /// </summary>
        private long m_proId;
        private string m_proName;
        private decimal m_proSavingAmount;
        private GiftType m_proGifttype;
        /// <summary>
        /// Stored as a short; the small-saving conversion always sets it to 0.
        /// </summary>
        private short m_proIsmultiple;
        private decimal m_proGiftmoney;
        private decimal m_proGiftscore;

        #endregion

        #endregion

        #region 构造方法

        public MemberApplyData()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 来源（以此来源区分）
        /// </summary>
        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }
        /// <summary>
        /// 规则数据（强类型）
        /// </summary>
        public T ReguarData
        {
            get { return m_reguarData; }
            set { m_reguarData = value; }
        }
        /// <summary>
        /// 赠送金额（钱）
        /// </summary>
        public decimal RewardAmount
        {
            get { return m_rewardamount; }
            set { m_rewardamount = value; }
        }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal RewardScore
        {
            get { return m_rewardscore; }
            set { m_rewardscore = value; }
        }
        /// <summary>
        /// 赠送券数量
        /// </summary>
        public string RewardCoupon
        {
            get { return m_rewardcoupon; }
            set { m_rewardcoupon = value; }
        }
        /// <summary>
        /// 赠送券描述
        /// </summary>
        public string RewardCouponStr
        {
            // Returns "无" when the field is null or empty, so this getter never yields null.
            // Copying this property into another instance therefore stores the placeholder itself
            // in the target's field.
            get { return string.IsNullOrEmpty(m_rewardcouponstr) ? "无" : m_rewardcouponstr; }
            set { m_rewardcouponstr = value; }
        }
        /// <summary>
        /// 小票上面用的简单描述
        /// </summary>
        public string RewardCouponShortStr
        {
            get { return m_rewardCouponShortStr; }
            set { m_rewardCouponShortStr = value; }
        }
        /// <summary>
        /// 到账金额
        /// </summary>
        public decimal AddAmount
        {
            get { return m_addamount; }
            set { m_addamount = value; }
        }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal SavingAmount
        {
            get { return m_savingamount; }
            set { m_savingamount = value; }
        }
        /// <summary>
        /// 赠送消费需要的金额
        /// </summary>
        public decimal ConsumeAmount
        {
            get { return m_consumeAmount; }
            set { m_consumeAmount = value; }
        }
        /// <summary>
        /// 赠送剩余金额
        /// </summary>
        public decimal RemainAmount
        {
            get { return m_remainAmount; }
            set { m_remainAmount = value; }
        }
        #region 扩展

        /// <summary>
        /// 规则ID
        /// </summary>
        public long ProId
        {
            get { return m_proId; }
            set { m_proId = value; }
        }
        /// <summary>
        /// 规则名称
        /// </summary>
        public string ProName
        {
            get { return m_proName; }
            set { m_proName = value; }
        }
        /// <summary>
        /// 需求金额
        /// </summary>
        public decimal ProSavingAmount
        {
            get { return m_proSavingAmount; }
            set { m_proSavingAmount = value; }
        }
        /// <summary>
        /// 赠送项目类型
        /// </summary>
        public GiftType ProGiftType
        {
            get { return m_proGifttype; }
            set { m_proGifttype = value; }
        }
        /// <summary>
        /// 是否可以叠加
        /// </summary>
        public short ProIsMultiple
        {
            get { return m_proIsmultiple; }
            set { m_proIsmultiple = value; }
        }
        /// <summary>
        /// 赠送金额规则值
        /// </summary>
        public decimal ProGiftMoney
        {
            get { return m_proGiftmoney; }
            set { m_proGiftmoney = value; }
        }
        /// <summary>
        /// 赠送积分规则值
        /// </summary>
        public decimal ProGiftScore
        {
            get { return m_proGiftscore; }
            set { m_proGiftscore = value; }
        }
        #endregion
        #endregion
    }
}
