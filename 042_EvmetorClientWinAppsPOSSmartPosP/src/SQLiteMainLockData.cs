/*
 * SQLiteLockedData holds one lock's state, reason, lock time text, user, operator code and IP, and
 * each string starts non-null. SQLiteMainLockData, a BaseData, pairs a MainLockType and a Mark
 * string with its own SQLiteLockedData instance. TemporaryBillInfo is a separate BaseData record
 * linking an order number to bill order ids, a desk, a state and a paying operator.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Concurrent;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode
{
    [Serializable]
    public class SQLiteLockedData
    {
        private TableLockType m_state;

        public TableLockType State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        private string m_reason = "";

        public string Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }
        /// <summary>
        /// Reason and LockedTime start as empty strings, but their setters accept null; only User
        /// and Mark turn null into an empty string.
        /// </summary>
        private string m_lockedTime = "";

        public string LockedTime
        {
            get { return m_lockedTime; }
            set { m_lockedTime = value; }
        }

        private string m_user = "";

        public string User
        {
            get { return m_user; }
            set { m_user = value == null ? "" : value; }
        }

        /// <summary>
        /// OperCode and IP keep these starting strings until assigned.
        /// </summary>
        private string m_operCode = "0000";

        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }
        private string m_ip = "127.0.0.0";

        public string IP
        {
            get { return m_ip; }
            set { m_ip = value; }
        }
    }
    [Serializable]
    public class SQLiteMainLockData : BaseData
    {
        private MainLockType m_Type;
        /// <summary>
        /// 锁定类型
        /// </summary>
        public MainLockType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        private string m_Mark = "";
        /// <summary>
        /// MarkJson序列化之后的数据
        /// </summary>
        public string Mark
        {
            get { return m_Mark; }
            set { m_Mark = value == null ? "" : value; }
        }

        /// <summary>
        /// Each SQLiteMainLockData gets its own SQLiteLockedData, so LockedInfo is non-null on a
        /// new instance; the setter still accepts null.
        /// </summary>
        private SQLiteLockedData m_lockedInfo = new SQLiteLockedData();
        /// <summary>
        /// 锁定参数
        /// </summary>
        public SQLiteLockedData LockedInfo
        {
            get { return m_lockedInfo; }
            set { m_lockedInfo = value; }
        }
    }


    /// <summary>
    /// 临时账单
    /// </summary>
    [Serializable]
    public class TemporaryBillInfo : BaseData
    {
        public string OrderNo { get; set; }
        public string BillOrderId { get; set; }
        public string BillOrderNo { get; set; }
        public long DeskId { get; set; }
        /// <summary>
        /// State is a plain int; no set of values is enforced here.
        /// </summary>
        public int State { get; set; }
        public long PayOperId { get; set; }
    }
    
}
