/*
 * Serves the mobile web API's system operations: operator login, registering and looking up mobile
 * devices, and reading the branch name and version. Tenant and branch values are read from the
 * current POS login session in SysEnvironment. Login checks the user offline through LoginProxy,
 * and the device calls share one IpadRegisterInfoProxy. The branch name and version are read
 * directly from the session.
 */
using System;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{   /// <summary>
/// WebAPI 企业系统相关操作
/// </summary>
    public class WebSystemOperProxy : WebBaseMobileShopProxy
    {
        #region 登录

        /// <summary>
        /// Login proxy used for the offline POS sign-in.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login.LoginProxy m_loginProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login.LoginProxy();

        /// <summary>
        /// 登录(目前先仅使用Pos登录)
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public SQLResult<bool> Login(string userName, string password, string uuid = "", string version = "")
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            bool LoginResult = false;
            string errMessage = "";
            DateTime loginTime = DateTime.Now;

            string tenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            string branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

            // The session's tenant code is used together with the given user name and password;
            // errMessage and loginTime are filled through ref, and the returned bool becomes Data.
            LoginResult = m_loginProxy.OffLineLoginPOS(tenantCode, userName, password, ref errMessage, ref loginTime);
            sqlResult.Data = LoginResult;
            // ErrMessage is set only on failure, so Data true with an empty message means the
            // login succeeded.
            if (!LoginResult)
            {
                sqlResult.ErrMessage = errMessage;
                return sqlResult;
            }
            return sqlResult;
        }

        #endregion
        #region 手机端运维

        /// <summary>
        /// Device registry proxy shared by AddMobileDevice and SelectById.
        /// </summary>
        private IpadRegisterInfoProxy m_ipadRegisterInfoProxy = new IpadRegisterInfoProxy();
        /// <param name="deviceId"></param>
        /// <param name="deviceType">1 IPAD; 2 Android</param>
        /// <param name="deviceName"></param>
        /// <param name="hasRight"></param>
        /// <returns></returns>
        public SQLResult<IpadRegisterInfoData> AddMobileDevice(string deviceId, string deviceType, string deviceName, string hasRight = "N")
        {

            IpadRegisterInfoProxy proxy = m_ipadRegisterInfoProxy;

            // The new record belongs to the login tenant and starts with an empty operator id. It
            // stamps lastDate with the current time in yyyy-MM-dd HH:mm:ss form and takes hasRight
            // as given, which defaults to "N".
            IpadRegisterInfoData data = new IpadRegisterInfoData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.iPadUid = deviceId;
            data.iPadName = deviceName;
            data.devType = deviceType;
            data.operId = string.Empty;
            data.lastDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            data.hasRight = hasRight;

            return proxy.Insert(data);
        }


        /// <summary>
        /// 查询指定设备的信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop.IpadRegisterInfoData> SelectById(string deviceId)
        {

            IpadRegisterInfoQuery query = new IpadRegisterInfoQuery();
            // Looks up the device by its id within the login tenant.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.iPadUid = deviceId;

            var result = m_ipadRegisterInfoProxy.SelectById(query);

            return result;
        }


        /// <summary>
        /// 获取前端门店名称
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> GetBranchName()
        {
            // Wraps the session branch name in an SQLResult with no error, so callers read it like
            // the other results.
            return new SQLResult<string> { Data = SysEnvironment.LoginData.OperatorData.BranchName };
        }
        /// <summary>
        /// 版本号
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            // Returns a plain version string, unlike the other methods here, which wrap their
            // results in SQLResult.
            return SysEnvironment.SysVersionsNo;
        }
        #endregion

    }
}
