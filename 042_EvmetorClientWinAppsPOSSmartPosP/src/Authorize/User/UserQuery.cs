/*
 * Query filter that adds a branch id, user id, user code and user name to the BaseQuery members.
 * Ids start at 0 and strings at null, and the setters store values unchecked.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User
{
    public class UserQuery : BaseQuery
    {
        #region Model
        /// <summary>
        /// A default 0 and an explicitly assigned 0 look the same to whoever reads the query.
        /// </summary>
        private long m_branchId;
        private long m_userId;
        private string m_userCode;
        private string m_userName;

        public long BranchId
        {
            set { m_branchId = value; }
            get { return m_branchId; }
        }
        public long UserId
        {
            set { m_userId = value; }
            get { return m_userId; }
        }
        public string UserCode
        {
            set { m_userCode = value; }
            get { return m_userCode; }
        }
        public string UserName
        {
            set { m_userName = value; }
            get { return m_userName; }
        }
        #endregion Model

    }
}
