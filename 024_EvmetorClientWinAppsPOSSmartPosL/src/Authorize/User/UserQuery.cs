/*
 * Adds user search criteria to BaseQuery: branch id, user id, user code and user name. Ids left
 * unset stay 0 and strings stay null. How zero or null criteria are treated is decided by the code
 * that runs the query.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User {
    public class UserQuery:BaseQuery {
        private long m_branchId;
        private long m_userId;
        private string m_userCode;
        private string m_userName;

        /// <summary>
        /// Implicitly runs BaseQuery's parameterless constructor, the same as the explicit base()
        /// call in the other query types.
        /// </summary>
        public UserQuery() {
        }

        public long BranchId {
            get {
                return m_branchId;
            }
            set {
                m_branchId = value;
            }
        }
        public long UserId {
            get {
                return m_userId;
            }
            set {
                m_userId = value;
            }
        }
        public string UserCode {
            get {
                return m_userCode;
            }
            set {
                m_userCode = value;
            }
        }

        public string UserName {
            get {
                return m_userName;
            }
            set {
                m_userName = value;
            }
        }

    }
    
}
