/*
 * Filter for item print settings by item Id, dining area and, optionally, print type.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint
{
    /// <summary>
    /// 项目分区设置
    /// </summary>
    [Serializable]
    public class ItemRegionalQuery : BaseQuery
    {
        /// <summary>
        /// ItemId and AreaId are plain ints defaulting to 0, so these properties alone cannot tell
        /// an unset filter from an explicit 0.
        /// </summary>
        private int m_itemId;
        private int m_areaId;
        /// <summary>
        /// Nullable, so the print type can be left out of the filter.
        /// </summary>
        private PrintType? m_printType;
        public ItemRegionalQuery()
        {
        }
        public PrintType? PrintType
        {
            get { return m_printType; }
            set { m_printType = value; }
        }

        /// <summary>
        /// 项目Id
        /// </summary>
        public int ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// 餐饮区域
        /// </summary>
        public int AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }
    }
}
