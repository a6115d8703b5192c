/*
 * Holds a desk's lock time, locking operator and lock state, where the state string reads "0"
 * whenever it is empty.
 */
using System;
using Microsoft.Common.Extensoin;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    /// 
    /// 餐台锁定实体
    /// 
    [Serializable()]
    public class DeskLockedData
    {
        public DeskLockedData()
        {

        }
        private string m_lockedTime;
        /// 
        /// 锁台时间
        /// 
        public string LockedTime
        {
            set { m_lockedTime = value; }
            get { return m_lockedTime; }
        }
        private string m_operCode;
        /// 
        /// 锁台操作员工号
        /// 
        public string OperCode
        {
            set { m_operCode = value; }
            get { return m_operCode; }
        }
        private string m_state ="0";
        /// 
        /// 状态 0未锁定，1锁定
        /// 
        public string State
        {
            set { m_state = value; }
            get {
                // Null or empty is replaced by "0" and stored before returning, so setting State
                // to "" reads back "0"; any other value, such as "1", is returned unchecked.
                if(string.IsNullOrEmpty(m_state))
                {
                    m_state = "0"; //防止出现空的情况下，一直显示锁台界面
                }
                return m_state; }
        }
    }
}
