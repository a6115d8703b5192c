using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    [Serializable]
    public class KitchenItemData
    {
        /// <summary>
        /// 品项ID
        /// </summary>
        private long m_itemId;
        public long ItemId { get { return m_itemId; } set { m_itemId = value; } }
        /// <summary>
        /// 品项编码
        /// </summary>
        private string m_itemCode;
        public string ItemCode { get { return m_itemCode; } set { m_itemCode = value; } }
        /// <summary>
        /// 品项名称
        /// </summary>
        private string m_itemName;
        public string ItemName
        {
            get
            {
                // Temporary dishes get "[临]" appended once. The check finds the marker at any
                // position, so it is never added twice; a null name throws
                // here.
                if (IsTemporaryDishes == "Y")
                {
                    if (m_itemName.IndexOf("[临]") >= 0)
                    {
                        return m_itemName;
                    }
                    else
                    {
                        return m_itemName + "[临]";
                    }
                }
                else
                {
                    return m_itemName;
                }

            }
            set { m_itemName = value; }
        }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 是否是临时菜品(Y是  N否）
        /// </summary>
        public string IsTemporaryDishes { get; set; } = "N";
    }
}
