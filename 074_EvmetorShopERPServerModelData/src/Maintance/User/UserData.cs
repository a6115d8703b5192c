/*
 * Describes one user as a BaseData record. It holds identity and login strings, a note, an
 * employee id, a correlate id and name, and a list of RoleData. The role count is stored apart
 * from the list, and nothing here keeps the two in step. Shop id and shop name come with fixed
 * defaults, so a new user already has both filled in until a caller overwrites them.
 */
using System.Collections.Generic;
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;
using Evmetor.ShopERP.Server.ModelData.Maintance.Role;

namespace Evmetor.ShopERP.Server.ModelData.Maintance.User
{
    public class UserData : BaseData
    {
        private int m_userId;
        private string m_userName;
        private string m_loginName;
        /// <summary>
        /// Held as a plain string with no processing in this class.
        /// </summary>
        private string m_password;
        private int m_roleCount;
        private string m_note;
        private int m_employeeId;
        /// <summary>
        /// Starts null, not empty, so callers must create the list before adding roles.
        /// </summary>
        private List<RoleData> m_roleList;

        private int m_correlateId;
        private string m_correlateName;

        /// <summary>
        /// Initialised to 182 rather than 0, so a check that treats zero as an unset shop will
        /// never find one on a new user.
        /// </summary>
        private int m_shopId = 182;
        public int ShopId
        {
            get { return m_shopId; }
            set { m_shopId = value; }
        }
        /// <summary>
        /// Set as a default next to the shop id; the two setters work independently, so changing
        /// one leaves the other at its default.
        /// </summary>
        private string m_shopName = "南山门店";
        public string ShopName
        {
            get { return m_shopName; }
            set { m_shopName = value; }
        }

        public UserData(){
        }

        public int UserId {
            get { return m_userId; }
            set { m_userId = value; }
        }

        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public string LoginName
        {
            get { return m_loginName; }
            set { m_loginName = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public int RoleCount
        {
            get { return m_roleCount; }
            set { m_roleCount = value; }
        }

        public string Note
        {
            get { return m_note; }
            set { m_note = value; }
        }

        public int EmployeeId
        {
            get { return m_employeeId; }
            set { m_employeeId = value; }
        }

        public List<RoleData> RoleList
        {
            get { return m_roleList; }
            set { m_roleList = value; }
        }

        public int CorrelateId
        {
            get { return m_correlateId; }
            set { m_correlateId = value; }
        }

        public string CorrelateName
        {
            get { return m_correlateName; }
            set { m_correlateName = value; }
        }
    };
}
