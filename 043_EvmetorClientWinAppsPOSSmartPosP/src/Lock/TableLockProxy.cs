/*
 * Wraps table lock storage in TableLockDao with checks driven by the Lockable setting. A desk is
 * locked only after GetLocked finds no conflicting, still-live lock held by another operator,
 * another IP or another operation, and a conflict is reported as message text rather than as a
 * flag. Every method builds a new TableLockDao, and where needed a new OtherSettingProxy, on each
 * call, so the class holds no state of its own. Each method that writes or clears locks sets
 * LocalDALCacheData.Instance.IsReceivedDeskOrder to true after its DAO call, whatever that call
 * returns.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock
{
    public class TableLockProxy
    {
        #region 初始化
        public TableLockProxy()
        {
        }

        #endregion

        #region 实体方法

        /// <summary>
        ///  根据桌台编码获取 <see cref="桌台锁定表"/>
        /// </summary>
        /// <param name="_deskQuery">查询条件实体</param>
        /// <returns></returns>
        public SQLResult<TableLockData> SelectById(TableLockQuery _deskQuery)
        {
            // A fresh DAO is made for the call and the query entity is passed through unchanged,
            // the same pattern Select and SelectPage follow.
            TableLockDao _deskDao = new TableLockDao();
            return _deskDao.SelectById(_deskQuery);
        }

        /// <summary>
        /// 根据条件获取 <see cref="桌台锁定表"/>
        /// </summary>
        /// <param name="_deskQuery">查询条件实体</param>
        /// <returns></returns>
        public SQLResult<List<TableLockData>> Select(TableLockQuery _deskQuery)
        {
            TableLockDao _deskDao = new TableLockDao();
            return _deskDao.Select(_deskQuery);
        }

        /// <summary>
        /// 根据条件获取 <see cref="桌台锁定表"/>
        /// </summary>
        /// <param name="_deskQuery">查询条件实体</param>
        /// <param name="_pageIndex">页码 从1开始</param>
        /// <param name="_pageSize">每页大小</param>
        /// <param name="_isGetRecCount">是否获取总条数</param>
        /// <returns></returns>
        public PaginationResult<List<TableLockData>> SelectPage(TableLockQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            TableLockDao _deskDao = new TableLockDao();
            return _deskDao.SelectPage(_deskQuery, _pageIndex, _pageSize, _isGetRecCount);
        }
        /// <summary>
        /// 判断桌子是否正在使用
        /// </summary>
        /// <param name="deskName"></param>
        /// <param name="isLocal"></param>
        /// <returns></returns>
        public SQLResult<LockedData> GetLocked(string deskName, TableLockType pretableLockType, bool isLocal = true, string operCode = "")
        {
            // Result contract: Data carries the stored lock row when one was read, and Tag carries
            // a message only when that lock conflicts with this caller, so a null Tag means the
            // desk may be taken. isLocal picks both the expiry column and the wording: a local
            // caller gets a question it can confirm, a remote caller gets a refusal.
            var deskDal = new TableLockDao();
            var result = new SQLResult<LockedData>();
            // An empty operCode falls back to the logged-in operator, so by default ownership is
            // compared against that user.
            if (string.IsNullOrEmpty(operCode))
            {
                operCode = SysEnvironment.LoginData.OperatorData.UserCode;
            }
            // With locking switched off the untouched result is returned, so callers see no lock
            // and no message.
            var _otherSettingProxy = new OtherSettingProxy("Lockable");
            if (!_otherSettingProxy.Lockable)
            {
                return result;
            }
            var resultGetLocked = deskDal.SelectLockedData(deskName);
            // A DAO failure is handed back through ErrMessage with Data left unset.
            if (!string.IsNullOrEmpty(resultGetLocked.ErrMessage))
            {
                result.ErrMessage = resultGetLocked.ErrMessage;
                return result;
            }
            // Data is filled before the expiry check, so an expired lock still comes back in Data,
            // only without a Tag.
            result.Data = resultGetLocked.Data;
            var lockData = resultGetLocked.Data;
            // No row, or a row in the 未操作 state, means nothing holds the desk and the result has
            // no Tag.
            if (lockData != null && lockData.State != TableLockType.未操作)
            {
                double wctLockedTimeD = 0;
                // WctLockedTime is read only when the whole EasyConfigCy chain is present; a
                // missing value or text that does not parse leaves 0.
                double.TryParse(global::EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.WctLockedTime ?? "0", out wctLockedTimeD);
                // The lifetime comes from a TableLockEffectTimeAttribute on the enum member
                // matching the stored state; a member without it skips the expiry check entirely
                // and goes straight to the conflict tests.
                var attr = (TableLockEffectTimeAttribute)Attribute.GetCustomAttribute(typeof(TableLockType).GetField(lockData.State.ToString()), typeof(TableLockEffectTimeAttribute));
                if (attr != null)
                {
                    // Worked cases: a remote caller with OnLine 300 and WctLockedTime 120 gets
                    // 120; with WctLockedTime 0 it keeps 300; any negative WctLockedTime gives
                    // 99999 for local and remote callers alike; a positive WctLockedTime never
                    // changes a local caller's OffLine value.
                    var _overTime = isLocal ? attr.OffLine : attr.OnLine;
                    if (wctLockedTimeD > 0 && !isLocal)
                    {
                        _overTime = wctLockedTimeD;
                    }
                    else if (wctLockedTimeD < 0)
                    {
                        _overTime = 99999;
                    }
                    GLog.Instance.WriteLog("GetTotalSeconds:" + DateTime.Now.GetTotalSeconds(lockData.LockedTime).ToString("0.##") + " _overTime:" + _overTime.ToString("0.##") + " _wctTime:" + wctLockedTimeD.ToString("0.##"), GLogEnum.DiagnosisLog);
                    // A lock older than _overTime is treated as abandoned and the desk is reported
                    // free.
                    if (DateTime.Now.GetTotalSeconds(lockData.LockedTime) > _overTime)
                    {
                        return result;
                    }
                }
                // The conflict tests run in order and only the first match sets Tag: a different
                // operator, then the same operator on a different local IP, then the same operator
                // and IP in a state other than pretableLockType.
                if (lockData.OperCode != operCode)
                {
                    if (isLocal)
                    {
                        result.Tag = string.Format("桌台[{0}]正在被[{1}]于[{2}]操作[{3}]，同时操作可能引起数据异常！\n是否继续操作？", deskName, lockData.OperCode, lockData.LockedTime, lockData.Reason);
                    }
                    else
                    {
                        result.Tag = string.Format("桌台[{0}]正在操作[{1}]，请与对应服务员沟通或等待操作完成！", deskName, lockData.Reason);
                    }
                }
                else if (lockData.IP != SysTool.GetLocalIp())
                {
                    if (isLocal)
                    {
                        result.Tag = string.Format("桌台[{0}]正在被[{1}]IP[{2}]于[{3}]操作[{4}]，同时操作可能引起数据异常！\n是否继续操作？", deskName, lockData.OperCode, lockData.IP, lockData.LockedTime, lockData.Reason);
                    }
                    else
                    {
                        result.Tag = string.Format("桌台[{0}]正在操作[{1}]，请与对应服务员沟通或等待操作完成！", deskName, lockData.Reason);
                    }
                }
                else if (lockData.State != pretableLockType)
                {
                    // Same operator and machine but a different operation: a remote caller is
                    // warned only when the lock belongs to the logged-in user, which can differ
                    // from operCode when one is passed in; otherwise Tag stays null and the desk
                    // counts as free.
                    if (isLocal)
                    {
                        result.Tag = string.Format("桌台[{0}]正在[{1}]操作[{2}]，是否继续操作？", deskName, lockData.LockedTime, lockData.Reason);
                    }
                    else if (lockData.OperCode == SysEnvironment.LoginData.OperatorData.UserCode)
                    {
                        result.Tag = string.Format("桌台[{0}]正在操作[{1}]，是否继续操作？", deskName, lockData.Reason);
                    }
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// 桌台加锁
        /// </summary>
        /// <param name="deskName">桌台名称</param>
        /// <param name="tableLockType">桌台锁定类型</param>
        /// <param name="lockReason">加锁原因</param>
        /// <returns></returns>
        public SQLResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType, string deskName, string lockReason, bool isLocal = true, string operCode = "")
        {
            // Flow: Lockable gate, then the conflict check through GetLocked with the same isLocal
            // and operCode, then the DAO write. Any Tag, including the local confirm question, is
            // turned into ErrMessage and blocks the write; Forcelocked writes without this check.
            var deskDal = new TableLockDao();
            var result = new SQLResult<bool>();
            if (string.IsNullOrEmpty(operCode))
            {
                operCode = SysEnvironment.LoginData.OperatorData.UserCode;
            }
            var _otherSettingProxy = new OtherSettingProxy("Lockable");
            if (!_otherSettingProxy.Lockable)
            {
                return result;
            }
            GLog.Instance.WriteLog(string.Format("锁[{0}]桌[{1}]原因[{2}]", tableLockType.ToString(), deskName, lockReason), GLogEnum.Trace);
            var resultGetLocked = GetLocked(deskName, pretableLockType, isLocal, operCode);
            if (!string.IsNullOrEmpty(resultGetLocked.ErrMessage))
            {
                result.ErrMessage = resultGetLocked.ErrMessage;
                return result;
            }
            // Setting 未操作, the state GetLocked treats as unheld, skips the conflict message so it
            // proceeds even while another holder is reported; a DAO error from GetLocked still
            // stops it.
            if (tableLockType != TableLockType.未操作)
            {
                if (resultGetLocked.Tag != null)
                {
                    result.ErrMessage = resultGetLocked.Tag.ToString();
                    return result;
                }
            }
            result = deskDal.Locked(deskName, tableLockType, lockReason, operCode);
            // The flag is set after the DAO call whether or not it succeeded, but not on any of
            // the early returns above.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 桌台加锁
        /// </summary>
        /// <param name="deskName">桌台名称</param>
        /// <param name="tableLockType">桌台锁定类型</param>
        /// <returns></returns>
        public SQLResult<bool> Forcelocked(string deskName, TableLockType tableLockType)
        {
            // Writes the lock with an empty reason and operator code, ignoring both the Lockable
            // setting and any conflict check.
            var deskDal = new TableLockDao();
            var result = new SQLResult<bool>();
            result = deskDal.Locked(deskName, tableLockType, "", "");
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 桌台解锁
        /// </summary>
        /// <param name="deskName">桌台名称</param>
        /// <returns></returns>
        public SQLResult<bool> UnlockedWct(string deskName)
        {
            var deskDal = new TableLockDao();
            var result = new SQLResult<bool>();
            // Unlocking does nothing while locking is switched off and returns the untouched
            // result.
            var _otherSettingProxy = new OtherSettingProxy("Lockable");
            if (!_otherSettingProxy.Lockable)
            {
                return result;
            }
            result = deskDal.UnlockedWct(deskName);
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }
        /// <summary>
        /// 解锁桌台(pos引用）
        /// </summary>
        /// <param name="deskName"></param>
        /// <returns></returns>
        public SQLResult<bool> UnlockedForPos(string deskName, string _useCode)
        {
            var deskDal = new TableLockDao();
            var result = new SQLResult<bool>();
            var _otherSettingProxy = new OtherSettingProxy("Lockable");
            if (!_otherSettingProxy.Lockable)
            {
                return result;
            }
            // _useCode goes straight to the DAO; unlike Locked, no fallback to the logged-in
            // operator is applied here.
            result = deskDal.UnlockedForPos(deskName, _useCode);
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        /// <summary>
        /// 清理桌台锁
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            var deskDal = new TableLockDao();
            var result = new SQLResult<bool>();
            // Clears locks through the DAO regardless of the Lockable setting.
            result = deskDal.CleanLocked();
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }

        #endregion

    }
}
