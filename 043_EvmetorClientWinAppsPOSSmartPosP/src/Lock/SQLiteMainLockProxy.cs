/*
 * Reads, takes, forces and clears locks kept in a local SQLite table, where each lock is
 * identified by a lock type and a mark. Query methods pass straight to a new SQLiteMainLockDao.
 * GetLocked decides whether an existing lock blocks the caller. It ignores a lock whose state is 0
 * or whose age exceeds its timeout, and otherwise sets Tag to a message when the holder's
 * operator, user or IP differs from the caller's. Locked relies on that Tag and refuses the lock
 * when it is set, unless the requested type is NoLocked. Both return an empty result and do
 * nothing while the Lockable setting is off.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock
{
    public class SQLiteMainLockProxy
    {
        public SQLiteMainLockProxy()
        {
        }

        /// <summary>
        /// Each query creates a fresh DAO and returns its result unchanged.
        /// </summary>
        public SQLResult<SQLiteMainLockData> SelectById(SQLiteLockQuery _deskQuery)
        {
            return new SQLiteMainLockDao().SelectById(_deskQuery);
        }

        public SQLResult<List<SQLiteMainLockData>> Select(SQLiteLockQuery _deskQuery)
        {
            return new SQLiteMainLockDao().Select(_deskQuery);
        }

        public Microsoft.Common.PaginationResult<List<SQLiteMainLockData>> SelectPage(SQLiteLockQuery _deskQuery,
            int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            return new SQLiteMainLockDao().SelectPage(_deskQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// Data carries the stored lock even when that lock does not block; only Tag signals that
        /// another party holds it, and ErrMessage signals a lookup failure.
        /// </summary>
        public SQLResult<SQLiteLockedData> GetLocked(MainLockType type, string mark, string user, bool isLocal = true)
        {
            SQLiteMainLockDao sQLiteMainLockDao = new SQLiteMainLockDao();
            SQLResult<SQLiteLockedData> sQLResult = new SQLResult<SQLiteLockedData>();
            var oSetting = new OtherSettingProxy("Lockable");
            // With locking off, the result has no Data, Tag or error, which Locked treats as free
            // to proceed.
            if (!oSetting.Lockable) return sQLResult;

            SQLResult<SQLiteLockedData> locked = sQLiteMainLockDao.SelectLockedData(type, mark);
            if (!string.IsNullOrEmpty(locked.ErrMessage))
            {
                sQLResult.ErrMessage = locked.ErrMessage;
                return sQLResult;
            }

            sQLResult.Data = locked.Data;
            // A state of 0 counts as unlocked: Data is returned without a Tag.
            if (locked.Data != null && locked.Data.State != 0)
            {
                var  _wctTime = 0d;
                // WctLockedTime falls back to "0" when any link in the config chain is null, and
                // an unparsable value also leaves 0.
                double.TryParse(EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.WctLockedTime ??"0", out _wctTime);
                // Reads the timeout attribute from the TableLockType field named by the state's
                // string form; with no attribute, _key is null, the age check is skipped and the
                // lock never expires by time.
                TableLockEffectTimeAttribute _key = (TableLockEffectTimeAttribute)Attribute.GetCustomAttribute(typeof(TableLockType).GetField(locked.Data.State.ToString()), typeof(TableLockEffectTimeAttribute));
                GLog.Instance.WriteLog(locked.Data.State.ToString(), GLogEnum.Error);

                if (_key != null)
                {
                    // OffLine applies to local checks and OnLine to remote ones. A positive WCT
                    // time replaces only the remote timeout, and a negative one sets 99999 for
                    // both; for example, -1 lets a local lock stand until GetTotalSeconds exceeds
                    // 99999.
                    var _overTime = isLocal ? _key.OffLine : _key.OnLine;
                    // 如果是WCT系统上的锁定时间，那么走这里计算
                    if (_wctTime > 0 && !isLocal) _overTime = _wctTime;
                    else if (_wctTime < 0) _overTime = 99999;
                    
                    GLog.Instance.WriteLog("【SQLite】GetTotalSeconds:" + DateTime.Now.GetTotalSeconds(locked.Data.LockedTime).ToString("0.##") 
                                           + " _overTime:" + _overTime.ToString("0.##")
                                           + " _wctTime:" + _wctTime.ToString("0.##"), GLogEnum.Error);
                    // Past the timeout the lock is treated as released, so Data comes back without
                    // a Tag.
                    if (DateTime.Now.GetTotalSeconds(locked.Data.LockedTime) > _overTime) return sQLResult;
                }

                // The holder is shown as OperCode, or as OperCode/User when User is set.
                string strOperName = locked.Data.OperCode;
                if (!string.IsNullOrEmpty(locked.Data.User)) strOperName += string.Format("/{0}", locked.Data.User);
                // The lock belongs to the caller only if the stored operator code equals the
                // logged-in user code and the User field matches. Even then, a different IP still
                // counts as held by someone else.
                if (!(locked.Data.OperCode == SysEnvironment.LoginData.OperatorData.UserCode && locked.Data.User == user))
                {
                    // Local callers get a message naming the holder, time and reason; remote
                    // callers get only the mark and reason.
                    if (isLocal)
                        sQLResult.Tag = string.Format("[{0}]已被[{1}]于[{2}]加锁[{3}]，请沟通后进行解锁\n同时操作可能引起数据异常！", mark, strOperName, locked.Data.LockedTime, locked.Data.Reason);
                    else
                        sQLResult.Tag = string.Format("[{0}]正在操作[{1}]，请与商家沟通或等等待操作完成！", mark, locked.Data.Reason);
                        
                } else if (locked.Data.IP != SysTool.GetLocalIp())
                {
                    if (isLocal)
                        sQLResult.Tag = string.Format("[{0}]已被[{1}]IP[{2}]于[{3}]加锁[{4}]，请沟通后进行解锁\n同时操作可能引起数据异常！", mark, strOperName, locked.Data.IP, locked.Data.LockedTime, locked.Data.Reason);
                    else
                        sQLResult.Tag = string.Format("[{0}]正在操作[{1}]，请与商家沟通或等等待操作完成！", mark, locked.Data.Reason);
                }

                return sQLResult;
            }

            return sQLResult;
        }

        /// <summary>
        /// Runs GetLocked with the same user and isLocal values, so the timeout and holder rules
        /// decide whether the lock may be written.
        /// </summary>
        public SQLResult<bool> Locked(MainLockType type, string mark, TableLockType tableLockType, string lockReason, string user, bool isLocal = true)
        {
            SQLiteMainLockDao sQLiteMainLockDao = new SQLiteMainLockDao();
            SQLResult<bool> sQLResult = new SQLResult<bool>();
            var oSetting = new OtherSettingProxy("Lockable");
            // With locking off, nothing is written and the result carries no error.
            if (!oSetting.Lockable) return sQLResult;
            GLog.Instance.WriteLog(string.Format("锁[{0}]名[{1}]原因[{2}]用户[{3}]", tableLockType.ToString(), mark, lockReason, user), GLogEnum.Operations);

            SQLResult<SQLiteLockedData> getLocked = GetLocked(type, mark, user, isLocal);
            if (!string.IsNullOrEmpty(getLocked.ErrMessage))
            {
                sQLResult.ErrMessage = getLocked.ErrMessage;
                return sQLResult;
            }
            // A NoLocked request skips the holder check, so writing NoLocked goes ahead even when
            // another holder is reported.
            if (tableLockType != TableLockType.NoLocked && getLocked.Tag != null)
            {
                sQLResult.ErrMessage = getLocked.Tag.ToString();
                return sQLResult;
            }

            // The DAO writes the lock with the caller's reason and user.
            sQLResult = sQLiteMainLockDao.Locked(type, mark, tableLockType, lockReason, user);
            return sQLResult;
        }

        /// <summary>
        /// Ignores both the Lockable setting and the holder check, and writes the lock with an
        /// empty reason and the lock type's name as the user.
        /// </summary>
        public SQLResult<bool> Forcelocked(MainLockType type, string mark, TableLockType tableLockType)
        {
            SQLiteMainLockDao sQLiteMainLockDao = new SQLiteMainLockDao();
            SQLResult<bool> returnResult = new SQLResult<bool>();
            return sQLiteMainLockDao.Locked(type, mark, tableLockType, "", tableLockType.ToString());
        }

        /// <summary>
        /// Passes straight to the DAO without checking the Lockable setting.
        /// </summary>
        public SQLResult<bool> CleanLocked()
        {
            SQLiteMainLockDao sQLiteMainLockDao = new SQLiteMainLockDao();
            SQLResult<bool> returnResult = new SQLResult<bool>();
            return sQLiteMainLockDao.CleanLocked();
        }
    }
}
