/*
 * Plain serializable record for one member purchase: when it happened, which offer applied, the
 * discount, the amount and the points earned.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive
{
    /// <summary>
    /// 会员消费记录数据类
    /// </summary>
    [Serializable]
    public class ConsumeInfoData : BaseData
    {
        /// <summary>
        /// The purchase time is kept as text, not DateTime, so any parsing or sorting by date is
        /// the caller's job.
        /// </summary>
        private string m_consumeDate;
        private string m_scheme;
        /// <summary>
        /// A short, so the discount is a whole number; this class gives no scale for it.
        /// </summary>
        private short m_discountRate;
        private decimal m_consumeAmount;
        /// <summary>
        /// Points are whole numbers in an int; nothing here stops negative values.
        /// </summary>
        private int m_consumeScore;

        /// <summary>
        /// MemberData creates one of these as the default value of CurrentConsumeInfoData.
        /// </summary>
        public ConsumeInfoData()
        { }

        /// <summary>
        /// 消费时间
        /// </summary>
        public string ConsumeDate
        {
            get { return m_consumeDate; }
            set { m_consumeDate = value; }
        }

        /// <summary>
        /// 享受优惠方案
        /// </summary>
        public string Scheme
        {
            get { return m_scheme; }
            set { m_scheme = value; }
        }

        /// <summary>
        /// 享有折扣
        /// </summary>
        public short DiscountRate
        {
            get { return m_discountRate; }
            set { m_discountRate = value; }
        }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal ConsumeAmount
        {
            get { return m_consumeAmount; }
            set { m_consumeAmount = value; }
        }

        /// <summary>
        /// 消费积分
        /// </summary>
        public int ConsumeScore
        {
            get { return m_consumeScore; }
            set { m_consumeScore = value; }
        }

    }
}
