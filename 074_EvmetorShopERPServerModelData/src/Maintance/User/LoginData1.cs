/*
 * Wraps a single UserData inside a BaseData record, so the user travels with its own tenant and
 * time fields.
 */
using Evmetor.ShopERP.Server.ModelData.Common.ComBase;

namespace Evmetor.ShopERP.Server.ModelData.Maintance.User
{
    public class LoginData1 : BaseData
    {
        private UserData m_userData;

        public LoginData1()
        { }

        public UserData UserData
        {
            get { return m_userData; }
            set { m_userData = value; }
        }
    };
}
