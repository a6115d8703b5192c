/*
 * Wraps the login service for the POS client. One LgoinService instance is created with each
 * LoginProxy, and every public method passes its arguments straight to it and returns its result
 * unchanged. The ref parameters are inputs and outputs: the caller passes variables, and the
 * service fills them with messages, last-login details or the last login time.
 */
using Microsoft.Common;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange.TableObject;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Global.UserSetting;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Login
{
    public class LoginProxy
    {
        private Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.LgoinService _loginLogsDao = new Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.LgoinService();
        public LoginProxy()
        {

        }

        /// <summary>
        /// msg and lastlogintime go through by reference, so the caller reads the service's message
        /// and last login time from its own variables after the call.
        /// </summary>
        public bool OffLineLogin(string tenantCode, string operatorCode, string password, ref string msg, ref DateTime lastlogintime)
        {
            return _loginLogsDao.OffLineLogin(tenantCode,operatorCode,password,ref msg,ref lastlogintime);
        }

        public bool OnLineLogin(string tenantCode, string operatorCode, string password, ref string msg)
        {
            return _loginLogsDao.OnLineLogin(tenantCode, operatorCode, password,ref msg);
        }

        public void GetLastLoginData(ref string loginType, ref string tenantCode, ref string userCode, ref string account)
        {
            _loginLogsDao.GetLastLoginData(ref loginType, ref tenantCode, ref userCode, ref account);
        }

        /// <summary>
        /// Same as the four-argument overload, plus branchName filled by the service.
        /// </summary>
        public void GetLastLoginData(ref string loginType, ref string tenantCode, ref string userCode, ref string account, ref string branchName)
        {
            _loginLogsDao.GetLastLoginData(ref loginType, ref tenantCode, ref userCode, ref account, ref branchName);
        }
        

        /// <summary>
        /// 验证密码
        /// </summary>
        public SQLResult<bool> ValidatePassword(string _password)
        {
            SQLResult<bool> ret = new SQLResult<bool>();
            return _loginLogsDao.ValidatePassword(_password);
        }

        public bool DownLoadSystemParm()
        {
            return _loginLogsDao.DownLoadSystemParm();
        }
    }
}
