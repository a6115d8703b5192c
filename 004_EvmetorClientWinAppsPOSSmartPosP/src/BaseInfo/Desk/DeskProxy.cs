/*
 * Handles dining-table (desk) queries, state changes and lock records on the local store, each
 * method creating its own DeskDao or SaleOrderDao. State changes follow a lock, update, unlock
 * sequence: the whole desk list is checked and locked, the DAO update runs, then the same desks
 * are unlocked. A desk counts as locked when its lock record's State trims to "1"; the check
 * writes a message into Tag, and the lock call turns that Tag into ErrMessage. Every lock, unlock
 * or clear sets the shared cache flag IsReceivedDeskOrder to true after the DAO call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Desk;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Sale.SaleOrder;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Desk
{
    public class DeskProxy
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskProxy() { }

        #endregion

        #region 查询（Select）

        /// <summary>
        /// 返回指定Id信息
        /// </summary>
        /// <param name="_deskQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<DeskData> SelectById(DeskQuery _deskQuery)
        {
            // Passes the query to a new DeskDao and returns its result as is.
            return new DeskDao().SelectById(_deskQuery);
        }

        /// <summary>
        /// 根据条件查询返回实体对象列表
        /// </summary>
        /// <param name="_deskQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> Select(DeskQuery _deskQuery)
        {
            // The second argument is fixed at false here, whereas GetTableByDeskName passes its
            // caller's flag in that place.
            return new DeskDao().Select(_deskQuery, false);
        }

        /// <summary>
        /// 分页查询返回分页对象
        /// </summary>
        /// <param name="_deskQuery">查询条件</param>
        /// <param name="_pageIndex">当前页码</param>
        /// <param name="_pageSize">分页大小</param>
        /// <param name="_isGetRecCount">是否获取总记录数</param>
        /// <returns></returns>
        public PaginationResult<List<DeskData>> SelectPage(DeskQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new DeskDao().SelectPage(_deskQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 查询桌台销售状态
        /// </summary>
        /// <param name="_deskData">桌台对象</param>
        /// <returns></returns>
        public SQLResult<DeskState> SelectSaleStatus(DeskData _deskData)
        {
            // The state is read from the passed object only; no query is made, so it is only as
            // current as the caller's copy.
            return new SQLResult<DeskState> { Data = _deskData.UseState };
        }

        /// <summary>
        /// 修改桌台的销售状态
        /// </summary>
        /// <param name="_deskData">桌台数据</param>
        /// <returns></returns>
        public SQLResult<bool> UpdateSaleStatus(DeskData _deskData)
        {
            // No data is written; the call always reports true.
            return new SQLResult<bool> { Data = true };
        }

        /// <summary>
        /// 查询桌台下单列表
        /// </summary>
        /// <param name="_saleOderQuery">查询条件</param>
        /// <returns></returns>
        public SQLResult<List<SaleOrderData>> SelectMasterDeskOrders(SaleOrderQuery _saleOderQuery)
        {
            // Reads orders through SaleOrderDao with the same false second argument that Select
            // uses.
            return new SaleOrderDao().Select(_saleOderQuery, false);
        }

        /// <summary>
        /// 查询桌台状态汇总
        /// </summary>
        /// <returns></returns>
        public SQLResult<System.Data.DataTable> SelectStatusSummary(DeskQuery _deskQuery)
        {
            // The summary comes back as a DataTable whose columns are set by the DAO.
            SQLResult<DataTable> _result = new DeskDao().SelectStatusSummary(_deskQuery);
            return _result;
        }

        /// <summary>
        /// 查询桌台列表
        /// </summary>
        /// <param name="deskName">桌台名称</param>
        /// <param name="ib">是否内部指定, 1 指定，其他无效</param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> GetTableByDeskName(string deskName, bool ib = false)
        {
            DeskDao _deskDao = new DeskDao();
            DeskQuery _query = new DeskQuery();
            // The query is scoped to the logged-in operator's tenant, and IsAttachOrder is set to
            // "1" before the name filter is added.
            _query.TenantId = Common.SysEnvironment.LoginData.OperatorData.TenantId;
            _query.IsAttachOrder = "1";
            // The name is embedded as a SQL string literal, so single quotes are doubled and null
            // becomes an empty name. For example, desk name A'1 becomes a.Name='A''1'.
            _query.Where = string.Format("a.Name='{0}'", (deskName ?? string.Empty).Replace("'", "''"));
            var _res = _deskDao.Select(_query, ib);
            return _res;
        }

        #endregion

        #region 修改（Update）

        /// <summary>
        /// 更新桌台状态
        /// </summary>
        /// <param name="_deskData">桌台对象</param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> UpdataState(List<DeskData> _deskData, DeskState _state, string _date)
        {
            SQLResult<List<DeskData>> _result = new SQLResult<List<DeskData>>();
            // Locking the whole list fails if any desk already has an active lock, even one held
            // by the current operator, and in that case nothing is updated.
            SQLResult<bool> _locked = Locked(_deskData, true);
            if (!string.IsNullOrEmpty(_locked.ErrMessage))
            {
                _result.ErrMessage = _locked.ErrMessage;
                return _result;
            }
            // The DAO result replaces the empty result, so its Data and any update error are what
            // the caller sees.
            _result = new DeskDao().UpdateState(_deskData, _state, _date);
            // Unlocking runs even when the update returned an error, so this call always attempts
            // to release the lock it took.
            SQLResult<bool> _unlocked = Locked(_deskData, false);
            if (!string.IsNullOrEmpty(_unlocked.ErrMessage))
            {
                // An unlock error overwrites any update error in ErrMessage, while the updated
                // Data is kept.
                _result.ErrMessage = _unlocked.ErrMessage;
                return _result;
            }
            return _result;
        }

        /// <summary>
        /// 更新桌台的外卖状态
        /// </summary>
        /// <param name="_deskData">桌台名称列表</param>
        /// <param name="state">状态</param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> UpdataWctState(List<DeskData> _deskData, DeskWctState state)
        {
            SQLResult<List<DeskData>> _result = new SQLResult<List<DeskData>>();
            // Same lock, update, unlock order as UpdataState, here wrapped around the DeskWctState
            // write.
            SQLResult<bool> _locked = Locked(_deskData, true);
            if (!string.IsNullOrEmpty(_locked.ErrMessage))
            {
                _result.ErrMessage = _locked.ErrMessage;
                return _result;
            }
            _result = new DeskDao().UpdataWctState(_deskData, state);
            SQLResult<bool> _unlocked = Locked(_deskData, false);
            if (!string.IsNullOrEmpty(_unlocked.ErrMessage))
            {
                _result.ErrMessage = _unlocked.ErrMessage;
                return _result;
            }
            return _result;
        }

        #endregion

        #region 桌台加锁

        //加锁： 加指定的桌台名称，已指定的桌台被锁住以后，不能被另外的口令加锁
        //加锁解锁成功后，需要设置AttachOder 后台任务进行一次数据检索的功能

        /// <summary>
        /// 桌台加锁
        /// </summary>
        /// <param name="deskName">桌台名称</param>
        /// <param name="locked">加锁 / 解锁（true / false）</param>
        /// <returns></returns>
        public SQLResult<bool> Locked(string deskName, bool locked)
        {
            DeskDao _deskDao = new DeskDao();
            SQLResult<bool> _result = new SQLResult<bool>();
            SQLResult<DeskLockedData> _getobj = GetLocked(deskName);

            // A failed lookup stops here, before any lock change is attempted.
            if (!string.IsNullOrEmpty(_getobj.ErrMessage))
            {
                _result.ErrMessage = _getobj.ErrMessage;
                return _result;
            }

            // Only locking checks Tag; unlocking (locked false) goes ahead even when the desk is
            // locked by another operator.
            if (locked == true && _getobj.Tag != null)
            {
                _result.ErrMessage = _getobj.Tag.ToString();
                return _result;
            }

            _result = _deskDao.Locked(deskName, locked);
            // The flag is set after every DAO lock call, whether or not that call reported an
            // error.
            Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return _result;
        }

        /// <summary>
        /// 查询锁住的信息
        /// </summary>
        /// <param name="deskName">桌台名称</param>
        /// <returns>如果Data = null, 则可以对桌台加锁， 如果Data != null， 表示桌台已被加锁，不能对被加锁的桌台加锁</returns>
        public SQLResult<DeskLockedData> GetLocked(string deskName)
        {
            DeskDao _deskDao = new DeskDao();
            SQLResult<DeskLockedData> _result = new SQLResult<DeskLockedData>();
            SQLResult<DeskLockedData> _getobj = _deskDao.SelectLockedData(deskName);
            if (!string.IsNullOrEmpty(_getobj.ErrMessage))
            {
                _result.ErrMessage = _getobj.ErrMessage;
                return _result;
            }
            // Data is copied before the state check, so callers get the lock record even when it
            // is inactive.
            _result.Data = _getobj.Data;
            DeskLockedData _data = _getobj.Data;
            // Only a record whose State trims to "1" counts as locked; a missing record or any
            // other State leaves Tag null.
            if (_data != null && _data.State.Trim() == "1")
            {
                // The message depends on who holds the lock: another operator's lock names that
                // operator, while the operator's own lock asks them to unlock first.
                if (_data.OperCode != Common.SysEnvironment.LoginData.OperatorData.UserCode)
                {
                    _result.Tag = string.Format("桌台[{0}]已被[{1}]于[{2}]加锁，请沟通后进行解锁\n同时操作可能引起数据异常！",deskName,  _data.OperCode, _data.LockedTime);
                }
                else
                {
                    _result.Tag = string.Format("桌台[{0}]已于[{1}]加锁，请先解锁后再操作", deskName,_data.LockedTime);
                }
                return _result;
            }
            return _result;
        }




        /// <summary>
        /// 桌台加锁
        /// </summary>
        /// <param name="_deskData">桌台列表</param>
        /// <param name="locked">加锁 / 解锁（true / false）</param>
        /// <returns></returns>
        public SQLResult<bool> Locked(List<DeskData> _deskData, bool locked)
        {
            DeskDao _deskDao = new DeskDao();
            SQLResult<bool> _result = new SQLResult<bool>();
            // Works like the single-desk Locked, but checks and changes every desk in the list
            // through one DAO call.
            SQLResult<List<DeskLockedData>> _getobj = GetLocked(_deskData);

            if (!string.IsNullOrEmpty(_getobj.ErrMessage))
            {
                _result.ErrMessage = _getobj.ErrMessage;
                return _result;
            }

            if (locked == true && _getobj.Tag != null)
            {
                _result.ErrMessage = _getobj.Tag.ToString();
                return _result;
            }

            _result = _deskDao.Locked(_deskData, locked);
            Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return _result;
        }

        /// <summary>
        /// 查询锁住的信息
        /// </summary>
        /// <param name="_deskData">桌台列表</param>
        /// <returns>如果Data = null, 则可以对桌台加锁， 如果Data != null， 表示桌台已被加锁，不能对被加锁的桌台加锁</returns>
        public SQLResult<List<DeskLockedData>> GetLocked(List<DeskData> _deskData)
        {
            DeskDao _deskDao = new DeskDao();
            SQLResult<List<DeskLockedData>> _result = new SQLResult<List<DeskLockedData>>();
            // The joined names go into the message, so desks A1 and A2 are reported together as
            // "A1,A2", not just the locked one.
            string[] _deskNames = _deskData.Select(f => f.DeskName).ToArray();
            string deskNames = string.Join(",", _deskNames);
            SQLResult<List<DeskLockedData>> _getobj = _deskDao.SelectLockedData(_deskData);
            if (!string.IsNullOrEmpty(_getobj.ErrMessage))
            {
                _result.ErrMessage = _getobj.ErrMessage;
                return _result;
            }
            _result.Data = _getobj.Data;
            // The loop stops at the first active lock among the returned records; later records do
            // not change Tag.
            foreach (DeskLockedData _data in _getobj.Data)
            {
                if (_data != null && _data.State.Trim() == "1")
                {
                    if (_data.OperCode != Common.SysEnvironment.LoginData.OperatorData.UserCode)
                    {
                        _result.Tag = string.Format("桌台[{0}]存在被[{1}]于[{2}]加锁，请稍后再操作！",deskNames,  _data.OperCode, _data.LockedTime);
                    }
                    else
                    {
                        _result.Tag = string.Format("桌台[{0}]存在于[{1}]加锁，请稍后再操作", deskNames, _data.LockedTime);
                    }
                    return _result;
                }
            }


            return _result;
        }

        /// <summary>
        /// 解锁操作员添加的所有锁
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            DeskDao _deskDao = new DeskDao();
            SQLResult<bool> _result = new SQLResult<bool>();

            // Clearing is done in one DAO call with no lock lookup first, and the refresh flag is
            // then set just as for single locks.
            _result = _deskDao.CleanLocked();
            Common.LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return _result;
        }

        #endregion
    }
}
