/*
 * Holds the current and the previous operator as UserData. Both getters create an empty UserData
 * on demand, so reads never return null. Assigning null makes the next read produce a fresh
 * object, and changes made to an earlier returned instance are not carried into it.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Branch;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Login
{
    public class LoginData
    {
        private UserData m_operatorData;
        private UserData m_lastoperatorData;

        /// <summary>
        /// 操作员信息
        /// </summary>
        public UserData OperatorData
        {
            get
            {
                if (m_operatorData == null)
                {
                    m_operatorData = new UserData();
                }
                return m_operatorData;
            }

            set
            {
                m_operatorData = value;
            }
        }

        /// <summary>
        /// 上一操作员信息
        /// </summary>
        public UserData LastOperatorData
        {
            get
            {
                if (m_lastoperatorData == null)
                {
                    m_lastoperatorData = new UserData();
                }
                return m_lastoperatorData;
            }

            set
            {
                m_lastoperatorData = value;
            }
        }
    }
}
