/*
 * Serializable BaseData row linking an item to a category and a SubdId; all three are long
 * properties that default to 0 and carry no logic.
 */
using System;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    [System.Serializable]
    public class ItemRecommendData : BaseData
    {
        public ItemRecommendData()
        {
        }
        private long m_categoryId;

        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        /// <summary>
        /// A long here, whereas ItemOptionPrintData.SubdId is an int.
        /// </summary>
        private long m_subdId;

        public long SubdId
        {
            get { return m_subdId; }
            set { m_subdId = value; }
        }

        private long m_itemId;
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
    }
}
