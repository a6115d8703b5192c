/*
 * Describes one role as a BaseData record, adding an id, a name, a note and a user count, so it
 * also carries the tenant, time and auxiliary fields.
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;

namespace Evmetor.ShopERP.Server.ModelData.Maintance.Role
{
    public class RoleData : BaseData
    {
        private int m_roleId;
        private string m_roleName;
        private string m_note;
        /// <summary>
        /// Stored as given; nothing here counts or updates it.
        /// </summary>
        private int m_userCount;

        public RoleData()
        {
        }

        public int RoleId
        {
            get { return m_roleId; }
            set { m_roleId = value; }
        }

        public string RoleName
        {
            get { return m_roleName; }
            set { m_roleName = value; }
        }

        public string Note
        {
            get { return m_note; }
            set { m_note = value; }
        }

        public int UserCount
        {
            get { return m_userCount; }
            set { m_userCount = value; }
        }
    };
}
