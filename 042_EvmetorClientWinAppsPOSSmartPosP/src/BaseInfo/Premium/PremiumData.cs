/*
 * Describes one charge: its name, a decimal value and how that value is applied, the kind and id
 * of the object it applies to, item and spec ids, and two int flags. ValueType starts as DeskFixed
 * and ApplyObjectType as Table, so a new instance already names a value kind and a target kind.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium
{
    /// <summary>
    ///  收费项信息业务模型类
    /// </summary>
    [Serializable]
    public class PremiumData : BaseData
    {
        /// <summary>
        ///  收费项ID
        /// </summary>
        private int m_premiumId;
        /// <summary>
        ///  收费项名称
        /// </summary>
        private string m_premiumName;

        /// <summary>
        ///  收费值
        /// </summary>
        private decimal m_value;

        /// <summary>
        ///  收费值类型
        /// </summary>
        private PremiumValueType m_valueType = PremiumValueType.DeskFixed;

        /// <summary>
        ///  使用的类型
        /// </summary>
        private ApplyObjectType m_applyObjectType = ApplyObjectType.Table;

        /// <summary>
        ///  使用的名称
        /// </summary>
        private long m_applyObjectId; 

        private long m_itemId;
        private long m_specId;

        /// <summary>
        /// Leaves ids, Value and the two flags at 0 and PremiumName null.
        /// </summary>
        public PremiumData()
        {
        }

        public int PremiumId
        {
            get { return m_premiumId; }
            set { m_premiumId = value; }
        }

        public string PremiumName
        {
            get { return m_premiumName; }
            set { m_premiumName = value; }
        }

        /// <summary>
        /// Defaults to PremiumValueType.DeskFixed; no check ties the chosen type to Value.
        /// </summary>
        public PremiumValueType ValueType
        {
            get { return m_valueType; }
            set { m_valueType = value; }
        }

        public decimal Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Has the same name as its enum type; inside this class C# resolves the name to the type
        /// or to the property by context.
        /// </summary>
        public ApplyObjectType ApplyObjectType
        {
            get { return m_applyObjectType; }
            set { m_applyObjectType = value; }
        }

        /// <summary>
        /// Starts at 0 and is stored as given; nothing here checks it against ApplyObjectType.
        /// </summary>
        public long ApplyObjectId
        {
            get { return m_applyObjectId; }
            set { m_applyObjectId = value; }
        }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public long SpecId
        {
            get { return m_specId; }
            set { m_specId = value; }
        }

        /// <summary>
        /// 是否全自动，是：1；否：0
        /// </summary>
        public int IsFullAuto { set; get; }
        /// <summary>
        /// 是否只点一次，是：1；否：0
        /// </summary>
        public int IsChronographyOne { set; get; }
    }
}
