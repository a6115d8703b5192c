/*
 * Query criteria for desk areas, adding an exact-match area id to BaseQuery. AreaId is a long
 * defaulting to 0, unlike DeskQuery's -99 default and DeskAreaData's int id.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.DeskArea
{
    /// <summary>
    /// 桌号查询
    /// </summary>
    [System.Serializable]
    public class DeskAreaQuery : BaseQuery
    {
        private long m_areaId;

        /// <summary>
        /// 区域编号，用于精准匹配
        /// </summary>
        public long AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }
    }
}
