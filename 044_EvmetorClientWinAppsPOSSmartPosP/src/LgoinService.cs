/*
 * Signs a POS operator in, either against local records or against the cloud service, and fills
 * the shared SysEnvironment login and tenant state that the rest of the client reads. Offline
 * login finds the operator locally and checks cashier rights, a salted MD5 password hash, an
 * offline-hours limit and clock rollback, then reloads the stored pay parameters. Online login
 * first handshakes to get the API host and session value, then posts encrypted credentials and
 * validates the reply. It then syncs the local user, client registration and system parameters,
 * and writes a login log last. Values saved during online login (BillDate, OffTimeLimit,
 * ClientCode, CYApiHost, LastNetLinkTime) are what later offline logins check against.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Security;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.Login;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Authorize.User;
using Microsoft.Common;
using MellaFen.AuthorizePay;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Newtonsoft.Json.Linq;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL
{
    /// <summary>
    /// 登录服务
    /// </summary>
    public class LgoinService
    {
        /// <summary>
        /// Dao实例
        /// </summary>
        private readonly LoginLogsDao _loginLogsDao = new LoginLogsDao();
        /// <summary>
        /// Dao实例
        /// </summary>
        private readonly OperatorDao _operatorDao = new OperatorDao();
        /// <summary>
        /// Local user records, looked up by UserId in the password checks, in the last-login
        /// lookups and in the online sync done by UpdateLocalOperator.
        /// </summary>
        private readonly UserDao _userDao = new UserDao();

        /// <summary>
        /// 执行脱机登录
        /// </summary>
        /// <param name="password">密码</param>
        /// <param name="msg">信息</param>
        /// <param name="lastlogintime">上次登录时间</param>
        /// <returns>true:脱机登录成功;false:脱机登录失败</returns>
        public bool OffLineLogin(string tenantCode, string operatorCode, string password, ref string msg, ref DateTime lastlogintime)
        {
            //获取登录记录
            LoginLogsData logsData = null;
            OperatorData operatorData = null;
            // The operator is found by one of three routes. With no tenant code and no O prefix,
            // the lookup is by code alone. Otherwise it is scoped to the tenant, either by the
            // numeric id carried in an O-prefixed code or by code with id 0.
            if (string.IsNullOrEmpty(tenantCode) && !operatorCode.StartsWith("O"))
            {
                operatorData = _operatorDao.Select(operatorCode).Data;
                if (operatorData == null)
                {
                    msg = "用户在本地不存在";
                    return false;
                }
            }
            else
            {
                // Spaces are stripped so that a padded tenant code still matches. A tenant code
                // made only of spaces becomes empty here, which later makes the login log record
                // LoginType 0.
                tenantCode = tenantCode.Replace(" ", "");
                if (operatorCode.StartsWith("O"))
                {
                    // O-prefixed codes have the form O<id>|<code>. Only the part before the pipe
                    // is kept, and the digits after the O are parsed: "O123|0001" gives "O123" and
                    // id 123.
                    operatorCode = operatorCode.Split('|')[0];
                    operatorData = _operatorDao.Select(Convert.ToInt64(operatorCode.Substring(1)), operatorCode, tenantCode).Data;
                }
                else
                {
                    operatorData = _operatorDao.Select(0, operatorCode, tenantCode).Data;
                }
                if (operatorData == null)
                {
                    msg = "用户在本地不存在";
                    return false;
                }
            }

            // The login log is looked up by the operator's tenant and branch. If there is no log
            // for that pair, the operator is rejected as not belonging to this branch.
            logsData = _loginLogsDao.SelectByTenantId(operatorData.TenantId, operatorData.BranchId).Data;
            if (logsData == null)
            {
                msg = "用户不是本分店员工";
                return false;
            }

            //验证是否有前台操作权限
            if (!operatorData.IsCashier.Equals("Y"))
            {
                msg = "用户没有权限";
                return false;
            }

            //校验时执行MD5encode,兼容老版（遗留问题需要全部改成MD5encode）
            string pswmd5encode = FormsAuthentication.HashPasswordForStoringInConfigFile(password + "<password-salt>", "MD5");


            // The entered password is salted and hashed to an uppercase hex MD5 string, then
            // compared case-sensitively with the stored Password. If that fails, a non-blank
            // WinPcPassword is tried as a second accepted hash; a blank WinPcPassword never
            // matches.
            if (!operatorData.Password.Equals(pswmd5encode) && (string.IsNullOrWhiteSpace(operatorData.WinPcPassword) || !operatorData.WinPcPassword.Equals(pswmd5encode)))
            {
                msg = "用户密码不正确";
                return false;
            }

            //验证是否超过7天限制登录
            double offtime = Convert.ToDouble(SystemParamTool.GetValue("OffTimeLimit", "168", operatorData.TenantId));
            // The limit comes from the tenant's OffTimeLimit parameter, which GetClientInfo saves
            // during online login, and defaults to 168 hours. For example, a last net link 200
            // hours ago is rejected under the default. The window restarts only when
            // UpdateLoginLog or OffLineLoginPOS rewrites LastNetLinkTime.
            if ((DateTime.Now - logsData.LastNetLinkTime).TotalHours > offtime)
            {
                msg = "本电脑已离线7天";
                return false;
            }
            //判断电脑日期是否有被更改
            if (DateTime.Now < logsData.LastLoginTime || DateTime.Now < Convert.ToDateTime(SystemParamTool.GetValue("BillDate", "2019-01-01", operatorData.TenantId)))
            {
                // Reached when the clock reads earlier than the last recorded login, or earlier
                // than the stored BillDate that GetClientInfo saved from the server's business
                // date. Either case means the local clock is behind a time already seen.
                msg = "本电脑上次登录时间大于当前时间";
                return false;
            }

            //生成登录数据
            SysEnvironment.LoginData.OperatorData.UserId = operatorData.Id;
            // The session is filled from the local operator record plus the branch and tenant in
            // the login log, mirroring what OnLineLogin fills from the server reply. The password
            // is kept only in SysTool.Encode form.
            SysEnvironment.LoginData.OperatorData.UserCode = operatorData.Code;
            SysEnvironment.LoginData.OperatorData.UserName = operatorData.Name;
            SysEnvironment.LoginData.OperatorData.Password = SysTool.Encode(password);
            SysEnvironment.LoginData.OperatorData.BranchCode = logsData.BranchCode;
            SysEnvironment.LoginData.OperatorData.BranchId = Convert.ToInt32(logsData.BranchId);
            SysEnvironment.LoginData.OperatorData.BranchName = logsData.BranchName;
            SysEnvironment.LoginData.OperatorData.GrantOption.Grant = operatorData.PosGrant;
            SysEnvironment.LoginData.OperatorData.DiscountLimitAmount = (decimal)operatorData.DiscountLimit;
            SysEnvironment.LoginData.OperatorData.ExemptLimitAmount = operatorData.ExemptLimit;
            SysEnvironment.LoginData.OperatorData.OddLimitAmount = operatorData.OddLimit;
            SysEnvironment.LoginData.OperatorData.IsCashier = operatorData.IsCashier;
            SysEnvironment.LoginData.OperatorData.IsUseDiscountScheme = operatorData.IsUseDiscountScheme;

            // ClientCode is read from the SQLite parameter table, where GetClientInfo stores it
            // during online login. It stays empty if nothing was stored for this tenant.
            SysEnvironment.LoginData.OperatorData.ClientCode = SQLiteSystemParamTool.GetValue("ClientCode", "", operatorData.TenantId);
            SysEnvironment.LoginData.OperatorData.DiscountSumAmount = operatorData.DiscountAmout;
            SysEnvironment.LoginData.OperatorData.TenantName = logsData.TenantName;


            // Tenant identity is taken from the login log, not the operator record, so the tenant
            // fields match the branch fields set above.
            SysEnvironment.TenantData.TenantId = (int)logsData.TenantId;
            SysEnvironment.TenantData.TenantCode = logsData.TenantCode;
            SysEnvironment.TenantData.HostName = logsData.TenantName;
            SysEnvironment.LoginData.OperatorData.TenantId = (int)logsData.TenantId;
            SysEnvironment.LoginData.OperatorData.TenantCode = logsData.TenantCode;
            SysEnvironment.TenantData.ValidDate = SystemParamTool.GetValue("ValidDate", "", operatorData.TenantId);
            SysEnvironment.TenantData.CloudValidDate = SystemParamTool.GetValue("CloudValidDate", "", operatorData.TenantId);
            // Tenant argument -1 is used here, unlike the tenant-scoped reads around it.
            // DownLoadSystemParm saves IsPrintTenantInfo under the same -1.
            SysEnvironment.TenantData.IsPrintTenantInfo = SystemParamTool.GetValue("IsPrintTenantInfo", "Y", -1) == "Y";
            // CloudUtil is given the operator and branch codes so that later cloud calls carry
            // them, even though this login did not contact the server.
            CloudUtil.SetOperatorCode(operatorData.Code);
            CloudUtil.SetBranchCode(operatorData.BranchCode);
            // Restores the API host that OnLineLogin saved under CYApiHost, falling back to the
            // current WebApiHost when none is stored.
            SysConfig.WebApiHost = SystemParamTool.GetValue("CYApiHost", SysConfig.WebApiHost, operatorData.TenantId);
            // The previous login time is handed back to the caller before it is overwritten below.
            lastlogintime = logsData.LastLoginTime;
            //记录登录记录
            logsData.OperId = operatorData.Id;
            // Only the in-memory record changes here; the Insert below persists it. The next
            // offline login's clock check then compares against this time.
            logsData.LastLoginTime = DateTime.Now;
            logsData.LoginType = "1";
            logsData.Account = operatorCode;
            // LoginType is 0 when no tenant code was entered (or only spaces), and 1 otherwise.
            // GetLastLoginData returns this value later.
            if (string.IsNullOrEmpty(tenantCode))
            {
                logsData.LoginType = "0";
            }
            // LastNetLinkTime is left untouched, so offline logins never extend the offline-hours
            // window.
            _loginLogsDao.Insert(logsData);
            // Pay parameters are reloaded from the stored AUTHPAY_ entries, because
            // DownLoadSystemParm, which fills them online, does not run on this path.
            GetPayParms();

            //记录最后一次登录的租户
            SystemParamTool.SetValue("LastLoginTenant", logsData.TenantCode, 0);

            return true;
        }

        /// <summary>
        /// 执行脱机登录
        /// </summary>
        /// <param name="password">密码</param>
        /// <param name="msg">信息</param>
        /// <param name="lastlogintime">上次登录时间</param>
        /// <returns>true:脱机登录成功;false:脱机登录失败</returns>
        public bool OffLineLoginPOS(string tenantCode, string operatorCode, string password, ref string msg, ref DateTime lastlogintime)
        {
            //获取登录记录
            LoginLogsData logsData = null;
            OperatorData operatorData = null;
            // Runs the same operator lookup and checks as OffLineLogin but fills no session state
            // and inserts no new log. See OffLineLogin for the operator code forms.
            if (string.IsNullOrEmpty(tenantCode) && !operatorCode.StartsWith("O"))
            {
                operatorData = _operatorDao.Select(operatorCode).Data;
                if (operatorData == null)
                {
                    msg = "用户在本地不存在";
                    return false;
                }
            }
            else
            {
                tenantCode = tenantCode.Replace(" ", "");
                if (operatorCode.StartsWith("O"))
                {
                    operatorCode = operatorCode.Split('|')[0];
                    operatorData = _operatorDao.Select(Convert.ToInt64(operatorCode.Substring(1)), operatorCode, tenantCode).Data;
                }
                else
                {
                    operatorData = _operatorDao.Select(0, operatorCode, tenantCode).Data;
                }
                if (operatorData == null)
                {
                    msg = "用户在本地不存在";
                    return false;
                }
            }

            logsData = _loginLogsDao.SelectByTenantId(operatorData.TenantId, operatorData.BranchId).Data;
            if (logsData == null)
            {
                msg = "用户不是本分店员工";
                return false;
            }


            //验证是否有前台操作权限
            if (!operatorData.IsCashier.Equals("Y"))
            {
                msg = "用户没有权限";
                return false;
            }

            //校验时执行MD5encode,兼容老版（遗留问题需要全部改成MD5encode）
            string pswmd5encode = FormsAuthentication.HashPasswordForStoringInConfigFile(password + "<password-salt>", "MD5");


            // Same two-hash rule as OffLineLogin: the stored Password first, then a non-blank
            // WinPcPassword.
            if (!operatorData.Password.Equals(pswmd5encode))
            {
                //WinPcPassword可能为null，所以要判断是否为空
                if (string.IsNullOrWhiteSpace(operatorData.WinPcPassword) || !operatorData.WinPcPassword.Equals(pswmd5encode))
                {
                    msg = "用户密码不正确";
                    return false;
                }
            }

            //验证是否超过7天限制登录
            double offtime = Convert.ToDouble(SystemParamTool.GetValue("OffTimeLimit", "168", operatorData.TenantId));
            // Same OffTimeLimit check as OffLineLogin, with a default of 168 hours.
            if ((DateTime.Now - logsData.LastNetLinkTime).TotalHours > offtime)
            {
                msg = "本电脑已离线7天";
                return false;
            }


            //判断电脑日期是否有被更改
            if (DateTime.Now < logsData.LastLoginTime || DateTime.Now < Convert.ToDateTime(SystemParamTool.GetValue("BillDate", "2019-01-01", operatorData.TenantId)))
            {
                msg = "本电脑上次登录时间大于当前时间";
                return false;
            }


            // Unlike OffLineLogin, a successful check refreshes LastNetLinkTime and updates the
            // existing log, so the offline-hours window restarts from now.
            logsData.LastNetLinkTime = DateTime.Now;
            _loginLogsDao.Update(logsData);

            return true;

        }
        /// <summary>
        /// 执行联机登录
        /// </summary>
        /// <param name="password">密码</param>
        /// <param name="branchCode">门店号(如果需要切换门店登录才传值，否则门店号用本地的门店号)</param>
        /// <param name="msg">消息</param>
        /// <returns>false:执行不成功;true:执行成功</returns>
        public bool OnLineLogin(string tenantCode, string operatorCode, string password, string branchCode, ref string msg)
        {
            try
            {
                // A failed local connectivity test ends the login before any request is made,
                // since every later step needs the server.
                if (!SysTool.TestLocalConnection())
                {
                    msg = "必须要联网才能执行登录，请保持网络畅通！";
                    return false;
                }
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("判断本地的连接状态通过", Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.RunningStatus);
                // deloperatorcode starts as the full input. For O<id>|<code> it becomes the part
                // after the pipe, while operatorCode keeps the O<id> part: "O26|0001" gives "O26"
                // and "0001". An O code without a pipe throws on [1], and the catch turns that
                // into msg.
                string deloperatorcode = operatorCode;

                if (operatorCode.StartsWith("O"))
                {
                    operatorCode = deloperatorcode.Split('|')[0];
                    deloperatorcode = deloperatorcode.Split('|')[1];
                }

                // The handshake must come first. It stores the session value that
                // CloudUtil.RequestShakehands reads for the login request and switches WebApiHost.
                // An empty HostName in its reply stops the login.
                ShakehandsResponse shaked = this.ShankeHands(tenantCode, branchCode, deloperatorcode);
                if (string.IsNullOrEmpty(shaked.HostName))
                {
                    msg = "获取主机信息失败！";
                    return false;
                }
                // The session tenant id is taken from the handshake now and replaced from the
                // login reply further down.
                SysEnvironment.LoginData.OperatorData.TenantId = (int)shaked.TenantId;

                // operatorid comes from the O<id> code itself, or otherwise from the handshake's
                // hex id: HexOperatorId "1a" gives 26. An empty hex id leaves 0.
                long operatorid = 0;
                if (operatorCode.StartsWith("O"))
                {
                    CloudUtil.SetOperatorCode(deloperatorcode);
                    operatorid = Convert.ToInt64(operatorCode.Substring(1));
                }
                else
                {
                    CloudUtil.SetOperatorCode(operatorCode);
                    operatorid = string.IsNullOrEmpty(shaked.HexOperatorId) ? 0 : Convert.ToInt64(shaked.HexOperatorId, 16);
                }
                // OperatorCode is encrypted with a one-letter prefix. With no tenant code it is Y
                // plus the id in lowercase hex (id 26 gives "Y1a"). O codes become O plus the hex
                // id, and all others N plus the plain code. BranchCode is passed through as given.
                LoginRequest loginModel = new LoginRequest
                {
                    AppName = SysConfig._AppName,
                    PKV = CloudUtil.PKV(),
                    SessionKey = CloudUtil.RequestShakehands(),
                    TenantCode = CloudUtil.RequestTenantCode(),
                    OperatorCode = CloudUtil.Encrypt(string.IsNullOrEmpty(tenantCode) ? "Y" + string.Format("{0:x}", operatorid) : operatorCode.StartsWith("O") ? "O" + string.Format("{0:x}", operatorid) : "N" + operatorCode),
                    Password = CloudUtil.Encrypt(password),
                    AppVersion = SysConfig.Version,
                    BranchCode = branchCode
                };

                // LoginRequst does not throw. It folds transport errors and invalid replies into
                // Code and Message.
                LoginResponse loginResponse = this.LoginRequst(loginModel);
                // ValidDate is copied even when the tenant is expired, so the expiry date is
                // already in the session when the failure return below fires.
                if (loginResponse != null && loginResponse.IsOutOfValidDate)
                {
                    SysEnvironment.TenantData.ValidDate = loginResponse.ValidDate;
                }
                if (loginResponse == null || loginResponse.Code == 1)
                {
                    msg = string.IsNullOrEmpty(loginResponse.Message) ? "登录发生异常，请稍后重试（#C2）！" : loginResponse.Message;
                    return false;
                }

                // The local user is read before UpdateLocalOperator rewrites it, so its stored
                // Password can be kept. When IsWinPcPassword is "Y", the entered password's salted
                // MD5 becomes WinPcPassword and the existing Password is kept (empty if there is
                // no local user). Otherwise the MD5 becomes Password and WinPcPassword stays
                // empty.
                var userData = _userDao.Select(new LocalMode.Authorize.User.UserQuery { UserId = loginResponse.OperatorId }).Data;
                //记录本地登录密码
                string regoldpasswordmd5 = loginResponse.IsWinPcPassword == "Y" ? FormsAuthentication.HashPasswordForStoringInConfigFile(password + "<password-salt>", "MD5") : "";
                //1.恢复老密码（当添加pc登陆密码时记录老密码）
                //2.增加pc登录密码时作save处理
                //3.修改后台密码时作update处理
                //4.增加pos登录密码时作save处理
                string password_encrypt = loginResponse.IsWinPcPassword == "Y" ? (userData != null ? userData.Password : "") : FormsAuthentication.HashPasswordForStoringInConfigFile(password + "<password-salt>", "MD5");

                // CloudUtil switches to the operator and branch codes the server returned.
                // SetUserKey and SetCheckCode must both succeed, or the login stops with a
                // communication error.
                CloudUtil.SetOperatorCode(loginResponse.OperatorCode);
                CloudUtil.SetBranchCode(loginResponse.BranchCode);
                if (!CloudUtil.SetUserKey(loginResponse.TenantKey))
                {
                    msg = "通讯出错(在SetUserKey时异常),请重试！";
                    return false;
                }
                if (!CloudUtil.SetCheckCode(loginResponse.LoginCode))
                {
                    msg = "通讯出错(在SetCheckCode时异常),请重试！";
                    return false;
                }

                // These session fields mirror what OffLineLogin fills from local data, but here
                // they come from the server reply. Password is left empty when a PC password is in
                // use.
                SysEnvironment.LoginData.OperatorData.UserId = loginResponse.OperatorId;
                SysEnvironment.LoginData.OperatorData.UserCode = loginResponse.OperatorCode;
                SysEnvironment.LoginData.OperatorData.UserName = loginResponse.OperatorName;
                SysEnvironment.LoginData.OperatorData.Password = loginResponse.IsWinPcPassword == "Y" ? "" : SysTool.Encode(password);
                SysEnvironment.LoginData.OperatorData.WinPcPassword = regoldpasswordmd5;
                SysEnvironment.LoginData.OperatorData.BranchCode = loginResponse.BranchCode;
                SysEnvironment.LoginData.OperatorData.BranchId = Convert.ToInt32(loginResponse.BranchId);
                SysEnvironment.LoginData.OperatorData.BranchName = loginResponse.BranchName;
                SysEnvironment.LoginData.OperatorData.GrantOption.Grant = (int)(loginResponse.PosGrant);
                SysEnvironment.LoginData.OperatorData.DiscountLimitAmount = (decimal)(loginResponse.DiscountLimit);
                SysEnvironment.LoginData.OperatorData.ExemptLimitAmount = loginResponse.ExemptLimit;
                SysEnvironment.LoginData.OperatorData.OddLimitAmount = loginResponse.OddLimit;
                SysEnvironment.LoginData.OperatorData.IsCashier = loginResponse.IsCashier;
                SysEnvironment.LoginData.OperatorData.IsUseDiscountScheme = loginResponse.IsUseDiscountScheme;
                // ClientCode comes from the value stored locally for this tenant.
                SysEnvironment.LoginData.OperatorData.ClientCode = SQLiteSystemParamTool.GetValue("ClientCode", "", loginResponse.TenantId);

                SysEnvironment.LoginData.OperatorData.TenantName = loginResponse.TenantName;
                SysEnvironment.TenantData.TenantId = (int)loginResponse.TenantId;
                SysEnvironment.TenantData.TenantCode = loginResponse.TenantCode;
                SysEnvironment.TenantData.HostName = loginResponse.TenantName;
                SysEnvironment.LoginData.OperatorData.TenantId = (int)loginResponse.TenantId;
                SysEnvironment.LoginData.OperatorData.TenantCode = loginResponse.TenantCode;
                SysEnvironment.TenantData.ValidDate = loginResponse.ValidDate;
                SysEnvironment.TenantData.CloudValidDate = loginResponse.CloudValidDate;
                // ShankeHands saved PassportUrl under tenant 0 from the handshake's LoginHostName.
                SysEnvironment.TenantData.PassportUrl = SystemParamTool.GetValue("PassportUrl", "", 0);
                SysEnvironment.TenantData.IsPrintTenantInfo = SystemParamTool.GetValue("IsPrintTenantInfo", "Y", -1) == "Y";
                // oldpassword is looked up only for O-prefixed codes. For other codes it stays
                // empty, and UpdateLocalOperator uses password_encrypt instead.
                OperatorData existloaclOper = null;
                string oldpassword = string.Empty;
                tenantCode = tenantCode.Replace(" ", "");
                if (operatorCode.StartsWith("O"))
                {
                    operatorCode = operatorCode.Split('|')[0];
                    existloaclOper = _operatorDao.Select(Convert.ToInt64(operatorCode.Substring(1)), operatorCode, tenantCode).Data;
                    if (existloaclOper != null)
                        oldpassword = existloaclOper.Password;
                }

                //更新本地登录人员
                UpdateLocalOperator(password_encrypt, regoldpasswordmd5, oldpassword, loginResponse);
                // NeedReDownData runs before UpdateLoginLog, so it compares this login's tenant
                // and branch against the previous login's record.
                SystemParamTool.SetValue("NeedReDownData", NeedReDownData(loginResponse) ? "Y" : "N", loginResponse.TenantId);
                // The normalized handshake host is saved as CYApiHost so that OffLineLogin can
                // restore WebApiHost without a handshake.
                SystemParamTool.SetValue("CYApiHost", shaked.HostName, loginResponse.TenantId);
                //分销
                SystemParamTool.SetValue("SHVendorShopId", loginResponse.SHVendorShopId.ToString(), loginResponse.TenantId);
                SystemParamTool.SetValue("SHStatus", ((int)(loginResponse.SHStatus)).ToString(), loginResponse.TenantId);

                // ValidDate and CloudValidDate are persisted because OffLineLogin reads them back
                // into TenantData.
                SystemParamTool.SetValue("ValidDate", SysEnvironment.TenantData.ValidDate, loginResponse.TenantId);
                SystemParamTool.SetValue("CloudValidDate", SysEnvironment.TenantData.CloudValidDate, loginResponse.TenantId);
                //记录最后一次登录的租户

                SystemParamTool.SetValue("LastLoginTenant", loginResponse.TenantCode, 0);
                SystemParamTool.SetValue("DcbValidDate", loginResponse.DcbValidDate, loginResponse.TenantId);
                // GetClientInfo builds its client record from the TenantId and BranchId set in the
                // session above. It also rejects the login when the local date differs from the
                // server date.
                if (!GetClientInfo(loginResponse, ref msg))
                {
                    return false;
                }
                // A failed parameter download rejects the login, even though the session state
                // above is already filled.
                if (!DownLoadSystemParm())
                {
                    msg = "下载系统参数失败！";
                    return false;
                }
                // The login log is written only after every other step has succeeded. Its
                // LastNetLinkTime restarts the offline-hours window.
                UpdateLoginLog(loginResponse.OperatorId, tenantCode, operatorCode, loginResponse);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the HTTP helpers, ends as a false return with
                // the exception text in msg.
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 控制挂起列表上限
        /// </summary>
        /// <returns>是否成功</returns>
        public bool ControlCashView(string tenantCode, string operatorCode, string branchCode, string iPadUid = "", string loginkind = "0")
        {
            try
            {
                // Returns false with no message when the connectivity test fails; this method has
                // no msg to fill.
                if (!SysTool.TestLocalConnection())
                {
                    return false;
                }
                string deloperatorcode = operatorCode;
                // Splits O<id>|<code> as OnLineLogin does. Only the O<id> part is sent, inside the
                // encrypted TenantCode field.
                if (operatorCode.StartsWith("O"))
                {
                    operatorCode = deloperatorcode.Split('|')[0];
                    deloperatorcode = deloperatorcode.Split('|')[1];
                }
                // Reuses the handshake request type with the same tab-joined, encrypted tenant and
                // operator field as ShankeHands, adding Loginkind and iPadUid. The operator id is
                // read from the current session.
                ShakehandsRequest loginModel = new ShakehandsRequest();
                loginModel.AppName = SysConfig._AppName;
                loginModel.PKV = CloudUtil.PKV();
                loginModel.AppVersion = SysConfig.Version;
                loginModel.TenantCode = CloudUtil.Encrypt(tenantCode + "\t" + operatorCode);
                loginModel.BranchCode = branchCode;
                loginModel.ProcedureName = SysEnvironment.SysProcedureName;
                loginModel.Product = String.Format("{0}_{1}", SysEnvironment.IsBaked ? "美食家烘焙" : "美食家3", SysConfig.AppTime);
                loginModel.Guid = SysTool.GetClientGuid();
                loginModel.HostName = SysTool.GetLocalIp();
                loginModel.OperatorId = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                loginModel.Loginkind = loginkind;
                loginModel.iPadUid = iPadUid;
                // A non-empty string reply is stored as SaftSetData for the session tenant. An
                // empty reply leaves the stored value as it was and still returns true.
                string response = SysHttpHelper.Request<string>(SysConfig.API_CONTROLCASHVIEW, loginModel, true);
                if (!string.IsNullOrEmpty(response.ToString()))
                {
                    SQLiteSystemParamTool.SetValue("SaftSetData", response, SysEnvironment.TenantData.TenantId);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取上次登录的数据
        /// </summary>
        /// <param name="loginType">登录类型</param>
        /// <param name="tenantCode">旧的租户号</param>
        /// <param name="userCode">用户号</param>
        /// <param name="account">账号</param>
        /// <param name="branchCode">门店号</param>
        /// <param name="branchName">门店名称</param>
        public void GetLastLoginData(ref string loginType, ref string tenantCode, ref string userCode, ref string account, ref string branchCode, ref string branchName, bool isMaster = false)
        {
            // With no session, operator id 0 is used for the lookup. isMaster is passed through to
            // the Dao unchanged.
            long operator_Id = 0; ;
            if (SysEnvironment.LoginData?.OperatorData != null)
            {
                operator_Id = SysEnvironment.LoginData.OperatorData.UserId;
            }
            LoginLogsData logsData = _loginLogsDao.Select(operator_Id, null, isMaster).Data;
            if (logsData == null)
            {
                // When no log is found, every ref argument keeps its incoming value.
                return;
            }

            tenantCode = logsData.TenantCode;
            loginType = logsData.LoginType;
            account = logsData.Account;
            branchCode = logsData.BranchCode;
            branchName = logsData.BranchName;


            // The user code is looked up in the local user table by the log's OperId. If that user
            // is missing, the other outputs are still set but userCode keeps its incoming value.
            UserData user = _userDao.Select(new LocalMode.Authorize.User.UserQuery { UserId = logsData.OperId }).Data;
            if (user == null)
            {
                return;
            }
            userCode = user.UserCode;
        }

        /// <summary>
        /// 获取上次登录的数据
        /// </summary>
        /// <param name="loginType">登录类型</param>
        /// <param name="tenantCode">旧的租户号</param>
        /// <param name="userCode">用户号</param>
        /// <param name="account">账号</param>
        /// <param name="branchName">门店名称</param>
        public void GetLastLoginData(ref string loginType, ref long tenandId, ref string tenantCode, ref string userCode, ref string account, ref string branchName)
        {
            // Same lookup as the overload above but without isMaster. It also returns the tenant
            // id but not the branch code.
            long operator_Id = 0; ;
            if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
            {
                operator_Id = SysEnvironment.LoginData.OperatorData.UserId;
            }
            LoginLogsData logsData = _loginLogsDao.Select(operator_Id).Data;
            if (logsData == null)
            {
                return;
            }

            tenandId = logsData.TenantId;
            tenantCode = logsData.TenantCode;
            loginType = logsData.LoginType;
            account = logsData.Account;
            branchName = logsData.BranchName;


            UserData user = _userDao.Select(new LocalMode.Authorize.User.UserQuery { UserId = logsData.OperId }).Data;
            if (user == null)
            {
                return;
            }
            userCode = user.UserCode;
        }

        /// <summary>
        /// 获取上次登录数据
        /// </summary>
        /// <returns></returns>
        public LoginLogsData GetLastLoginData()
        {
            // Returns the same log record the overloads read, or null when none is found.
            long operator_Id = 0; ;
            if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
            {
                operator_Id = SysEnvironment.LoginData.OperatorData.UserId;
            }
            LoginLogsData logsData = _loginLogsDao.Select(operator_Id).Data;
            return logsData;
        }
        /// <summary>
        /// 下载系统参数
        /// </summary>
        /// <returns></returns>
        public bool DownLoadSystemParm()
        {
            try
            {
                // The empty JObject is filled by RequestService.SetApiRequst before it is posted.
                JObject param = new JObject();
                RequestService.SetApiRequst(param);
                SettingResponse response = SysHttpHelper.Request<SettingResponse>(SysConfig.API_SYSTEMPARM, param);
                // A reply with no settings counts as success and writes nothing.
                if (response.Settings == null)
                {
                    return true;
                }
                // Each setting is routed by its code, compared ignoring case. A few go to
                // CloudUtil; AUTHPAY_ and payment codes are stored encrypted under AUTHPAY_ names;
                // a few are stored as sent or also applied to the session; all the rest are stored
                // plainly. Everything is stored under tenant argument -1 in the SystemParam
                // category.
                foreach (var setting in response.Settings)
                {
                    // These codes are handed to CloudUtil.SetUserData and are never written to the
                    // parameter table or to PayParms.
                    if (setting.Code.Equals("AliPayMd5Key", StringComparison.CurrentCultureIgnoreCase) || setting.Code.Equals("RFRWPASS", StringComparison.CurrentCultureIgnoreCase) || setting.Code.Equals("WxPayMd5Key", StringComparison.CurrentCultureIgnoreCase))
                    {
                        CloudUtil.SetUserData(setting.Code, setting.Value); //对AliPayMd5Key用户密钥进行保护
                        continue;
                    }
                    //special key
                    if (setting.Code.Equals("IsMemberSavingOpen", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // IsMemberSavingOpen is skipped entirely, so the server value reaches
                        // neither storage nor the session.
                        continue;
                    }

                    // Codes already prefixed AUTHPAY_ keep their name. PayParms gets the plain
                    // value while storage gets the encrypted one; an empty value is stored as is.
                    if (setting.Code.StartsWith("AUTHPAY_", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var _value = setting.Value;
                        SetPayParms(setting.Code, setting.Value);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            _value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(setting.Value);
                        }
                        SystemParamTool.SetValue(setting.Code, _value, -1, "", 1, SysParmsCategory.SystemParam);
                    }

                    else if (setting.Code.Equals("AlipayConfig", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //转换为原有的支付格式
                        var value = setting.Value;
                        //重新构造对象 (此字段包含KeyID等等数据)

                        var _payName = string.Format("{0}{1}_{2}", "AUTHPAY_",
                                                                                     "ZFB", setting.Code);
                        //重新转换为Key=Value格式
                        var _payValue = System.Text.Encoding.UTF32.GetString(Convert.FromBase64String(setting.Value));

                        // The value is Base64 of UTF-32 text and is decoded before use. The name
                        // is built as AUTHPAY_ + ZFB + _ + code, giving AUTHPAY_ZFB_AlipayConfig,
                        // which SetPayParms accepts because it contains ZFB. A null value makes
                        // FromBase64String throw, and the method returns false.
                        SetPayParms(_payName, _payValue);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            // Storage gets the decoded text, encrypted, not the Base64 form. An
                            // empty value is stored unchanged.
                            value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(System.Text.Encoding.UTF32.GetString(Convert.FromBase64String(setting.Value)));
                        }
                        SystemParamTool.SetValue(_payName, value, -1, "", 1, SysParmsCategory.SystemParam);

                    }
                    else if (setting.Code.Equals("ZalreNoCode", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //重新构造对象 (此字段包含KeyID等等数据)
                        //【！！！！！！ 构造指定的名称】 

                        var value = setting.Value;

                        // The name becomes AUTHPAY_SXP_ZalreNoCode; the SXP marker lets
                        // SetPayParms add it to PayParms.
                        var _payName = string.Format("{0}{1}_{2}", "AUTHPAY_",
                                                     "SXP", setting.Code);
                        SetPayParms(_payName, setting.Value);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(setting.Value);
                        }
                        SystemParamTool.SetValue(_payName, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("EvmetorUnionPayCode", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //重新构造对象 (此字段包含KeyID等等数据)
                        //【！！！！！！ 构造指定的名称】

                        var value = setting.Value;

                        // The name becomes AUTHPAY_SXYLP_ plus the code. SetPayParms adds a key
                        // only when it contains one of its markers, and this name holds none of
                        // them, so only the stored parameter is written.
                        var _payName = string.Format("{0}{1}_{2}", "AUTHPAY_",
                                                     "SXYLP", setting.Code);
                        SetPayParms(_payName, setting.Value);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(setting.Value);
                        }
                        SystemParamTool.SetValue(_payName, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("EvmetorUnionPayCodeCommon", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var value = setting.Value;

                        // Built like the code above, giving AUTHPAY_SXYLP_ plus this code. Again
                        // only storage receives it, since the name has no SetPayParms marker.
                        var _payName = string.Format("{0}{1}_{2}", "AUTHPAY_",
                                                     "SXYLP", setting.Code);
                        SetPayParms(_payName, setting.Value);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(setting.Value);
                        }
                        SystemParamTool.SetValue(_payName, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("ZalreNoCodeCommon", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //重新构造对象 (此字段包含KeyID等等数据)
                        //【！！！！！！ 构造指定的名称】

                        var value = setting.Value;

                        // Same as ZalreNoCode, giving AUTHPAY_SXP_ZalreNoCodeCommon.
                        var _payName = string.Format("{0}{1}_{2}", "AUTHPAY_",
                                                     "SXP", setting.Code);
                        SetPayParms(_payName, setting.Value);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(setting.Value);
                        }
                        SystemParamTool.SetValue(_payName, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("wx_app_id", StringComparison.CurrentCultureIgnoreCase) ||
                             setting.Code.Equals("wx_mch_id", StringComparison.CurrentCultureIgnoreCase) ||
                             setting.Code.Equals("wx_sub_mch_id", StringComparison.CurrentCultureIgnoreCase) ||
                             setting.Code.Equals("WxPayMd5Key", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var value = setting.Value;
                        // These codes become AUTHPAY_WX_ plus the code, for example
                        // AUTHPAY_WX_wx_app_id. The WX marker puts them in PayParms, and storage
                        // gets the encrypted value.
                        var _payName = string.Format("{0}{1}_{2}", "AUTHPAY_",
                                                     "WX", setting.Code);
                        SetPayParms(_payName, setting.Value);
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            value = MellaFen.AuthorizePay.AuthorizePay.Encrypt(setting.Value);
                        }
                        SystemParamTool.SetValue(_payName, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }

                    else if (setting.Code.Equals("ScanCodePayWay", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // ScanCodePayWay, PrivacyUrl and BusinessUrl are stored as sent, without
                        // encryption and without reaching PayParms.
                        var value = setting.Value;
                        SystemParamTool.SetValue(setting.Code, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("PrivacyUrl", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var value = setting.Value;
                        SystemParamTool.SetValue(setting.Code, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("BusinessUrl", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var value = setting.Value;
                        SystemParamTool.SetValue(setting.Code, value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("IsPrintTenantInfo", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // These two settings are also applied to the running session at once, as
                        // Y/N flags.
                        SysEnvironment.TenantData.IsPrintTenantInfo = setting.Value == "Y";
                        SystemParamTool.SetValue(setting.Code, setting.Value, -1, "", 1, SysParmsCategory.SystemParam);
                    }
                    else if (setting.Code.Equals("IsOpenDinnerMain", StringComparison.CurrentCultureIgnoreCase))
                    {
                        SysEnvironment.IsOpenDinnerMain = setting.Value == "Y";
                        SystemParamTool.SetValue(setting.Code, setting.Value, -1, "", 1, SysParmsCategory.SystemParam);
                    }

                    else
                    {
                        // Any other code is offered to PayParms, where it is kept only if it
                        // contains a payment marker, and is stored unencrypted under its own name.
                        SetPayParms(setting.Code, setting.Value);
                        SystemParamTool.SetValue(setting.Code, setting.Value, -1, "", 1, SysParmsCategory.SystemParam);
                    }


                }

            }
            catch (Exception)
            {
                // Any failure, including a network error or a bad Base64 value, returns false.
                // Settings handled before the failure stay written.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 验证登录用户身份
        /// </summary>
        /// <param name="_password"></param>
        /// <returns></returns>
        public SQLResult<bool> ValidatePassword(string _password)
        {
            // Checks the password of the user in the login log returned for id 0, using the same
            // two-hash rule as the offline logins. Success sets Data to true; any failure leaves
            // Data false and sets ErrMessage.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                //获取登录记录
                LoginLogsData loginLog = _loginLogsDao.Select(0).Data;
                if (loginLog == null)
                {
                    result.ErrMessage = $"无法获取登录信息，请退出重新登录！";
                    return result;
                }

                var userData = _userDao.Select(new LocalMode.Authorize.User.UserQuery { UserId = loginLog.OperId }).Data;
                if (userData == null)
                {
                    result.ErrMessage = $"无法获取用户信息，请退出重新登录！";
                    return result;
                }
                //校验时执行MD5encode,兼容老版（遗留问题需要全部改成MD5encode）
                string pswmd5encode = FormsAuthentication.HashPasswordForStoringInConfigFile(_password + "<password-salt>", "MD5");

                if (!userData.Password.Equals(pswmd5encode))
                {
                    //WinPcPassword可能为null，所以要判断是否为空
                    if (string.IsNullOrWhiteSpace(userData.WinPcPassword) || !userData.WinPcPassword.Equals(pswmd5encode))
                    {
                        result.ErrMessage = $"密码错误，请重新输入！";
                        return result;
                    }
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = $"error from LgoinService.ValidatePassword()，原因:{ex.Message}";
            }
            return result;
        }


        /// <summary>
        /// 验证登录用户身份
        /// </summary>
        /// <param name="_password"></param>
        /// <returns></returns>
        public SQLResult<bool> ValidateUserPassword(string _operatorCode, string _password, string _fromtype = "")
        {
            SQLResult<bool> result = new SQLResult<bool>();
            result.Data = false;
            try
            {
                OperatorData userData_local = null;
                // Looks the operator up by code within the current session's tenant code, so a
                // login must already have filled SysEnvironment.
                userData_local = _operatorDao.Select(0, _operatorCode, SysEnvironment.LoginData.OperatorData.TenantCode).Data;
                if (userData_local == null)
                {
                    result.ErrMessage = "用户在本地不存在";
                    return result;
                }
                // Status N blocks the check before the password is compared.
                if (userData_local.Status == "N")
                {
                    result.ErrMessage = "用户已被锁定";
                    return result;
                }

                // A separate LoginLogsDao instance is used, but the test is the same
                // tenant-and-branch lookup the offline logins use.
                LoginLogsDao ldao = new LoginLogsDao();
                LoginLogsData loginLog = ldao.SelectByTenantId(userData_local.TenantId, userData_local.BranchId).Data;
                if (loginLog == null)
                {
                    result.ErrMessage = "用户不是本分店员工";
                    return result;
                }

                //校验时执行MD5encode,兼容老版（遗留问题需要全部改成MD5encode） 
                string pswmd5encode = FormsAuthentication.HashPasswordForStoringInConfigFile(_password + "<password-salt>", "MD5");

                if (!userData_local.Password.Equals(pswmd5encode))
                {
                    //WinPcPassword可能为null，所以要判断是否为空
                    if (string.IsNullOrWhiteSpace(userData_local.WinPcPassword) || !userData_local.WinPcPassword.Equals(pswmd5encode))
                    {
                        result.ErrMessage = $"密码错误，请重新输入！";
                        return result;
                    }
                }
                // On success the operator record is returned to the caller in Tag.
                result.Tag = userData_local;
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = $"error from LgoinService.ValidatePassword()，原因:{ex.Message}";
            }
            return result;
        }


        /// <summary>
        /// Posts the login request and turns every outcome into one LoginResponse. The checks run
        /// in this order: server error or any Message; then missing ids, codes or names, meaning
        /// store setup is incomplete; then non-cashier; then expired store; then expired cloud
        /// service. Only the first failure's message is kept, and an exception also becomes an
        /// error carrying its text.
        /// </summary>
        private LoginResponse LoginRequst(LoginRequest loginModel)
        {
            LoginResponse loginResponse = new LoginResponse();
            try
            {
                loginResponse = SysHttpHelper.Request<LoginResponse>(SysConfig.API_LOGIN, loginModel);
                // Any non-empty Message is treated as failure, whatever Code says.
                if (loginResponse.Code == (int)ResponseCode.Erro || !string.IsNullOrEmpty(loginResponse.Message))
                {
                    loginResponse.Code = (int)ResponseCode.Erro;
                    loginResponse.Message = string.IsNullOrEmpty(loginResponse.Message) ? "登录失败！" : loginResponse.Message;
                }
                else if (loginResponse.OperatorId < 1
                    || loginResponse.TenantId < 1
                    || loginResponse.BranchId < 1
                    || string.IsNullOrEmpty(loginResponse.OperatorCode)
                    || string.IsNullOrEmpty(loginResponse.OperatorName)
                    || string.IsNullOrEmpty(loginResponse.TenantCode)
                    || string.IsNullOrEmpty(loginResponse.TenantName)
                    || string.IsNullOrEmpty(loginResponse.BranchCode)
                    || string.IsNullOrEmpty(loginResponse.BranchName))
                {
                    loginResponse.Code = (int)ResponseCode.Erro;
                    loginResponse.Message = "您还未完成开店向导，请先在商户后台完成开店向导！";
                }
                else if (!loginResponse.IsCashier.Equals("Y"))
                {
                    loginResponse.Code = (int)ResponseCode.Erro;
                    loginResponse.Message = "您没有前台操作权限，不能登录！";
                }
                else if (loginResponse.IsOutOfValidDate)
                {
                    loginResponse.Code = (int)ResponseCode.Erro;
                    loginResponse.Message = "当前门店已过期，请续费后使用！";
                }
                else if (loginResponse.IsOutOfCloudValidDate)
                {
                    loginResponse.Code = (int)ResponseCode.Erro;
                    loginResponse.Message = "当前门店云服务已过期，请续费后使用！";
                }
            }
            catch (Exception ex)
            {
                loginResponse.Code = (int)ResponseCode.Erro;
                loginResponse.Message = ex.Message;

            }
            return loginResponse;
        }

        /// <summary>
        /// 判断是否需要下载数据
        /// true-需要下载数据;false-不需要下载
        /// </summary>
        /// <param name="loginResponse">登录返回对象</param>
        /// <returns>true-需要刷新;false-不需要下载</returns>
        private bool NeedReDownData(LoginResponse loginResponse)
        {
            //读取上次登录主机后比较
            if (loginResponse == null)
                return true;
            // Returns true, meaning a re-download is needed, when any piece is missing: no login
            // log, no user for it, a different tenant or branch, no DownLoadDate,
            // IsDownloadSuccess "0", or a DownLoadDate other than today in yyyy-MM-dd. Only a
            // same-branch login that already downloaded successfully today returns false.
            LoginLogsData loginData = _loginLogsDao.Select(0).Data;
            if (loginData == null)
            {
                return true;
            }

            var userData = _userDao.Select(new LocalMode.Authorize.User.UserQuery { UserId = loginData.OperId }).Data;
            if (userData == null)
            {
                return true;
            }

            if (loginResponse.TenantId != userData.TenantId || loginResponse.BranchId != userData.BranchId)
            {
                return true;
            }
            var downLoadDate = SystemParamTool.GetValue("DownLoadDate", "", loginResponse.TenantId);
            if (string.IsNullOrEmpty(downLoadDate))
            {
                return true;
            }
            //判断是否下载数据成功
            if (SystemParamTool.GetValue("IsDownloadSuccess", "0", loginResponse.TenantId) == "0")
            {
                return true;
            }

            //判断最后下载时间是否小于当前时间,在本次登录需要重刷
            if (DateTime.Now.ToString("yyyy-MM-dd") != downLoadDate)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 更新本地登录日志
        /// </summary>
        /// <param name="operatorId">员工id</param>
        /// <param name="operatorCode">员工号</param>
        /// <param name="loginResponse">登录返回对象</param>
        private void UpdateLoginLog(long operatorId, string tenantCode, string operatorCode, LoginResponse loginResponse)
        {
            // Reuses the operator's existing log record or starts a new one, and Insert is called
            // either way. LastNetLinkTime is set to the same instant as LastLoginTime, which
            // restarts OffLineLogin's offline-hours window.
            LoginLogsData loginData = _loginLogsDao.Select(operatorId).Data;
            if (loginData == null)
            {
                loginData = new LoginLogsData();
                loginData.OperId = operatorId;
            }
            loginData.TenantId = loginResponse.TenantId;
            loginData.TenantCode = loginResponse.TenantCode;
            loginData.TenantName = loginResponse.TenantName;
            loginData.BranchId = loginResponse.BranchId;
            loginData.BranchCode = loginResponse.BranchCode;
            loginData.BranchName = loginResponse.BranchName;
            loginData.LastLoginTime = DateTime.Now;
            loginData.LastNetLinkTime = loginData.LastLoginTime;
            // LoginType is 0 when no tenant code was entered and 1 otherwise, matching
            // OffLineLogin.
            if (string.IsNullOrEmpty(tenantCode))
            {
                loginData.LoginType = "0";
            }
            else
            {
                loginData.LoginType = "1";
            }
            // Account holds the operatorCode passed in, which for O codes is only the O<id> part.
            loginData.Account = operatorCode;
            _loginLogsDao.Insert(loginData);
        }



        /// <summary>
        /// 更新本地登录人员
        /// </summary>
        /// <param name="password">密码</param>
        /// <param name="loginResponse">登录返回对象</param>
        private void UpdateLocalOperator(string password, string winPcPassword, string oldpassword, LoginResponse loginResponse)
        {
            // Only an existing local user is updated. If the operator has no local row, nothing is
            // created here.
            var userData = _userDao.Select(new LocalMode.Authorize.User.UserQuery { UserId = loginResponse.OperatorId }).Data;
            if (userData != null)
            {
                userData.UserId = loginResponse.OperatorId;
                userData.UserCode = loginResponse.OperatorCode;
                userData.UserName = loginResponse.OperatorName;
                // A non-blank oldpassword (the local operator's Password, for O codes) wins over
                // the password passed in, so an existing stored hash is kept.
                if (string.IsNullOrWhiteSpace(oldpassword))
                    userData.Password = password;
                else
                    userData.Password = oldpassword;
                // WinPcPassword is overwritten only when a new one was computed; a blank value
                // leaves the previous one in place.
                if (!string.IsNullOrWhiteSpace(winPcPassword))
                    userData.WinPcPassword = winPcPassword;
                userData.BranchCode = loginResponse.BranchCode;
                userData.BranchId = Convert.ToInt32(loginResponse.BranchId);
                userData.BranchName = loginResponse.BranchName;
                userData.IsCashier = loginResponse.IsCashier;
                userData.GrantOption.Grant = (int)(loginResponse.PosGrant);
                userData.DiscountLimitAmount = (decimal)(loginResponse.DiscountLimit);
                userData.OddLimitAmount = loginResponse.OddLimit;
                userData.ExemptLimitAmount = loginResponse.ExemptLimit;
                userData.IsUseDiscountScheme = loginResponse.IsUseDiscountScheme;
                _userDao.Update(userData);
            }
        }
        /// <summary>
        /// 查询之前是否绑定用户信息
        /// </summary>
        /// <returns></returns>
        public string AddUser()
        {
            // Without a session, nothing is sent and an empty string is returned.
            if (SysEnvironment.LoginData?.OperatorData != null)
            {
                // The product fields are fixed values, and both merchant_id and dog_no carry the
                // tenant code.
                AddUserDataModel addusermodel = new AddUserDataModel
                {
                    merchant_id = SysEnvironment.LoginData.OperatorData.TenantCode,
                    user_no = SysEnvironment.LoginData.OperatorData.UserCode,
                    user_name = SysEnvironment.LoginData.OperatorData.UserName,
                    dog_no = SysEnvironment.LoginData.OperatorData.TenantCode,
                    product_no = "MSJYCY",
                    product_name = "美食家云餐饮",
                    ip_url = SysTool.GetLocalIp(),
                    protocol_type = "1",
                    operation_info = "PC端登录",
                    tel_no = "",
                    version_no = "000000"
                };
                JObject paramjson = new JObject();
                // The model is sent as a JSON string inside the PostData field.
                paramjson["PostData"] = JsonConvert.SerializeObject(addusermodel);
                AddUserResponse userresponse = SysHttpHelper.Request<AddUserResponse>(SysConfig.API_ADDUSER, paramjson);
                // A link is returned only for Code 0 with Status true and IsRead false. Every
                // other reply gives an empty string.
                if (userresponse.Code == 0 && userresponse.Status && !userresponse.IsRead) { return userresponse.Link; }

            }
            return "";
        }


        /// <summary>
        /// 要返回的资料
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string ProtocolGetLink(string key)
        {
            try
            {
                // Posts an empty payload. On Code 0, ObjectData is read as a string-to-string
                // dictionary and the value for key is returned.
                ApiResponse linkresponse = SysHttpHelper.Request<ApiResponse>(SysConfig.API_PROCOTOCOLGETLINK, "");
                if (linkresponse.Code == 0)
                {
                    Dictionary<string, string> dickey = JsonConvert.DeserializeObject<Dictionary<string, string>>(linkresponse.ObjectData.ToString());
                    if (dickey.ContainsKey(key))
                    {
                        return dickey[key];
                    }
                }
                // An empty string means a non-zero code or an absent key, while null below means
                // an exception, so callers can tell the two apart.
                return "";
            }
            catch (Exception ex)
            {
                Logger.Error("ProtocolGetLink", ex.Message);
                return null;
            }
        }





        /// <summary>
        /// 更新来本地日常信息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="loginResponse">登录返回对象</param>
        private bool GetClientInfo(LoginResponse loginResponse, ref string msg)
        {
            try
            {
                // dt only serves as the TryParse target; its starting value is overwritten.
                DateTime dt = DateTime.Now;
                // The client record is built from the session tenant and branch plus machine
                // details, so OnLineLogin must have set those first.
                IpadPosClients ipadPos = GetCurrentClientInfo();

                JObject paramObject = new JObject();

                paramObject["GUID"] = ipadPos.Guid;
                paramObject["Name"] = ipadPos.Name;
                paramObject["BusinessType"] = ipadPos.BusinessType;
                paramObject["OperatingSystem"] = ipadPos.OperatingSystem;
                paramObject["CPU"] = ipadPos.CPU;
                paramObject["MemoryCapacity"] = ipadPos.MemoryCapacity;
                paramObject["ScreenResolution"] = ipadPos.ScreenResolution;
                paramObject["CurrVerSion"] = SysEnvironment.SysVersionsNo;
                paramObject["MasterPos"] = ipadPos.MasterPos;
                paramObject["ClientIP"] = ipadPos.ClientIP;

                RequestService.SetApiRequst(paramObject);
                // The reply supplies the server business date and time, the client code, the
                // highest bill number, the offline limit and the union pay status.
                ClientInfoResponse response = SysHttpHelper.Request<ClientInfoResponse>(SysConfig.API_CLIENTIFNO, paramObject, true);

                //判断服务器和客户端时间是否一致
                if (!DateTime.TryParse(response.BillDate + " " + response.Time, out dt))
                {
                    // Reached when BillDate and Time, joined by a space, do not parse as a
                    // date-time.
                    msg = "服务端日期错误，请重试登录！";
                    return false;
                }

                // The server's BillDate must equal today's local date in yyyy-MM-dd, so a local
                // clock on a different day blocks the login.
                if (!response.BillDate.Equals(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    msg = "本地日期与服务端日期不一样，请修正本地日期再重试登录！";
                    return false;
                }
                //银联商务权限控制
                SysEnvironment.TenantData.UnionPayStatus = response.UnionPayStatus;

                // The client record takes the server-assigned code before it is saved below.
                ipadPos.Code = response.ClientCode;

                OfflineOrderDao offlinedao = new OfflineOrderDao();
                OfflineOrderQuery content = new OfflineOrderQuery();
                content.TenantId = (int)loginResponse.TenantId;
                content.BranchId = loginResponse.BranchId;
                // The offline bill number from GetOffBillInfoMaxNo is compared by its last four
                // characters: a number ending 0057 gives 57. If that exceeds the server's
                // BillMaxNo, the local value is kept. Numbers of four characters or fewer, or a
                // non-numeric tail (parsed as 0), leave the server value.
                string maxbillno = offlinedao.GetOffBillInfoMaxNo(content);
                if (maxbillno != null && maxbillno.Length > 4)
                {
                    int tempbillno = 0;
                    int.TryParse(maxbillno.Substring(maxbillno.Length - 4), out tempbillno);

                    if (tempbillno > response.BillMaxNo)
                    {
                        response.BillMaxNo = tempbillno;
                    }
                }
                // These values feed later offline logins: ClientCode for the session, BillDate for
                // the clock check and OffTimeLimit for the offline-hours limit.
                SQLiteSystemParamTool.SetValue("ClientCode", response.ClientCode, loginResponse.TenantId);
                SystemParamTool.SetValue("BillDate", response.BillDate, loginResponse.TenantId);
                SystemParamTool.SetValue("BillMaxNo", response.BillMaxNo.ToString(), loginResponse.TenantId);
                SystemParamTool.SetValue("OffTimeLimit", response.OffTimeLimit, loginResponse.TenantId);
                IpadPosClientsDao dao = new IpadPosClientsDao();
                dao.Save(ipadPos);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取机器最新资料
        /// </summary>
        /// <returns></returns>
        private IpadPosClients GetCurrentClientInfo()
        {
            //判断是否开启当前购物车为默认
            byte businesstype = 0;
            // startMainMenuItem maps to BusinessType: saleFast gives 1, saleDesk gives 2, and
            // anything else, including the default, gives 0.
            string curtype = SystemParamTool.GetValue("startMainMenuItem", "saleDefault", -1);
            if (curtype.Equals("saleFast"))
            {
                businesstype = 1;
            }
            else if (curtype.Equals("saleDesk"))
            {
                businesstype = 2;
            }
            else
                businesstype = 0;

            // MasterPos is 1 when IsLocalServer is Y, but a MasterPoslogin value of "1" in the
            // environment config forces it to 0. A missing config leaves the IsLocalServer result.
            int masterpos = SQLiteSystemParamTool.GetValue("IsLocalServer", "N", -1).Equals("Y") == true ? 1 : 0;
            if (EasyConfig.EasyConfigCy.Instance.Config?.environmentConfig?.MasterPoslogin == "1")
            {
                masterpos = 0;
            }

            //Tag= "0-默认 1-快餐(格子机) 2-美食家桌面（物流机）
            IpadPosClients ipadPos = new IpadPosClients
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                Code = null,
                Guid = SysTool.GetClientGuid(),
                Name = Environment.MachineName,
                ClientIP = SysTool.GetLocalIp(),
                ClientTypeName = SysConfig.ClientTypeName,
                OperatingSystem = SysTool.GetOperatingSystemCaption(),
                CPU = SysTool.GetCentralProcessingUnit(),
                MemoryCapacity = SysTool.GetPhysicalMemoryCapacity(),
                ScreenResolution = SysTool.GetScreenResolution(),
                MasterPos = masterpos,
                BusinessType = businesstype,
                CurrVerSion = SysEnvironment.SysVersionsNo
            };
            return ipadPos;
        }

        /// <summary>
        /// Sends the encrypted tenant and operator codes with machine details, stores the returned
        /// session value in CloudUtil, saves push-server settings, and normalizes and applies the
        /// API host. OnLineLogin depends on all of this before its login request.
        /// </summary>
        private ShakehandsResponse ShankeHands(string tenantCode, string branchCode, string operatorCode)
        {
            ShakehandsRequest request = new ShakehandsRequest();
            request.AppName = SysConfig._AppName;
            request.PKV = CloudUtil.PKV();
            request.AppVersion = SysConfig.Version;
            // tenantCode and operatorCode are joined by a tab before encryption; ControlCashView
            // builds the same field.
            request.TenantCode = CloudUtil.Encrypt(tenantCode + "\t" + operatorCode);
            request.BranchCode = branchCode;
            request.ProcedureName = SysEnvironment.SysProcedureName;
            request.HostName = SysTool.GetLocalIp();
            request.OperatorId = SysEnvironment.LoginData.OperatorData.UserId.ToString();
            // The product label depends on IsBaked and ends with VersionTime.
            if (SysEnvironment.IsBaked)
                request.Product = "美食家烘焙_" + SysConfig.VersionTime;
            else
                request.Product = "美食家3_" + SysConfig.VersionTime;

            request.Guid = SysTool.GetClientGuid();

            ShakehandsResponse handsresponse = SysHttpHelper.Request<ShakehandsResponse>(SysConfig.API_SHAKEHANDS, request, true);
            // The session value is kept in CloudUtil and blanked on the returned object, so
            // callers reach it only through CloudUtil.RequestShakehands.
            CloudUtil.SetShakehands(handsresponse.Shakehands);
            handsresponse.Shakehands = string.Empty;

            if (!string.IsNullOrEmpty(handsresponse.RabbitPushServer))
            {
                // The decrypted push info is tab-separated into server, user name and password.
                // With fewer than three parts, GParam and storage stay unchanged; extra parts are
                // ignored.
                string pushInfo = CloudUtil.TripleDESDescrypt(handsresponse.RabbitPushServer);
                if (!string.IsNullOrEmpty(pushInfo))
                {
                    string[] info = pushInfo.Split('\t');
                    if (info.Length >= 3)
                    {
                        GParam.RabbitPushServer = info[0];
                        GParam.PushServerUserName = info[1];
                        GParam.PushServerPassword = info[2];
                        SystemParamTool.SetValue("RabbitPushServer", GParam.RabbitPushServer, -1);
                        SystemParamTool.SetValue("PushServerUserName", GParam.PushServerUserName, -1);
                        SystemParamTool.SetValue("PushServerPassword", GParam.PushServerPassword, -1);
                    }
                }
            }

            if (!string.IsNullOrEmpty(handsresponse.HostName))
            {
                handsresponse.HostName = handsresponse.HostName.Trim().ToLower();
                if (!handsresponse.HostName.StartsWith("http://"))
                {
                    handsresponse.HostName = "http://" + handsresponse.HostName;
                }
                if (!handsresponse.HostName.EndsWith("/"))
                {
                    handsresponse.HostName += "/";
                }
                // WebApiHost switches immediately, so every later request in this login goes to
                // the handshake host. PassportUrl is stored under tenant 0.
                SysConfig.WebApiHost = handsresponse.HostName;
                SysEnvironment.TenantData.PassportUrl = handsresponse.LoginHostName;
                SystemParamTool.SetValue("PassportUrl", handsresponse.LoginHostName, 0);

            }
            return handsresponse;
        }

        /// <summary>
        /// 设置付款参数
        /// </summary>
        /// <param name="_key"></param>
        /// <param name="_value"></param>
        private void SetPayParms(string _key, string _value)
        {
            try
            {
                // A key is added to PayParms only if it contains one of these markers as a
                // case-sensitive substring and is not already present, so the first value seen for
                // a key in a session is kept. The ContainsKey check also stops a key that matches
                // two markers from being added twice.
                string[] smp = { "ZFB", "WX", "SXP", "EF", "CITICIB", "CCB" };
                foreach (var s in smp)
                {
                    if (_key.IndexOf(s) != -1 && (!SysEnvironment.PayParms.ContainsKey(_key)))
                    {
                        SysEnvironment.PayParms.Add(_key, _value);
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 主动获取付款参数
        /// </summary>
        private void GetPayParms()
        {
            try
            {
                // Reads the stored AUTHPAY_ pay parameters for the session tenant. Each value is
                // decrypted (empty values stay empty) and added only when PayParms lacks the key,
                // so values set earlier in the session by DownLoadSystemParm are not replaced.
                SystemParmQuery dataQuery = new SystemParmQuery()
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    KeyId = "AUTHPAY_",
                    Action = "Pay"
                };


                SQLResult<Dictionary<string, string>> result = new SystemParmDao().Select(dataQuery);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    // The error message is logged, but any returned data is still processed.
                    Logger.Error("GetPayParms", result.ErrMessage);
                }
                if (result.Data != null)
                {
                    foreach (var item in result.Data)
                    {
                        string _value = string.Empty;
                        if (!SysEnvironment.PayParms.ContainsKey(item.Key))
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                _value = MellaFen.AuthorizePay.AuthorizePay.Decrypt(item.Value);
                            }
                            SysEnvironment.PayParms.Add(item.Key, _value);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error("GetPayParms", ex.Message);
            }
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns>true:退出成功;false:退出失败</returns>
        public bool Logout()
        {
            //清空登录数据
            SysEnvironment.LoginData = null;
            // Clearing LoginData is the only effect, so this always reports success. The
            // GetLastLoginData overloads then fall back to operator id 0.
            return true;
        }

        /// <summary>
        /// Returns the Dao's count, or 0 when the Dao returns no result.
        /// </summary>
        public int GetMobileRegisterCount()
        {
            int value = 0;
            var result = _loginLogsDao.GetMobileRegisterCount();
            if (result != null)
            {
                value = result.Data;
            }
            return value;
        }
    }
}
