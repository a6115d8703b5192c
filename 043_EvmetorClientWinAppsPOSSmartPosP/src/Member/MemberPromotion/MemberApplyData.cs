/*
 * Carries the outcome of a stored-value top-up promotion: a core record of type T together with
 * the cash, score and coupon rewards, the balances after saving, the matched promotion's settings,
 * the deposit, the price and the member category. Apart from RewardCouponStr, which gives back the
 * text "无" in place of a null or empty coupon description, every property simply gets and sets its
 * field with no checks, so whoever fills the object must supply values that agree with each other.
 * Numeric and enum fields start at their default values and strings start at null, except Source,
 * which starts as "SavingGift". The class is marked Serializable, so the T record is serialized
 * along with everything else.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion
{
    /// <summary>
    /// 储值赠送促销信息
    /// 免返金销活动、充值赠送促销、储值赠送送券送积分活动
    /// </summary>
    [Serializable]
    public class MemberApplyData<T>
    {
        //核心储值信息
        private T m_reguarData;
        //核心储值赠送的现金
        private decimal m_rewardamount = 0;
        //核心储值赠送的积分
        private decimal m_rewardscore = 0;
        //附加赠送的现金
        private decimal m_addamount = 0;
        //附加赠送的优惠券
        private string m_rewardcoupon;
        /// <summary>
        /// Coupon display text, read through RewardCouponStr, which never returns null or empty.
        /// </summary>
        private string m_rewardcouponstr;

        /// <summary>
        /// A second coupon text that is returned exactly as stored; unlike RewardCouponStr it gets
        /// no placeholder, so it can come back null.
        /// </summary>
        private string m_rewardCouponShortStr;
        //储值后的储值余额
        private decimal m_savingamount = 0;

        //俗值后的消费额度
        private decimal m_consumeAmount = 0;
        //储值后的剩余额度
        private decimal m_remainAmount = 0;
        //储值促销ID
        private long m_proId = 0;
        //储值促销名称
        private string m_proName = null;
        //储值促销的储值额度
        private decimal m_proSavingAmount = 0;
        //储值促销的赠送类型
        private GiftType m_proGifttype;
        //充值促销的是否多次储值
        private short m_proIsmultiple = 0;

        //储值促销的赠现金
        private decimal m_proGiftmoney = 0;

        //储值促销的赠积分
        private decimal m_proGiftscore = 0;

        /// <summary>
        /// 会员押金
        /// </summary>
        private decimal m_depositAmt = 0;

        public MemberApplyData()
        {
        }

        /// <summary>
        /// 来源
        /// </summary>
        private string m_source = "SavingGift";
        /// <summary>
        /// Reads "SavingGift" until something is assigned; an assigned null is kept as null.
        /// </summary>
        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }

        /// <summary>
        /// The core saving record that the rewards belong to; the caller picks its type through T,
        /// and it stays at T's default, null for reference types, until set.
        /// </summary>
        public T ReguarData
        {
            get
            {
                return m_reguarData;
            }

            set
            {
                m_reguarData = value;
            }
        }

        /// <summary>
        /// Cash granted by the core saving rule, kept apart from AddAmount, which holds the extra
        /// cash granted on top.
        /// </summary>
        public decimal RewardAmount
        {
            get
            {
                return m_rewardamount;
            }

            set
            {
                m_rewardamount = value;
            }
        }

        public decimal RewardScore
        {
            get
            {
                return m_rewardscore;
            }

            set
            {
                m_rewardscore = value;
            }
        }

        public string RewardCoupon
        {
            get
            {
                return m_rewardcoupon;
            }

            set
            {
                m_rewardcoupon = value;
            }
        }

        public string RewardCouponStr
        {
            get
            {
                // Null and empty both map to the placeholder. For example, setting "" and reading
                // back gives "无", while setting "Coupon A" gives "Coupon A".
                if (string.IsNullOrEmpty(m_rewardcouponstr))
                {
                    return "无";
                }
                return m_rewardcouponstr;
            }
            set
            {
                m_rewardcouponstr = value;
            }
        }

        public string RewardCouponShortStr
        {
            get
            {
                return m_rewardCouponShortStr;
            }
            set
            {
                m_rewardCouponShortStr = value;
            }
        }

        public decimal AddAmount
        {
            get
            {
                return m_addamount;
            }

            set
            {
                m_addamount = value;
            }
        }

        /// <summary>
        /// SavingAmount, ConsumeAmount and RemainAmount are stored independently and nothing here
        /// keeps them in step, so they must be worked out together before they are assigned.
        /// </summary>
        public decimal SavingAmount
        {
            get
            {
                return m_savingamount;
            }

            set
            {
                m_savingamount = value;
            }
        }

        public decimal ConsumeAmount
        {
            get
            {
                return m_consumeAmount;
            }

            set
            {
                m_consumeAmount = value;
            }
        }

        public decimal RemainAmount
        {
            get
            {
                return m_remainAmount;
            }

            set
            {
                m_remainAmount = value;
            }
        }

        /// <summary>
        /// ProId is 0 until set; the Pro* properties describe one promotion and are filled by the
        /// caller.
        /// </summary>
        public long ProId
        {
            get
            {
                return m_proId;
            }

            set
            {
                m_proId = value;
            }
        }

        public string ProName
        {
            get
            {
                return m_proName;
            }

            set
            {
                m_proName = value;
            }
        }

        public decimal ProSavingAmount
        {
            get
            {
                return m_proSavingAmount;
            }

            set
            {
                m_proSavingAmount = value;
            }
        }

        /// <summary>
        /// The field has no initializer, so it reads as the enum's zero value until assigned.
        /// </summary>
        public GiftType ProGiftType
        {
            get
            {
                return m_proGifttype;
            }

            set
            {
                m_proGifttype = value;
            }
        }

        /// <summary>
        /// Kept as a short flag rather than a bool; no range is enforced here.
        /// </summary>
        public short ProIsMultiple
        {
            get
            {
                return m_proIsmultiple;
            }

            set
            {
                m_proIsmultiple = value;
            }
        }

        public decimal ProGiftMoney
        {
            get
            {
                return m_proGiftmoney;
            }

            set
            {
                m_proGiftmoney = value;
            }
        }

        public decimal ProGiftScore
        {
            get
            {
                return m_proGiftscore;
            }

            set
            {
                m_proGiftscore = value;
            }
        }

        /// <summary>
        /// 会员押金
        /// </summary>
        public decimal DepositAmt
        {
            get
            {
                return m_depositAmt;
            }

            set
            {
                m_depositAmt = value;
            }
        }

        /// <summary>
        /// 充值类型（0储值，1押金）
        /// </summary>
        public int SavingType { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 会员类别名称
        /// </summary>
        public string MemberCategoryName { get; set; }

    }
}
