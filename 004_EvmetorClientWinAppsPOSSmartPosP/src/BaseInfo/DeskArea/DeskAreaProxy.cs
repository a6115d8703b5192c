/*
 * Answers desk area queries by id, by condition or by page, each through a new DeskAreaDao whose
 * result object is returned unchanged. No state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.DeskArea;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.DeskArea
{
    public class DeskAreaProxy
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskAreaProxy() { }

        #endregion

        #region 查询（Select）

        /// <summary>
        /// 返回指定Id信息
        /// </summary>
        /// <param name="_deskDeskAreaQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<DeskAreaData> SelectById(DeskAreaQuery _deskDeskAreaQuery)
        {
            // Any error text stays in the returned result's ErrMessage; nothing is checked or
            // logged here.
            return new DeskAreaDao().SelectById(_deskDeskAreaQuery);
        }

        /// <summary>
        /// 根据条件查询返回实体对象列表
        /// </summary>
        /// <param name="_deskDeskAreaQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<DeskAreaData>> Select(DeskAreaQuery _deskDeskAreaQuery)
        {
            // Conditions come wholly from the query object; no tenant scope is added here, unlike
            // in GetTableByDeskName.
            return new DeskAreaDao().Select(_deskDeskAreaQuery);
        }

        /// <summary>
        /// 分页查询返回分页对象
        /// </summary>
        /// <param name="_deskDeskAreaQuery">查询条件</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">分页大小</param>
        /// <param name="_isGetRecCount">是否获取总记录数</param>
        /// <returns></returns>
        public PaginationResult<List<DeskAreaData>> SelectPage(DeskAreaQuery _deskDeskAreaQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Page index, page size and the record-count flag go to the DAO without checks, so
            // their valid ranges are set there.
            return new DeskAreaDao().SelectPage(_deskDeskAreaQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        #endregion

    }
}
