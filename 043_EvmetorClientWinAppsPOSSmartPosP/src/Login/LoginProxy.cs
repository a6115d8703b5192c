/*
 * Fronts a single LgoinService instance created with each LoginProxy; most methods forward their
 * arguments, ref and out values included, unchanged and return the service's answer. The logic
 * kept here is the portal login URL: the parameterless GetWebURL reads the last login record and
 * the logged-in operator's password, adjusts login type and branch code, and hands them to the
 * overload that encrypts and formats the query. CheckPopularized asks a configured HTTP endpoint
 * whether the last login's tenant and branch qualify.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login
{
    public class LoginProxy
    {
        /// <summary>
        /// One service per proxy instance; every call on this proxy goes through it, so any state
        /// the service keeps is shared across them.
        /// </summary>
        private LgoinService _loginLogsDao = new LgoinService();

        /// <summary>
        /// 离线登录
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="operatorCode"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool OffLineLogin(string tenantCode, string operatorCode, string password, ref string msg, ref DateTime lastlogintime)
        {
            // msg and lastlogintime are filled in by the service; the proxy adds no checks of its
            // own.
            return _loginLogsDao.OffLineLogin(tenantCode, operatorCode, password, ref msg, ref lastlogintime);
        }
        /// <summary>
        /// 离线登录收银POS
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="operatorCode"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool OffLineLoginPOS(string tenantCode, string operatorCode, string password, ref string msg, ref DateTime lastlogintime)
        {
            return _loginLogsDao.OffLineLoginPOS(tenantCode, operatorCode, password, ref msg, ref lastlogintime);
        }
        /// <summary>
        /// 在线登录
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="operatorCode"></param>
        /// <param name="password"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        public bool OnLineLogin(string tenantCode, string operatorCode, string password, string branchCode,ref string msg)
        {
            return _loginLogsDao.OnLineLogin(tenantCode, operatorCode, password, branchCode, ref msg);
        }

        /// <summary>
        /// 控制台视图登录
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="operatorCode"></param>
        /// <returns></returns>
        public bool ControlCashView(string tenantCode, string operatorCode, string branchCode, string iPadUid = "", string loginkind = "0")
        {
            return _loginLogsDao.ControlCashView(tenantCode, operatorCode, branchCode, iPadUid, loginkind);
        }
        /// <summary>
        /// 获取最近登录的数据，默认获取的当前登录店铺的数据
        /// </summary>
        /// <param name="loginType"></param>
        /// <param name="tenantCode"></param>
        /// <param name="userCode"></param>
        /// <param name="account"></param>
        /// <param name="branchCode"></param>
        /// <param name="branchName"></param>
        public void GetLastLoginData(ref string loginType, ref string tenantCode, ref string userCode, ref string account, ref string branchCode, ref string branchName, bool isMaster = false)
        {
            _loginLogsDao.GetLastLoginData(ref loginType, ref tenantCode, ref userCode, ref account, ref branchCode, ref branchName, isMaster);
        }

        public void GetLastLoginData(ref string loginType, ref long tenandId, ref string tenantCode, ref string userCode, ref string account, ref string branchName)
        {
            _loginLogsDao.GetLastLoginData(ref loginType, ref tenandId, ref tenantCode, ref userCode, ref account, ref branchName);
        }

        public LoginLogsData GetLastLoginData()
        {
            return _loginLogsDao.GetLastLoginData();
        }

        /// <summary>
        /// Gets the details of the last login without the branch.
        /// </summary>
        public void GetLastLoginData(ref string loginType, ref string tenantCode, ref string userCode, ref string account)
        {
            // Throwaway locals satisfy the six-argument overload, and the branch values it fills
            // are dropped, so callers only see the four account fields.
            string branchCode = "", branchName = "";
            _loginLogsDao.GetLastLoginData(ref loginType, ref tenantCode, ref userCode, ref account, ref branchCode, ref branchName);
        }

        /// <summary>
        /// 最近登录：帐号、租户编码、租户名称、操作员ID、租户ID
        /// </summary>
        public LoginLogsData GetLastLoginData(out string no, out string code, out string username, out string employeeNo, out string erpId)
        {
            // A null last-login record becomes an empty LoginLogsData, so the out values take that
            // object's defaults instead of the method throwing; both ids are turned into text with
            // ToString.
            LoginLogsData data = _loginLogsDao.GetLastLoginData() ?? new LoginLogsData();
            no = data.Account;
            code = data.TenantCode;
            username = data.TenantName;
            employeeNo = data.OperId.ToString();
            erpId = data.TenantId.ToString();
            return data;
        }

        /// <summary>
        /// 验证管理员密码
        /// </summary>
        /// <param name="_password">管理员密码</param>
        /// <returns></returns>
        public SQLResult<bool> ValidatePassword(string _password)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            return _loginLogsDao.ValidatePassword(_password);
        }

        /// <summary>
        /// 验证操作员密码
        /// </summary>
        /// <param name="_operatorCode">操作员代码</param>
        /// <param name="_password">操作员密码</param>
        public SQLResult<bool> ValidateUserPassword(string _operatorCode, string _password, string _fromtype = "DL")
        {
            SQLResult<bool> result = new SQLResult<bool>();
            return _loginLogsDao.ValidateUserPassword(_operatorCode, _password, _fromtype);
        }

        /// <summary>
        /// 下载系统参数
        /// </summary>
        /// <returns></returns>
        public bool DownLoadSystemParm()
        {
            return _loginLogsDao.DownLoadSystemParm();
        }

        #region 用户相关

        public string AddUser()
        {
            return _loginLogsDao.AddUser(); ;
        }
        #endregion

        #region 登录url

        /// <summary>
        /// 获取门户登录url
        /// </summary>
        /// <returns></returns>
        public string GetWebURL(string returnUrl = "")
        {
            // All six locals start empty or zero, so anything the service leaves untouched keeps
            // these values and flows into the URL.
            string _loginType = "";
            long _tenantId = 0L;
            string _tenantCode = "";
            string _account = "";
            string _branchCode = "";
            string _branchName = "";
            // Reads the last login through the overload that also yields the numeric tenant id,
            // which the type 2 URL signs.
            GetLastLoginData(ref _loginType, ref _tenantId, ref _tenantCode, ref _account, ref _branchCode, ref _branchName);
            // Returns the sentinel "-1" instead of a URL when the operator has only a
            // WinPcPassword and no Password; callers must check for it before treating the result
            // as an address.
            if (string.IsNullOrWhiteSpace(SysEnvironment.LoginData.OperatorData.Password) && !string.IsNullOrWhiteSpace(SysEnvironment.LoginData.OperatorData.WinPcPassword))
            {
                return "-1";
            }
            // The stored password is decoded with SysTool.Decode only when present, otherwise an
            // empty string goes on; the second overload encrypts it again.
            string _password = string.IsNullOrWhiteSpace(SysEnvironment.LoginData.OperatorData.Password) ? "" : SysTool.Decode(SysEnvironment.LoginData.OperatorData.Password);
            // Example: a branch code of "O123" becomes "123" and forces login type 2, whatever
            // type was stored.
            if (_branchCode.StartsWith("O"))
            {
                _branchCode = _branchCode.Substring(1);
                _loginType = "2";
            }
            // _branchCode is what the second overload receives as its account argument; for type 1
            // it is replaced by _account.
            if (_loginType == "1")
            {
                _branchCode = _account;
            }
            return GetWebURL(_loginType, _tenantCode, _tenantId, _branchCode, _password, returnUrl);
        }

        /// <summary>
        /// 获取门户登录Url
        /// </summary>
        /// <param name="loginType">登录类型</param>
        /// <param name="tenantCode">租户号码</param>
        /// <param name="tenantId">租户Id</param>
        /// <param name="account">账户名称</param>
        /// <param name="password">登录密码</param>
        /// <param name="returnUrl">回跳地址</param>
        /// <returns></returns>
        public string GetWebURL(string loginType, string tenantCode, long tenantId, string account, string password, string returnUrl = "")
        {
            // The password is encrypted up front for every type, even though the type 2 URL does
            // not include it.
            string appWebSignedCertData = CloudUtil.Encrypt(password);
            string url = "";
            // Three query layouts: type 0 sends UserAccount and Password, type 2 sends no password
            // but a Sign, and every other type, 1 included, sends TenantCode, UserAccountN and
            // PasswordN. Each appends CloudUtil.PKV() and returnUrl.
            if (loginType == "0")
            {
                url = string.Format("{0}Account/Login?LoginType={1}&UserAccount={2}&Password={3}&PKV={4}&returnUrl={5}",
                                                  SysEnvironment.TenantData.PassportUrl, loginType, account, appWebSignedCertData, CloudUtil.PKV(), returnUrl);
            }
            else if (loginType == "2")
            {
                string timestamp = SysHttpHelper.GetTimeStamp(DateTime.Now);
                // The Sign payload puts the numeric tenantId under the TenantCode key plus a
                // current timestamp; it is URL-escaped first and then encrypted, so
                // CloudUtil.Encrypt receives the escaped text.
                string param = string.Format("TenantCode={0}&UserAccountN={1}&TimeStamp={2}", tenantId, account, timestamp);
                param = Uri.EscapeDataString(param);
                param = CloudUtil.Encrypt(param);
                url = string.Format("{0}Account/Login?LoginType={1}&PKV={2}&returnUrl={3}&Sign={4}",
                                                   SysEnvironment.TenantData.PassportUrl, loginType, CloudUtil.PKV(), returnUrl, param);

            }
            else
            {
                url = string.Format("{0}Account/Login?LoginType={1}&TenantCode={2}&UserAccountN={3}&PasswordN={4}&PKV={5}&returnUrl={6}",
                                            SysEnvironment.TenantData.PassportUrl, loginType, tenantCode, account, appWebSignedCertData, CloudUtil.PKV(), returnUrl);
            }
            return url;
        }
        #endregion

        /// <summary>
        /// 判断当前门店是否在易扩云返回符合推广的门店列表中
        /// </summary>
        /// <returns></returns>
        public bool CheckPopularized()
        {
            // Any failure, whether in the record lookup, the Int64 conversions or the HTTP call,
            // is written to the diagnosis log and answered with false.
            try
            {
                LoginLogsData loginLogsData = GetLastLoginData();
                if (loginLogsData == null)
                {
                    return false;
                }
                // Ids that cannot be converted throw and end in the catch below.
                long tenantId = Convert.ToInt64(loginLogsData.TenantId);
                long branchId = Convert.ToInt64(loginLogsData.BranchId);

                string apiurl = SysConfig.WctCheckPopularized;
                // The ids travel as evmetor_mno and evmetor_sno, appended to the base address
                // taken from SysConfig.WctCheckPopularized.
                JObject obj = SysHttpHelper.Get<JObject>($"{apiurl}?evmetor_mno={tenantId}&evmetor_sno={branchId}");
                if (obj != null)
                {
                    if (obj["Data"] != null)
                    {
                        // Only a Data value whose text is "true" in any letter case counts; a
                        // missing Data, false or any other value gives false.
                        if (obj["Data"]?.ToString()?.ToLower() == "true".ToLower())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"判断门店是否符合推广请求接口失败 FrmBackgroundNew_CheckPopularized：{ex}", GLogEnum.DiagnosisLog);
                return false;
            }
        }
        /// <summary>
        /// 退出系统
        /// </summary>
        /// <returns></returns>
        public bool Logout()
        {
            return _loginLogsDao.Logout();
        }

        /// <summary>
        /// 获取手机注册的条数
        /// </summary>
        /// <returns></returns>
        public int GetMobileRegisterCount()
        {
            return _loginLogsDao.GetMobileRegisterCount();
        }

    }
}
