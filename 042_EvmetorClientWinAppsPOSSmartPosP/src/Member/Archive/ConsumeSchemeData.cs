/*
 * Pairs a scheme name with its 16-bit discount rate as a serializable base-data record; both
 * properties only read and write their backing fields, with no range or null checks.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive
{
    [Serializable] 
    public class ConsumeSchemeData : Common.ComBase.BaseData
    {
        private string m_scheme;
        private Int16 m_discountRate;

        /// <summary>
        /// 消费方案
        /// </summary>
        public string Scheme
        {
            get { return m_scheme; }
            set { m_scheme = value; }
        }

        /// <summary>
        /// 方案折扣
        /// </summary>
        public Int16 DiscountRate
        {
            get { return m_discountRate; }
            set { m_discountRate = value; }
        }
    }

    
}
