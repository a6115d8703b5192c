/*
 * Holds a desk area's int id and name as plain field-backed properties.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.DeskArea
{
    /// <summary>
    /// 桌号区域
    /// </summary>
    [System.Serializable]
    public class DeskAreaData : BaseData
    {
        private int m_areaId;
        private string m_areaName;

        public DeskAreaData()
        {
        }

        /// <summary>
        /// 编号
        /// </summary>
        public int AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string AreaName
        {
            get { return m_areaName; }
            set { m_areaName = value; }
        }
    }
}
