/*
 * Serializable record of an order's lock state, lock time and operator code. Only State has a
 * fallback; the other two return whatever was set, including null.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    [Serializable]
    public class OrderLockedData
    {
        public OrderLockedData()
        { }
        private string m_lockedTime;
        private string m_operCode;
        private string m_state = "0";

        public string State
        {
            get {
                // A null or empty state is written back into the field as "0", so this getter has
                // a side effect and later reads and serialization see "0".
                if (string.IsNullOrEmpty(m_state))
                {
                    m_state = "0";
                }
                return m_state;
            }
            set { m_state = value; }
        }
        public string LockedTime
        {
            get { return m_lockedTime; }
            set { m_lockedTime = value; }
        }

        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }
    }

}
