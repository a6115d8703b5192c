/*
 * DeskProxy is a stateless layer over DeskDao, SaleOrderDao and TableLockDao that turns caller
 * input into DeskQuery objects and returns the DAO results. Queries built here take the tenant
 * from SysEnvironment.LoginData, so a logged-in operator must exist before they are called. Every
 * list-based state change runs in the same order: lock the desks, write through the DAO, then
 * unlock. A lock request is refused when GetLocked reports an existing lock, whoever holds it, and
 * its message goes back in ErrMessage. Each lock, unlock or lock-clearing call that reaches the
 * DAO sets LocalDALCacheData.Instance.IsReceivedDeskOrder to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk
{
    /// <summary>
    /// Holds no fields; each method creates a fresh DAO instance per call, so instances can be
    /// created and discarded freely.
    /// </summary>
    public class DeskProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskProxy() { }

        #region 自有方法

        /// <summary>
        /// 查询单条记录
        /// </summary>
        /// <param name="_deskQuery">数据实体类</param>
        /// <returns>返回查询结果DeskData</returns>
        public SQLResult<DeskData> SelectById(DeskQuery _deskQuery)
        {
            return new DeskDao().SelectById(_deskQuery);
        }

        /// <summary>
        /// 按实体类查询数据
        /// </summary>
        /// <param name="_deskQuery">数据实体类</param>
        /// <returns>返回DeskData数据集</returns>
        public SQLResult<List<DeskData>> Select(DeskQuery _deskQuery)
        {
            // Passes false for both DeskDao.Select flags, which the other overloads expose as ib
            // and realTimeMemberData.
            return new DeskDao().Select(_deskQuery, false, false);
        }

        /// <summary>
        /// 一键点菜
        /// </summary>
        /// <param name="_deskQuery"></param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> SelectForMp(DeskQuery _deskQuery, bool _isGetRecCount = false, bool IsMobileSelect = false)
        {
            return new DeskDao().SelectForMp(_deskQuery, _isGetRecCount, IsMobileSelect);
        }

        public PaginationResult<List<DeskData>> SelectPage(DeskQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount, bool IsMobileSelect = false)
        {
            return new DeskDao().SelectPage(_deskQuery, _pageIndex, _pageSize, _isGetRecCount, IsMobileSelect);
        }

        /// <summary>
        /// 查询桌台销售状态
        /// </summary>
        /// <param name="_deskData">桌台信息</param>
        /// <returns>返回查询结果DeskData</returns>
        public SQLResult<DeskState> SelectSaleStatus(DeskData _deskData)
        {
            // Nothing is read from storage: the result only wraps the UseState already on the
            // passed DeskData, and a null argument throws NullReferenceException.
            var saleStatus = new SQLResult<DeskState>
            {
                Data = _deskData.UseState
            };
            return saleStatus;
        }

        /// <summary>
        /// 更新桌台销售状态
        /// </summary>
        /// <param name="_deskData">桌台信息</param>
        /// <returns>返回查询结果DeskData</returns>
        public SQLResult<bool> UpdateSaleStatus(DeskData _deskData)
        {
            return new SQLResult<bool>()
            {
                Data = true
            };
        }

        /// <summary>
        /// 查询桌台对应未下班的订单列表
        /// </summary>
        /// <param name="_saleOderQuery">订单查询条件</param>
        /// <returns>订单结果信息</returns>
        public SQLResult<List<SaleOrderData>> SelectMasterDeskOrders(SaleOrderQuery _saleOderQuery)
        {
            // Runs the caller's SaleOrderQuery unchanged through SaleOrderDao.Select with both
            // flags false.
            return new SaleOrderDao().Select(_saleOderQuery, false, false);
        }

        #region 桌台占用数统计

        /// <summary>
        /// 按实体类查询数据
        /// </summary>
        /// <param name="_deskQuery">数据实体类</param>
        /// <returns>返回DeskData数据集</returns>
        public SQLResult<List<DeskSummaryData>> SelectStatusSummary(DeskQuery _deskQuery)
        {
            return new DeskDao().SelectStatusSummary(_deskQuery);
        }

        #endregion

        public SQLResult<List<DeskData>> GetTableByDeskName(string deskName, string sxid = "", bool ib = false, string isAttachOrder = "1")
        {
           var _deskQuery = new DeskQuery();
            // The tenant comes from the current login, so a caller cannot query another tenant's
            // desks through this method.
            _deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _deskQuery.IsAttachOrder = isAttachOrder;
            // The name is placed inside a quoted SQL literal with single quotes doubled, e.g.
            // O'Neil becomes a.Name='O''Neil'; a null name becomes a.Name=''.
            _deskQuery.Where = string.Format("a.Name='{0}'", (deskName ?? string.Empty).Replace("'", "''"));
            _deskQuery.sxid = sxid;
            // Unlike GetTableByDeskId, realTimeMemberData is not exposed here and is always false.
            return new DeskDao().Select(_deskQuery, ib, false);
        }

        public SQLResult<List<DeskData>> GetTableByDeskCode(string deskCode, string sxid = "", bool ib = false, string isAttachOrder = "1")
        {
            var _deskQuery = new DeskQuery();
            _deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _deskQuery.IsAttachOrder = isAttachOrder;
            // Same construction as GetTableByDeskName, but the match is on a.Code instead of
            // a.Name.
            _deskQuery.Where = string.Format("a.Code='{0}'", (deskCode ?? string.Empty).Replace("'", "''"));
            _deskQuery.sxid = sxid;
            return new DeskDao().Select(_deskQuery, ib, false);
        }

        /// <summary>
        /// 获取对应的桌台信息
        /// </summary>
        /// <param name="deskid">对应的桌台ID（多个以，分隔）或桌台名称</param>
        /// <returns>订单查询结果</returns>
        public SQLResult<List<DeskData>> GetTableByDeskId(string deskid, string sxid ="", bool ib = false, string isAttachOrder = "1", string isAttachSubcrible = "0", bool realTimeMemberData = false)
        {
            // Blank input or the literal "Q000" returns an empty SQLResult without touching the
            // database, so Data is left at its default.
            if (string.IsNullOrWhiteSpace(deskid) || deskid == "Q000")
            {
                return new SQLResult<List<DeskData>>();
            }

            var _deskQuery = new DeskQuery();
            _deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _deskQuery.IsAttachOrder = isAttachOrder;
            _deskQuery.IsAttachSubcrible = isAttachSubcrible;
            // Timetype is forced to All only when orders are attached; otherwise DeskQuery keeps
            // its own default.
            if (isAttachOrder == "1")
            {
                _deskQuery.Timetype = TimeType.All;
            }
            // A comma-separated list is handed to DeskIds as-is, without splitting, trimming or
            // checking that each part is numeric.
            if (deskid.Contains(","))
            {
                _deskQuery.DeskIds = deskid;
            }
            else
            {
                int temp = 0;
                // TryParse leaves temp at 0 for any text that is not a whole Int32, so "A12"
                // becomes a name lookup and "12" an id lookup; "0" and out-of-range numbers such
                // as "99999999999" also fall back to the name path.
                int.TryParse(deskid, out temp);
                if (temp == 0)
                {
                    _deskQuery.DeskNameDirect = deskid;
                }
                else
                {
                    // Re-parses the same string that TryParse already accepted, so this conversion
                    // yields the same non-zero value.
                    _deskQuery.DeskId = Convert.ToInt32(deskid);
                }
            }
            _deskQuery.sxid = sxid;
            return new DeskDao().Select(_deskQuery, ib, realTimeMemberData);
        }

        /// <summary>
        /// 获取对应的挂单桌台信息
        /// </summary>
        /// <param name="deskid">对应的桌台ID</param>
        /// <returns>订单查询结果</returns>
        public SQLResult<List<DeskData>> GetOffOrderByDeskId(string deskid, string TemporaryOrderNo = "", string sxid = "", bool ib = false, string isAttachOrder = "1", string isAttachOffOrder = "0", string isAttachSubcrible = "0", bool realTimeMemberData = false)
        {
            // Same guard as GetTableByDeskId: blank or "Q000" gives an empty result with no query.
            if (string.IsNullOrWhiteSpace(deskid) || deskid == "Q000")
            {
                return new SQLResult<List<DeskData>>();
            }

            var _deskQuery = new DeskQuery();
            _deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // Off orders and normal orders are not attached together: with isAttachOffOrder "1"
            // the normal order flag becomes "0" even if the caller passed "1"; any other value
            // passes isAttachOrder through.
            _deskQuery.IsAttachOrder = isAttachOffOrder == "1" ? "0" : isAttachOrder;
            _deskQuery.IsAttachOffOrder = isAttachOffOrder;
            _deskQuery.IsAttachSubcrible = isAttachSubcrible;
            _deskQuery.TemporaryOrderNo = TemporaryOrderNo;
            if (deskid.Contains(","))
            {
                _deskQuery.DeskIds = deskid;
            }
            else
            {
                // There is no name fallback here; a single non-numeric deskid makes
                // Convert.ToInt32 throw FormatException.
                _deskQuery.DeskId = Convert.ToInt32(deskid);
            }
            _deskQuery.sxid = sxid;
            return new DeskDao().Select(_deskQuery, ib, realTimeMemberData);
        }

        /// <summary>
        /// 批量修改桌台状态
        /// </summary>
        /// <param name="_deskData"></param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> UpdataState(List<DeskData> _deskData, DeskState _state, string _date)
        {
            var result = new SQLResult<List<DeskData>>();
            #region 调用桌台多用户访问加锁
            // If any desk in the list is already locked, by this user or another, the update is
            // skipped and the lock message is returned as ErrMessage.
            var lockResult = this.Locked(_deskData, true);
            if (!string.IsNullOrEmpty(lockResult.ErrMessage))
            {
                result.ErrMessage = lockResult.ErrMessage;
                return result;
            }
            #endregion
            // The result is replaced by the DAO's, so its Data and ErrMessage describe the state
            // update.
            result = new DeskDao().UpdateState(_deskData, _state, _date);
            #region 调用桌台多用户访问解锁
            // Unlock runs even when the update reported an error; during unlock the existing lock
            // does not block, because Locked only checks Tag when locked is true.
            var unlockResult = this.Locked(_deskData, false);
            if (!string.IsNullOrEmpty(unlockResult.ErrMessage))
            {
                // An unlock error overwrites any update error in ErrMessage, while Data from the
                // update is kept.
                result.ErrMessage = unlockResult.ErrMessage;
                return result;
            } 
            #endregion
            return result;
        }

        public bool UpdataState(long _tenantId, long _branchId, long _deskId, DeskState _state)
        {
            // This overload writes a single desk's state directly, with no locking step.
            var result = new DeskDao().UpdateState(_tenantId, _branchId, _deskId, _state);
            if (result)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新桌台微店状态
        /// </summary>
        /// <param name="_deskData"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> UpdataWctState(List<DeskData> _deskData, DeskWctState state, WCT3.PBWebBrowser.ScanCodeOrderMasterModel _model)
        {
            var result = new SQLResult<List<DeskData>>();
            // Null or empty input is rejected before locking, because the list overload of
            // GetLocked enumerates the list and reads the first desk's fields.
            if (_deskData == null || _deskData.Count <= 0)
            {
                result.ErrMessage = "不能为空";
                return result;
            }
            #region 调用桌台多用户访问加锁
            var lockResult = this.Locked(_deskData, true);
            if (!string.IsNullOrEmpty(lockResult.ErrMessage))
            {
                result.ErrMessage = lockResult.ErrMessage;
                return result;
            }
            #endregion
            result = new DeskDao().UpdataWctState(_deskData, state);
            #region 调用桌台多用户访问解锁
            var unlockResult = this.Locked(_deskData, false);
            if (!string.IsNullOrEmpty(unlockResult.ErrMessage))
            {
                result.ErrMessage = unlockResult.ErrMessage;
                return result;
            }
            #endregion
            // A DAO error stops here, after unlocking, so the wait-confirm record is neither added
            // nor removed.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }
            // Only the first desk in the list feeds the wait-confirm record; opening with a model
            // adds one, any other state deletes the record keyed by the first desk's name.
            if (state == DeskWctState.微店开台)
            {
                if (_model != null)
                {
                    var _wctWaitConfirmOrderData = new WctWaitConfirmOrderData()
                    {
                        DeskId = _deskData.FirstOrDefault().DeskId,
                        DeskName = _deskData.FirstOrDefault().DeskName,
                        PersonNum = _model.personnum.HasValue ? _model.personnum.Value : 0,
                        PhoneNo = _model.phoneno,
                        Memo = _model.memo,
                        CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    };
                    // The add result is not inspected; the method still returns the state-update
                    // result.
                    this.AddWctWaitConfirmOrder(_wctWaitConfirmOrderData);
                }
            }
            else
            {
                // The delete result is likewise ignored, and this runs for every state other than
                // 微店开台, including when no record exists.
                this.DeleteWctWaitConfirmOrder(_deskData.FirstOrDefault().DeskName);
            }
            return result;
        }

        /// <summary>
        /// 更新桌台微店状态
        /// </summary>
        /// <param name="_deskData"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public SQLResult<List<DeskData>> UpdataWctState(List<DeskData> _deskData, DeskWctState state)
        {
            // Same lock, update and unlock sequence as the three-argument overload, but
            // wait-confirm records are never touched.
            var result = new SQLResult<List<DeskData>>();
            if (_deskData == null || _deskData.Count <= 0)
            {
                result.ErrMessage = "不能为空";
                return result;
            }
            #region 调用桌台多用户访问加锁
            var lockResult = this.Locked(_deskData, true);
            if (!string.IsNullOrEmpty(lockResult.ErrMessage))
            {
                result.ErrMessage = lockResult.ErrMessage;
                return result;
            }
            #endregion
            result = new DeskDao().UpdataWctState(_deskData, state);
            #region 调用桌台多用户访问解锁
            var unlockResult = this.Locked(_deskData, false);
            if (!string.IsNullOrEmpty(unlockResult.ErrMessage))
            {
                result.ErrMessage = unlockResult.ErrMessage;
                return result;
            } 
            #endregion
            return result;
        }

        #region 桌台加/解锁
        /// <summary>
        /// 桌台加锁
        /// </summary>
        /// <param name="deskName"></param>
        /// <param name="locked"></param>
        /// <returns></returns>
        public SQLResult<bool> Locked(string deskName, bool locked)
        {
            var dao = new DeskDao();
            var result = new SQLResult<bool>();
            // A read failure on the lock record is returned before any lock change is attempted.
            var _lockedResult = GetLocked(deskName);
            if (!string.IsNullOrEmpty(_lockedResult.ErrMessage))
            {
                result.ErrMessage = _lockedResult.ErrMessage;
                return result;
            }
            #region 检测是否处于加锁状态,提示添加“加锁人”信息
            // Only lock requests are blocked by an existing lock; unlocking proceeds whoever holds
            // it.
            if (locked && _lockedResult.Tag != null)
            {
                result.ErrMessage = _lockedResult.Tag.ToString();
                return result;
            } 
            #endregion
            result = dao.Locked(deskName, locked);
            // Set after every DAO lock or unlock call, regardless of whether that call succeeded.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 是否属于加锁状态
        /// </summary>
        /// <param name="deskName"></param>
        /// <returns></returns>
        public SQLResult<DeskLockedData> GetLocked(string deskName)
        {
            var dao = new DeskDao();
            var result = new SQLResult<DeskLockedData>();
            var _lockedResult = dao.SelectLockedData(deskName);
            if (!string.IsNullOrEmpty(_lockedResult.ErrMessage))
            {
                result.ErrMessage = _lockedResult.ErrMessage;
                return result;
            }
            // Data is returned even when the desk is not locked, so callers can read the lock row;
            // Tag stays null in that case.
            result.Data = _lockedResult.Data;
            #region 验证是否已加锁
            // A record counts as locked only when its trimmed State equals "1"; a record with a
            // null State throws NullReferenceException here.
            if(_lockedResult.Data != null && _lockedResult.Data.State.Trim() == "1")
            {
                // The message depends on whether the lock owner is the current user, but Tag is
                // set in both cases, so Locked(deskName, true) also refuses the user's own lock.
                if (_lockedResult.Data.OperCode != SysEnvironment.LoginData.OperatorData.UserCode)
                {
                    result.Tag = string.Format("桌台[{0}]已被[{1}]于[{2}]加锁，请沟通后进行解锁\n同时操作可能引起数据异常！", deskName, _lockedResult.Data.OperCode, _lockedResult.Data.LockedTime);
                }
                else
                {
                    result.Tag = string.Format("桌台[{0}]已于[{1}]加锁，请先解锁后再操作", deskName, _lockedResult.Data.LockedTime);
                }
                return result;
            }
            #endregion
            return result;
        }



        /// <summary>
        /// 加锁
        /// </summary>
        /// <param name="_deskData"></param>
        /// <param name="locked"></param>
        /// <returns></returns>
        public SQLResult<bool> Locked(List<DeskData> _deskData, bool locked)
        {
            var dao = new DeskDao();
            var result = new SQLResult<bool>();
            var _lockedResult = GetLocked(_deskData);
            if (!string.IsNullOrEmpty(_lockedResult.ErrMessage))
            {
                result.ErrMessage = _lockedResult.ErrMessage;
                return result;
            }
            #region 检测是否处于加锁状态,提示添加“加锁人”信息
            if (locked && _lockedResult.Tag != null)
            {
                result.ErrMessage = _lockedResult.Tag.ToString();
                return result;
            } 
            #endregion
            result = dao.Locked(_deskData, locked);
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 是否存在属于加锁状态的桌台
        /// </summary>
        /// <param name="_deskData"></param>
        /// <returns></returns>
        public SQLResult<List<DeskLockedData>> GetLocked(List<DeskData> _deskData)
        {
            var dao = new DeskDao();
            var result = new SQLResult<List<DeskLockedData>>();
            // Names are joined only for the message, e.g. desks A1 and A2 give "A1,A2", so the
            // text lists every requested desk rather than just the locked one.
            var tableNames = _deskData.Select(f => f.DeskName).ToArray();
            string strTableNames = string.Join(",", tableNames);
            var _lockedResult = dao.SelectLockedData(_deskData);
            if (!string.IsNullOrEmpty(_lockedResult.ErrMessage))
            {
                result.ErrMessage = _lockedResult.ErrMessage;
                return result;
            }
            result.Data = _lockedResult.Data;
            // The first locked record found sets Tag and ends the loop, while Data still holds
            // every record the DAO returned.
            foreach (var _lockedData in _lockedResult.Data)
            {
                #region 验证是否已加锁
                if (_lockedData != null && _lockedData.State.Trim() == "1")
                {
                    if (_lockedData.OperCode != SysEnvironment.LoginData.OperatorData.UserCode)
                    {
                        result.Tag = string.Format("桌台[{0}]存在被[{1}]于[{2}]加锁，请稍后再操作！", strTableNames, _lockedData.OperCode, _lockedData.LockedTime);
                    }
                    else
                    {
                        result.Tag = string.Format("桌台[{0}]存在于[{1}]加锁，请稍后再操作", strTableNames, _lockedData.LockedTime);
                    }
                    return result;
                }
                #endregion
            }
            return result;
        }

        /// <summary>
        /// 清空桌台加锁标识
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            // Uses TableLockDao and clears lock markers without checking who holds them.
            var dao = new TableLockDao();
            var result = new SQLResult<bool>();
            result = dao.CleanLocked();
            // Set after clearing so the same flag is raised as after a single lock or unlock.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }
        #endregion

        /// <summary>
        /// 添加微店订单待确认信息
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public SQLResult<bool> AddWctWaitConfirmOrder(WctWaitConfirmOrderData _data)
        {
            var dao = new DeskDao();
            var result = new SQLResult<bool>();
            // Forwards the DAO result unchanged.
            return dao.AddWctWaitConfirmOrder(_data);
        }

        /// <summary>
        /// 删除微店订单待确认信息
        /// </summary>
        /// <param name="_deskName"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteWctWaitConfirmOrder(string _deskName)
        {
            var dao = new DeskDao();
            var result = new SQLResult<bool>();
            // Deletion is keyed by desk name only, matching how UpdataWctState removes the record.
            return dao.DeleteWctWaitConfirmOrder(_deskName);
        }


        /// <summary>
        /// 查询微店已点菜待确认的订单
        /// </summary>
        /// <param name="_deskQuery"></param>
        /// <returns></returns>
        public SQLResult<List<WctWaitConfirmOrderData>> SelectWctOrder(DeskQuery _deskQuery)
        {
            // Passes the query straight to DeskDao.SelectWctOrder.
            return new DeskDao().SelectWctOrder(_deskQuery);
        }

        /// <summary>
        /// 清除餐桌相关表数据
        /// </summary>
        public void ClearTableBillData()
        {
            // Returns nothing, so the caller gets no result from the SaleOrderDao clearing call.
            new SaleOrderDao().ClearTableBillData();
        }
        #endregion
    }
}
