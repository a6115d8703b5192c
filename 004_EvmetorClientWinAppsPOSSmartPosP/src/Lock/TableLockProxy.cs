/*
 * Locks desks, and records named by a type and a mark, through a lock store. Each lock request
 * first reads the existing lock and decides whether it still applies, and writes a new state only
 * when no conflict is found. Both classes create a new DAO on every call and keep no state of
 * their own. GetLocked returns the stored lock in Data and a conflict message in Tag, and Locked
 * turns a non-null Tag into ErrMessage. When the "Lockable" setting is off, GetLocked, Locked and
 * UnlockedWct return an empty result without touching the store. Forcelocked and CleanLocked skip
 * both that setting and the conflict check.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Attributes;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Lock
{
    /// <summary>
    /// Desk locks, keyed by desk name. Every method that writes sets
    /// LocalDALCacheData.Instance.IsReceivedDeskOrder to true after the write.
    /// </summary>
    public class TableLockProxy
    {


        // Methods
        public TableLockProxy()
        {
        }

        /// <summary>
        /// The three query methods pass straight through to TableLockDao, with no Lockable check
        /// and no expiry handling.
        /// </summary>
        public SQLResult<TableLockData> SelectById(TableLockQuery _deskQuery)
        {
            var dao = new TableLockDao();
            return dao.SelectById(_deskQuery);
        }
        public SQLResult<List<TableLockData>> Select(TableLockQuery _deskQuery)
        {
            var dao = new TableLockDao();
            return dao.Select(_deskQuery);
        }
        public PaginationResult<List<TableLockData>> SelectPage(TableLockQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            var dao = new TableLockDao();
            return dao.SelectPage(_deskQuery, _pageIndex, _pageSize, _isGetRecCount);
        }


        /// <summary>
        /// Reports whether another holder blocks the caller. ErrMessage means the read failed, and
        /// a non-null Tag means there is a conflict. A null Tag means the desk is free, the lock
        /// has expired, or it belongs to this operator on this IP in the expected state. Data can
        /// be set even when there is no conflict.
        /// </summary>
        public SQLResult<LockedData> GetLocked(string deskName, TableLockType pretableLockType, bool isLocal = true, string operCode = "")
        {
            var dao = new TableLockDao();
            var result = new SQLResult<LockedData>();
            // An empty operCode means the logged-in operator, so the ownership check below
            // compares against the current user.
            if (string.IsNullOrEmpty(operCode))
            {
                operCode = SysEnvironment.LoginData.OperatorData.UserCode;
            }


            var otherSettingProxy = new OtherSettingProxy("Lockable");
            bool _lockEnabled = otherSettingProxy.Lockable;

            // With locking disabled, Data, Tag and ErrMessage stay unset, so callers see no lock
            // and no error.
            if (!_lockEnabled)
            {
                return result;
            }


            SQLResult<LockedData> lockeResult = dao.SelectLockedData(deskName);

            // A read error is passed on without any lock data.
            if (!string.IsNullOrEmpty(lockeResult.ErrMessage))
            {
                result.ErrMessage = lockeResult.ErrMessage;
                return result;
            }

            result.Data = lockeResult.Data;
            LockedData _lockedData = lockeResult.Data;

            // A missing row and the 未锁 state both skip the checks and fall through with no Tag.
            if (_lockedData != null && _lockedData.State != TableLockType.未锁)
            {



                string wctTime = EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.WctLockedTime ?? "0";

                double wctTimeTry = 0;

                // If the config value doesn't parse, TryParse leaves wctTimeTry at 0, so the limit
                // from the attribute is used unchanged.
                double.TryParse(wctTime, out wctTimeTry);

                // The expiry limit comes from the TableLockEffectTimeAttribute on the enum field
                // named after the state. A state without that attribute never expires here.
                TableLockEffectTimeAttribute _attribute = (TableLockEffectTimeAttribute)Attribute.GetCustomAttribute(typeof(TableLockType).GetField(_lockedData.State.ToString()), typeof(TableLockEffectTimeAttribute));

                GLog.Instance.WriteLog(_lockedData.State.ToString(), GLogEnum.日志 );

                if (_attribute != null)
                {

                    // Offline callers use OffLine and online callers use OnLine. A positive config
                    // value replaces the limit only for online calls. A negative value sets 99999
                    // for both kinds of call. For example, WctLockedTime "30" with isLocal false
                    // gives a limit of 30, while "-1" gives 99999.
                    double time = isLocal ? _attribute.OffLine : _attribute.OnLine;
                    if (wctTimeTry > 0 && !isLocal)
                    {
                        time = wctTimeTry;
                    }
                    else if (wctTimeTry < 0)
                    {
                        time = 99999;
                    }

                    GLog.Instance.WriteLog("GetTotalSeconds:" + DateTimeExtend.GetTotalSeconds(DateTime.Now, _lockedData.LockedTime).ToString("0.##") + " _overTime:" + time.ToString("0.##") + " _wctTime:" + wctTimeTry.ToString("0.##"), GLogEnum.日志 );

                    // If the lock is older than the limit, it is treated as expired. The method
                    // returns without a Tag, so Locked can overwrite it.
                    if (DateTimeExtend.GetTotalSeconds(DateTime.Now, _lockedData.LockedTime) > time)
                    {

                        return result;
                    }

                }

                // A different operator always conflicts. Offline callers see who locked the desk,
                // when, and why. Online callers see only the reason.
                if (_lockedData.OperCode != operCode)
                {
                    if (isLocal)
                    {
                        result.Tag = String.Format("桌台[{0}]已被[{1}]于[{2}]加锁[{3}]，请沟通后进行解锁\n同时操作可能引起数据异常！", deskName, _lockedData.OperCode, _lockedData.LockedTime, _lockedData.Reason);
                    }
                    else
                    {
                        result.Tag = String.Format("桌台[{0}]正在操作[{1}]，请与沟通商家或等等待操作完成！", deskName, _lockedData.Reason);
                    }



                }
                else
                {
                    // The same operator on another machine, judged by the stored IP against the
                    // local IP, still conflicts.
                    if (_lockedData.IP != SysTool.GetLocalIp())
                    {

                        if (isLocal)
                        {
                            result.Tag = String.Format("桌台[{0}]已被[{1}]IP[{2}]于[{3}]加锁[{4}]，请沟通后进行解锁\n同时操作可能引起数据异常！", deskName, _lockedData.OperCode, _lockedData.IP, _lockedData.LockedTime, _lockedData.Reason);
                        }
                        else
                        {
                            result.Tag = String.Format("桌台[{0}]正在操作[{1}]，请与沟通商家或等等待操作完成！", deskName, _lockedData.Reason);
                        }





                    }
                    else if (_lockedData.State != pretableLockType)
                    {
                        // This check runs only for the same operator on the same IP when the
                        // stored state differs from the one the caller expects. Offline callers
                        // always get a Tag. Online callers get one only if the stored operator is
                        // the logged-in user, which can differ from an operCode that was passed
                        // in.
                        if (isLocal)
                        {
                            result.Tag = String.Format("桌台[{0}]已于[{1}]加锁[{2}]，请先解锁后再操作", deskName, _lockedData.LockedTime, _lockedData.Reason);
                        }
                        else if (_lockedData.OperCode == SysEnvironment.LoginData.OperatorData.UserCode)
                        {
                            result.Tag = String.Format("桌台[{0}]正在操作[{1}]，请先解锁后再操作", deskName, _lockedData.Reason);
                        }
                    }

                }







                return result;

            }



            return result;

        }

        //本机锁桌
        public SQLResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType, string deskName, string lockReason, bool isLocal = true, string operCode = "")
        {


            // Writes tableLockType for the desk after GetLocked finds no conflict. When the
            // Lockable setting is off, it returns an empty result and writes nothing.
            var dao = new TableLockDao();
            var result = new SQLResult<bool>();
            if (string.IsNullOrEmpty(operCode))
            {
                operCode = SysEnvironment.LoginData.OperatorData.UserCode;
            }

            var otherSettingProxy = new OtherSettingProxy("Lockable");
            bool _lockEnabled = otherSettingProxy.Lockable;

            if (!_lockEnabled)
            {
                return result;
            }

            GLog.Instance.WriteLog(string.Format("锁[{0}]桌[{1}]原因[{2}]", tableLockType.ToString(), deskName, lockReason), GLogEnum.警告 );


            // pretableLockType is the state this operator expects to find. A matching lock of
            // their own doesn't block the write.
            SQLResult<LockedData> lockedResult = GetLocked(deskName, pretableLockType, isLocal, operCode);

            if (!string.IsNullOrEmpty(lockedResult.ErrMessage))
            {
                result.ErrMessage = lockedResult.ErrMessage;
                return result;
            }


            // Writing 未锁 goes ahead even when there is a conflict, so an unlock never fails on a
            // Tag. Only a lock request is refused, with the Tag text moved into ErrMessage.
            if (tableLockType != TableLockType.未锁 && lockedResult.Tag != null)
            {
                result.ErrMessage = lockedResult.Tag.ToString();
                return result;
            }

            result = dao.Locked(deskName, tableLockType, lockReason, operCode);

            // This flag is set only after dao.Locked has run. Both the early returns above leave
            // it alone.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;

            return result;

        }
        //强制锁桌
        public SQLResult<bool> Forcelocked(string deskName, TableLockType tableLockType)
        {


            // Writes the state directly with an empty reason and an empty operator code. It checks
            // neither the Lockable setting nor any existing lock.
            var dao = new TableLockDao();
            var result = new SQLResult<bool>();




            result = dao.Locked(deskName, tableLockType, "", "");
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;

        }
        /// <summary>
        /// Unlocks through dao.UnlockedWct and honours the Lockable setting, but does not check for
        /// conflicts first.
        /// </summary>
        public SQLResult<bool> UnlockedWct(string deskName)
        {

            var dao = new TableLockDao();
            var result = new SQLResult<bool>();

            var otherSettingProxy = new OtherSettingProxy("Lockable");
            bool _lockEnabled = otherSettingProxy.Lockable;
            if (!_lockEnabled)
            {
                return result;
            }
            result = dao.UnlockedWct(deskName);
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;
        }
        /// <summary>
        /// Clears locks through dao.CleanLocked with no Lockable check, then sets the cache flag
        /// like the other writes.
        /// </summary>
        public SQLResult<bool> CleanLocked()
        {


            var dao = new TableLockDao();
            var result = new SQLResult<bool>();
            result = dao.CleanLocked();
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            return result;

        }




    }


    /// <summary>
    /// Locks identified by a MainLockType and a mark, and owned by an operator together with a
    /// user. Unlike TableLockProxy, it never changes LocalDALCacheData.
    /// </summary>
    public class SQLiteMainLockProxy
    {

        // Methods
        public SQLiteMainLockProxy()
        {
        }

        public SQLResult<SQLiteMainLockData> SelectById(SQLiteLockQuery _deskQuery)
        {
            var dao = new SQLiteMainLockDao();
            return dao.SelectById(_deskQuery);
        }
        public SQLResult<List<SQLiteMainLockData>> Select(SQLiteLockQuery _deskQuery)
        {
            var dao = new SQLiteMainLockDao();
            return dao.Select(_deskQuery);
        }
        public PaginationResult<List<SQLiteMainLockData>> SelectPage(SQLiteLockQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            var dao = new SQLiteMainLockDao();
            return dao.SelectPage(_deskQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// Works like TableLockProxy.GetLocked, with two differences. Ownership is always checked
        /// against the logged-in operator plus the given user, since there is no operCode
        /// parameter. There is also no check on the expected state, so the same owner on the same
        /// IP is never blocked.
        /// </summary>
        public SQLResult<SQLiteLockedData> GetLocked(MainLockType type, string mark, string user, bool isLocal = true)
        {
            var dao = new SQLiteMainLockDao();
            var result = new SQLResult<SQLiteLockedData>();




            var otherSettingProxy = new OtherSettingProxy("Lockable");
            bool _lockEnabled = otherSettingProxy.Lockable;

            if (!_lockEnabled)
            {
                return result;
            }


            // The stored lock is looked up by both type and mark, so one mark under two types
            // gives two separate locks.
            SQLResult<SQLiteLockedData> lockeResult = dao.SelectLockedData(type, mark);

            if (!string.IsNullOrEmpty(lockeResult.ErrMessage))
            {
                result.ErrMessage = lockeResult.ErrMessage;
                return result;
            }

            result.Data = lockeResult.Data;
            SQLiteLockedData _lockedData = lockeResult.Data;

            if (_lockedData != null && _lockedData.State != TableLockType.未锁)
            {

                string wctTime = EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.WctLockedTime ?? "0";

                double wctTimeTry = 0;

                double.TryParse(wctTime, out wctTimeTry);

                TableLockEffectTimeAttribute _attribute = (TableLockEffectTimeAttribute)Attribute.GetCustomAttribute(typeof(TableLockType).GetField(_lockedData.State.ToString()), typeof(TableLockEffectTimeAttribute));

                GLog.Instance.WriteLog(_lockedData.State.ToString(), GLogEnum.日志 );

                if (_attribute != null)
                {

                    // The expiry rules are the same as for desk locks: an offline or online limit
                    // from the attribute, a positive config value for online calls only, and 99999
                    // when the config value is negative.
                    double time = isLocal ? _attribute.OffLine : _attribute.OnLine;
                    if (wctTimeTry > 0 && !isLocal)
                    {
                        time = wctTimeTry;
                    }
                    else if (wctTimeTry < 0)
                    {
                        time = 99999;
                    }

                    GLog.Instance.WriteLog("【SQLite】GetTotalSeconds:" + DateTimeExtend.GetTotalSeconds(DateTime.Now, _lockedData.LockedTime).ToString("0.##") + " _overTime:" + time.ToString("0.##") + " _wctTime:" + wctTimeTry.ToString("0.##"), GLogEnum.日志 );

                    if (DateTimeExtend.GetTotalSeconds(DateTime.Now, _lockedData.LockedTime) > time)
                    {

                        return result;
                    }

                }

                // This value is used only in the messages. With User "u" and OperCode "01", for
                // example, the message shows "01/u".
                string _operCode = _lockedData.OperCode;

                if (!string.IsNullOrEmpty(_lockedData.User))
                {

                    _operCode = string.Format("{0}/{1}", _lockedData.OperCode, _lockedData.User);
                }

                // The stored operator code is compared with the login code and the stored User with
                // the given user. An empty stored User against a null argument also mismatches.
                if (_lockedData.OperCode != SysEnvironment.LoginData.OperatorData.UserCode || _lockedData.User != user)
                {
                    if (isLocal)
                    {
                        result.Tag = String.Format("[{0}]已被[{1}]于[{2}]加锁[{3}]，请沟通后进行解锁\n同时操作可能引起数据异常！", mark, _operCode, _lockedData.LockedTime, _lockedData.Reason);
                    }
                    else
                    {
                        result.Tag = String.Format("[{0}]正在操作[{1}]，请与沟通商家或等等待操作完成！", mark, _lockedData.Reason);
                    }



                }
                else
                {
                    // When the operator and user match, only a different IP is a conflict.
                    if (_lockedData.IP != SysTool.GetLocalIp())
                    {

                        if (isLocal)
                        {
                            result.Tag = String.Format("[{0}]已被[{1}]IP[{2}]于[{3}]加锁[{4}]，请沟通后进行解锁\n同时操作可能引起数据异常！", mark, _operCode, _lockedData.IP, _lockedData.LockedTime, _lockedData.Reason);
                        }
                        else
                        {
                            result.Tag = String.Format("[{0}]正在操作[{1}]，请与沟通商家或等等待操作完成！", mark, _lockedData.Reason);
                        }
                    }

                }


                return result;

            }



            return result;

        }


        /// <summary>
        /// Checks for a conflict through GetLocked, then writes the lock through the DAO. An unlock
        /// (未锁) is written even when there is a conflict, as with desk locks.
        /// </summary>
        public SQLResult<bool> Locked(MainLockType type, string mark, TableLockType tableLockType, string lockReason, string user, bool isLocal = true)
        {


            var dao = new SQLiteMainLockDao();
            var result = new SQLResult<bool>();



            var otherSettingProxy = new OtherSettingProxy("Lockable");
            bool _lockEnabled = otherSettingProxy.Lockable;

            if (!_lockEnabled)
            {
                return result;
            }

            GLog.Instance.WriteLog(string.Format("锁[{0}]名[{1}]原因[{2}]用户[{3}]", tableLockType.ToString(), mark, lockReason, user), GLogEnum.警告 );


            SQLResult<SQLiteLockedData> lockedResult = GetLocked(type, mark, user, isLocal);

            if (!string.IsNullOrEmpty(lockedResult.ErrMessage))
            {
                result.ErrMessage = lockedResult.ErrMessage;
                return result;
            }


            if (tableLockType != TableLockType.未锁 && lockedResult.Tag != null)
            {
                result.ErrMessage = lockedResult.Tag.ToString();
                return result;
            }

            result = dao.Locked(type, mark, tableLockType, lockReason, user);



            return result;

        }

        /// <summary>
        /// Writes the state with no setting check and no conflict check. The reason is empty, and
        /// the user is stored as the state's enum name.
        /// </summary>
        public SQLResult<bool> Forcelocked(MainLockType type, string mark, TableLockType tableLockType)
        {


            var dao = new SQLiteMainLockDao();
            var result = new SQLResult<bool>();

            result = dao.Locked(type, mark, tableLockType, "", tableLockType.ToString());

            return result;

        }

        /// <summary>
        /// Clears every SQLite lock through dao.CleanLocked, with no Lockable check and no cache
        /// flag.
        /// </summary>
        public SQLResult<bool> CleanLocked()
        {


            var dao = new SQLiteMainLockDao();
            var result = new SQLResult<bool>();
            result = dao.CleanLocked();

            return result;

        }




    }

}
