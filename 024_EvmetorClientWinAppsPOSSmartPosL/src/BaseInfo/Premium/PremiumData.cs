/*
 * Plain serializable record for one option, with a value, the kind of that value and the object it
 * applies to. ValueType and ApplyObjectType start at fixed enum members rather than the enums'
 * zero values, and ItemId ties the option to an item in the cashier system.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Premium
{
    /// <summary>
    /// Option数据类
    /// </summary>
    [Serializable]
    public class PremiumData : BaseData
    {
        private int m_premiumId;
        /// <summary>
        /// Option编号
        /// </summary>
        public int PremiumId
        {
            get { return m_premiumId; }
            set { m_premiumId = value; }
        }

        private string m_premiumName;
        /// <summary>
        /// Option名称
        /// </summary>
        public string PremiumName
        {
            get { return m_premiumName; }
            set { m_premiumName = value; }
        }

        /// <summary>
        /// Starts as DeskFixed, so a new record has this value type before anything is assigned.
        /// </summary>
        private PremiumValueType m_valueType = PremiumValueType.DeskFixed;
        /// <summary>
        ///  数值类型：按桌台、按台位、按账单
        /// </summary>
        public PremiumValueType ValueType
        {
            get { return m_valueType; }
            set { m_valueType = value; }
        }

        /// <summary>
        /// Read together with ValueType; this class applies no rule or range to it.
        /// </summary>
        private decimal m_value;
        /// <summary>
        /// 数值
        /// </summary>
        public decimal Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Starts as Table, whatever the enum's zero member is.
        /// </summary>
        private ApplyObjectType m_applyObjectType = ApplyObjectType.Table;
        /// <summary>
        /// 适用对象类型
        /// </summary>
        public ApplyObjectType ApplyObjectType
        {
            get { return m_applyObjectType; }
            set { m_applyObjectType = value; }
        }

        /// <summary>
        /// Identifies one object of the kind chosen by ApplyObjectType; the pair only makes sense
        /// read together.
        /// </summary>
        private long m_applyObjectId;
        /// <summary>
        /// 适用对象Id
        /// </summary>
        public long ApplyObjectId
        {
            get { return m_applyObjectId; }
            set { m_applyObjectId = value; }
        }

        private long m_itemId;
        /// <summary>
        /// 对应收银系统品项Id
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
    }
}
