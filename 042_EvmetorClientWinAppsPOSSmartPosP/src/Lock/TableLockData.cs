/*
 * Describes one table lock. TableLockData, a BaseData record, holds the lock row id, the desk id
 * and the desk name. It nests a LockedData that carries the lock state, reason, time, operator
 * code and IP. Both classes are marked serializable, so the nested object can be serialized along
 * with its parent. Each property only reads or writes its backing field.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using System;

    [Serializable]
    public class LockedData
    {
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.TableLockType m_state;
        /// <summary>
        /// The text fields start as empty strings rather than null, so a fresh LockedData can be
        /// shown or stored without null checks. LockedTime is plain text, not a DateTime, so any
        /// parsing falls to the caller.
        /// </summary>
        private string m_reason = "";
        private string m_lockedTime = "";
        /// <summary>
        /// OperCode and IP start with fixed default text, which stays until a caller overwrites it.
        /// </summary>
        private string m_operCode = "0000";
        private string m_ip = "127.0.0.0";

        /// <summary>
        /// 开台状态
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.TableLockType State
        {
            get
            {
                return this.m_state;
            }
            set
            {
                this.m_state = value;
            }
        }

        /// <summary>
        /// 锁台原因
        /// </summary>
        public string Reason
        {
            get
            {
                return this.m_reason;
            }
            set
            {
                this.m_reason = value;
            }
        }

        /// <summary>
        /// 锁台时间
        /// </summary>
        public string LockedTime
        {
            get
            {
                return this.m_lockedTime;
            }
            set
            {
                this.m_lockedTime = value;
            }
        }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperCode
        {
            get
            {
                return this.m_operCode;
            }
            set
            {
                this.m_operCode = value;
            }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IP
        {
            get
            {
                return this.m_ip;
            }
            set
            {
                this.m_ip = value;
            }
        }
    }

    [Serializable]
    public class TableLockData : BaseData
    {
        private long m_deskLockId ;
        private long m_deskId;
        private string m_deskName;
        /// <summary>
        /// Created eagerly, so LockedInfo is non-null on a new instance. The setter can still
        /// assign null, and any member access through LockedInfo would then throw.
        /// </summary>
        private LockedData m_lockedInfo = new LockedData();

        public long TableLockId
        {
            get { return m_deskLockId; }
            set { m_deskLockId = value; }
        }

        public long DeskId
        {
            get
            {
                return this.m_deskId;
            }
            set
            {
                this.m_deskId = value;
            }
        }

        public string DeskName
        {
            get
            {
                return this.m_deskName;
            }
            set
            {
                this.m_deskName = value;
            }
        }

        public LockedData LockedInfo
        {
            get
            {
                return this.m_lockedInfo;
            }
            set
            {
                this.m_lockedInfo = value;
            }
        }
    }
}
