/*
 * Holds the query conditions for table areas, adding an area id filter to the BaseQuery criteria.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea
{
    /// <summary>
    /// 餐台区域查询条件
    /// </summary>
    [Serializable]
    public class DeskAreaQuery : Common.ComBase.BaseQuery
    {
        //区域ID
        private long m_areaId;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskAreaQuery()
            : base()
        {

        }
        /// <summary>
        /// 区域ID
        /// </summary>
        public long AreaId
        {
            // AreaId is typed long here, while DeskAreaData.AreaId is int, so copying from data to
            // query is an implicit widening.
            get { return m_areaId; }
            set { m_areaId = value; }
        }
    }

}
