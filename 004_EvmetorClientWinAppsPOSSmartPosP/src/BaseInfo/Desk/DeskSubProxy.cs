/*
 * Reads, inserts and updates desk booking records through a new DeskSubDao per call, and expires
 * temporary bookings whose expiry time has passed. The expiry pass builds one query and selects
 * the matching rows. It runs the status update with that same query only when at least one row was
 * found. Failures are written to the log rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Desk;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Desk
{
    public class DeskSubProxy
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskSubProxy() { }

        #endregion

        #region 查询（Select）

        /// <summary>
        /// 根据条件查询返回实体对象列表
        /// </summary>
        /// <param name="_deskSubQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<DeskSubData>> Select(DeskSubQuery _deskSubQuery)
        {
            return new DeskSubDao().Select(_deskSubQuery);
        }

        /// <summary>
        /// 分页查询返回分页对象
        /// </summary>
        /// <param name="_deskSubQuery">查询条件</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">分页大小</param>
        /// <param name="_isGetRecCount">是否获取总记录数</param>
        /// <returns></returns>
        public PaginationResult<List<DeskSubData>> SelectPage(DeskSubQuery _deskSubQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new DeskSubDao().SelectPage(_deskSubQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 新增预订数据
        /// </summary>
        /// <param name="deskSubData"></param>
        /// <returns></returns>
        public SQLResult<DeskSubData> Insert(DeskSubData deskSubData)
        {
             // The DAO result, with its Data and any ErrMessage, is returned unchanged.
             return new DeskSubDao().Insert(deskSubData);
        }

        /// <summary>
        /// 更新预订数据
        /// </summary>
        /// <param name="deskSubData"></param>
        /// <returns></returns>
        public SQLResult<DeskSubData> Update(DeskSubData deskSubData)
        {
             return new DeskSubDao().Update(deskSubData);
        }

        /// <summary>
        /// 定时更新预定状态
        /// </summary>
        /// <param name="_isNow"></param>
        public void RegularUpdateStatus(bool _isNow = false)
        {
            // The expiry pass runs on a thread-pool task and this method returns at once without
            // waiting; _isNow is not read.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                UpdateStatusByExpried();
            });
        }

        /// <summary>
        /// 更新过期预订信息
        /// </summary>
        public void UpdateStatusByExpried()
        {
            DeskSubQuery _deskSubQuery = new DeskSubQuery();
            // The filter covers the operator's tenant and branch, temporary bookings only, and
            // only those still in the Booked state.
            _deskSubQuery.TenantId = Common.SysEnvironment.LoginData.OperatorData.TenantId;
            _deskSubQuery.Branchid = Common.SysEnvironment.LoginData.OperatorData.BranchId;
            _deskSubQuery.Timetype = TimeType.Temporary;
            _deskSubQuery.Desksubstate = DeskSubState.Booked;
            // Invariant culture keeps "/" and ":" as the separators whatever the machine's
            // regional settings, since both act as placeholders in custom date formats. The
            // resulting text is compared with exprietime as a quoted string.
            _deskSubQuery.Where = "exprietime < '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";

            DeskSubDao _deskSubDao = new DeskSubDao();
            // Selecting first avoids an update call when nothing has expired.
            SQLResult<List<DeskSubData>> _expriedQuery = Select(_deskSubQuery);
            if (!string.IsNullOrEmpty(_expriedQuery.ErrMessage))
            {
                SmartLog.GLog.Instance.WriteLog("查询过期预订信息,异常:" + _expriedQuery.ErrMessage, SmartLog.GLogEnum.Exception);
                // On a query error the update is skipped and nothing is reported to the caller;
                // the error only reaches the log.
                return;
            }
            if (_expriedQuery.Data.Count > 0)
            {
                // The same query object, filter included, is handed to UpdateStatus, so the update
                // uses the same conditions as the count check.
                SQLResult<List<DeskSubData>> _updesubstate = _deskSubDao.UpdateStatus(_deskSubQuery);
                if (!string.IsNullOrEmpty(_updesubstate.ErrMessage))
                {
                    SmartLog.GLog.Instance.WriteLog("更新过期预订信息,异常:" + _updesubstate.ErrMessage, SmartLog.GLogEnum.Exception);
                }
            }
        }

        #endregion

    }
}
