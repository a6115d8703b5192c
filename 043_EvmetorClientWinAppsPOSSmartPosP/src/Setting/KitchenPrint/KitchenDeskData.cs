/*
 * Describes one table of an order for kitchen printing: area id and name, table id, code and name,
 * a string master flag and an add-order flag. KitPrintSaleOrderData keeps a list of these, and its
 * DeskData is the first one.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// Serializable, so it can travel inside the serializable order object.
    /// </summary>
    [Serializable]
    public class KitchenDeskData
    {
        /// <summary>
        /// 区域Id
        /// </summary>
        private int m_areaId;
        public int AreaId { get { return m_areaId; } set { m_areaId = value; } }
        /// <summary>
        /// 区域名称
        /// </summary>
        private string m_areaName;
        public string AreaName { get { return m_areaName; } set { m_areaName = value; } }
        /// <summary>
        /// 台位Id
        /// </summary>
        private int m_deskId;
        public int DeskId { get { return m_deskId; } set { m_deskId = value; } }
        /// <summary>
        /// 台位编码
        /// </summary>
        private string m_deskCode;
        public string DeskCode { get { return m_deskCode; } set { m_deskCode = value; } }
        /// <summary>
        /// 台位名称
        /// </summary>
        private string m_deskName;
        public string DeskName { get { return m_deskName; } set { m_deskName = value; } }
        /// <summary>
        /// t_sys_docking_desk
        /// </summary>
        private string m_isMaster = "0";
        /// <summary>
        /// A string flag, not a bool. It starts as "0", and any other value comes from callers.
        /// </summary>
        public string IsMaster
        {
            get { return m_isMaster; }
            set { m_isMaster = value; }
        }
        /// <summary>
        /// False until a caller marks the table.
        /// </summary>
        private bool m_isAddOrder = false;
        public bool IsAddOrder { get { return m_isAddOrder; } set { m_isAddOrder = value; } }
    }
}
