/*
 * Carries one consumption record as a serializable base-data object: a date kept as text, a scheme
 * name with its discount rate, an amount and a score. Each property only reads or writes its own
 * backing field, with no checks.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive
{
    [Serializable] 
    public class ConsumeInfoData : Common.ComBase.BaseData
    {
        /// <summary>
        /// The date is a plain string, so no parsing or format check happens here.
        /// </summary>
        private string m_consumeDate;
        private string m_scheme;
        private Int16 m_discountRate;
        private decimal m_consumeAmount;
        /// <summary>
        /// The score is a whole 32-bit number while the amount is decimal; nothing here derives one
        /// from the other.
        /// </summary>
        private Int32 m_consumeScore;

        /// <summary>
        /// 消费日期
        /// </summary>
        public string ConsumeDate
        {
            get { return m_consumeDate; }
            set { m_consumeDate = value; }
        }

        /// <summary>
        /// 消费优惠方案名称
        /// </summary>
        public string Scheme
        {
            get { return m_scheme; }
            set { m_scheme = value; }
        }

        /// <summary>
        /// 消费优惠方案折扣
        /// </summary>
        public Int16 DiscountRate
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
        public Int32 ConsumeScore
        {
            get { return m_consumeScore; }
            set { m_consumeScore = value; }
        }
    }

    
}
