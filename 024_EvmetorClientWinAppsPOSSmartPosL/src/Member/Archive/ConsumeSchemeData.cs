/*
 * Plain serializable record pairing an offer's name with the member's fixed discount under it.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive
{
    /// <summary>
    /// 会员消费优惠方案数据类
    /// </summary>
    [Serializable]
    public class ConsumeSchemeData : BaseData
    {
        private string m_scheme;
        /// <summary>
        /// Same short type as DiscountRate on ConsumeInfoData and MemberTypeData.
        /// </summary>
        private short m_discountRate;

        public ConsumeSchemeData()
        { }

        /// <summary>
        /// 方案
        /// </summary>
        public string Scheme
        {
            get { return m_scheme; }
            set { m_scheme = value; }
        }

        /// <summary>
        /// 会员固定折扣
        /// </summary>
        public short DiscountRate
        {
            get { return m_discountRate; }
            set { m_discountRate = value; }
        }
    }
}
