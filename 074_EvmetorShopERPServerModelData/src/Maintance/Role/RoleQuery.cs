/*
 * Extends the common query with a role id and a role name to filter by; the id reads 0 and the
 * name null until set.
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;

namespace Evmetor.ShopERP.Server.ModelData.Maintance.Role
{
    public class RoleQuery : BaseQuery
    {
        private int m_roleId;
        private string m_roleName;

        public RoleQuery()
        { }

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

    }
}
