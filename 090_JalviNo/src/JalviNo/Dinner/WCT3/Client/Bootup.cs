/*
 * Brings the helper process up and tears it down, holding all shared state in
 * ClientContext.Current and in the two static form fields. Init fills in endpoints, port, product
 * code and operating mode. Start then resolves the helper mode, finds a working SQL Server
 * connection, logs the account in, sets the branch numbers, runs the IssO2O setup, checks the
 * dongle and the server token, and finally creates one main form. Init must run before Start
 * because Start reads ProductCode and OperatingMode, and SetServiceAssembly must also run before
 * Start because Start reads UseOutService. ShowConfig, HideConfig, IsRunning and Close act only on
 * the form that Start created, and Reset and Close both rewrite the same per-shop registry entry.
 */
using JALVINO.Client;
using SocketLogger = JalviNo.SocketClient.SocketLogger;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.Client.CallDialogs;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.Service;
using WctConfig = JalviNo.Dinner.SocketMiddleware.Model.WctConfig;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    public static class Bootup
    {
        /// <summary>
        /// Start sets only one of the two form fields: this one in mode "1", and _branchForm in any
        /// other mode. IsRunning counts a non-null field as running, so Close must null both
        /// fields.
        /// </summary>
        public static MainCentetForm2 _centerForm = null;
        public static MainForm _branchForm = null;
        /// <summary>
        /// When true, Start does not show the login dialog when it needs an account. It polls the
        /// stored account every ten seconds until a login succeeds.
        /// </summary>
        public static bool _bootupFromSetup = false;
        private static string _helperMode = null;
        //1: 总部模式   ;  2: 门店模式 3:一体机模式
        public static string testUrl = "https://test.example/wct3/";
        /// <summary>
        /// Init writes only to ClientContext.Current and must run before Start. An APIUrl entry in
        /// appSettings overrides the built-in address in both test and production.
        /// </summary>
        public static void Init(bool isTest, OperatingMode operatingMode = OperatingMode.国内餐饮)
        {
            SocketLogger.Info("日志启动");

            //初始化日志包，可以实时改变日志路径。
            ClientLogger.Init();

            // Both of these are fixed values and are set the same way in test and production.
            ClientContext.Current.SingleHelper = false;

            ClientContext.Current.LocalPort = 10151;

            // isTest picks one of two complete sets of API, web, websocket and product-platform
            // values. Nothing is mixed between the two sets except the APIUrl override below.
            if (isTest)
            {
                ClientContext.Current.APIUrl = testUrl;
                ClientContext.Current.WebUrl = "https://test.example/user/";
                ClientContext.Current.UserPaltformProductCode = "WCTDC";
                ClientContext.Current.WebSocketUrl = "https://test.example/img/";
            }
            else
            {
                ClientContext.Current.APIUrl = "https://api.example/";
                ClientContext.Current.WebUrl = "https://user.example/";
                ClientContext.Current.UserPaltformProductCode = "WCT3DC";
                ClientContext.Current.WebSocketUrl = "http://203.0.113.10:8089/";
            }
            // The host's appSettings may name the cloud's address, as the KZ helper's Bootup reads it.
            if (ConfigurationManager.AppSettings["APIUrl"] != null)
            {
                ClientContext.Current.APIUrl = ConfigurationManager.AppSettings["APIUrl"];
            }


            // Init always selects the same product, so after Init alone ProductCode is
            // "issrestv8". With that value, Start skips its dongle check, so a host must call
            // SetProduct again after Init to select a different product.
            SetProduct(ProductCode.食通天8);

            ClientContext.Current.OperatingMode = operatingMode;
        }

        /// <summary>
        /// The lookup table is rebuilt on each call and holds four entries. A ProductCode that is
        /// not among them makes the dictionary indexer throw KeyNotFoundException, and in that case
        /// ClientContext keeps its previous ProductCode.
        /// </summary>
        public static void SetProduct(ProductCode code)
        {
            Dictionary<ProductCode, string> dic = new Dictionary<ProductCode, string>();
            dic.Add(ProductCode.食通天8, "issrestv8");
            dic.Add(ProductCode.星食客3, "isscyms3");
            dic.Add(ProductCode.美食广场5, "issplazav5");
            dic.Add(ProductCode.汇食客9, "isshsk9");

            ClientContext.Current.ProductCode = dic[code];

            ClientLogger.Info("系统初始化 ProductCode：" + ClientContext.Current.ProductCode);
        }

        /// <summary>
        /// Start returns true once the main form exists. With showForm it returns true only after
        /// that form closes. It returns false when the user cancels the mode or login dialog, when
        /// a stored login gets code 404, or when the token check fails. Exceptions are logged and
        /// rethrown.
        /// </summary>
        public static bool Start(string paramHelperMode, bool showForm = false)
        {
            try
            {
                ClientLogger.Init();
                // The mode from the file is "" unless helpmode.bin holds exactly "1", "2" or "3".
                string helperMode = GetHelperMode();
                // A non-empty paramHelperMode wins over the file and is used without any check.
                // The mode dialog appears only when both the parameter and the file give nothing.
                if (string.IsNullOrEmpty(paramHelperMode))
                {
                    if (helperMode == "")
                    {
                        HelperModeDialog frm = new HelperModeDialog();
                        frm.StartPosition = FormStartPosition.CenterScreen;

                        DialogResult retModel = frm.ShowDialog();
                        if (retModel == DialogResult.OK)
                        {
                            // After OK, the mode is read back from helpmode.bin, so the dialog's
                            // choice reaches Start only through that file.
                            helperMode = GetHelperMode();
                        }
                        else
                        {
                            MessageBox.Show("用户取消设置助手运行模式！");
                            return false;
                        }
                    }
                }
                else
                {
                    helperMode = paramHelperMode;
                }

                ClientContext.Current.HelperMode = helperMode;
                // Any mode other than "1" or "2" is logged as the single-store text. That includes
                // "3" and any parameter outside that range.
                ClientLogger.Info(string.Format("以模式'{0}'启动助手", helperMode == "1" ? "总部模式" : helperMode == "2" ? "连锁门店模式" : "单店模式"));

                // Headquarters mode fixes BranchNo to "center" and leaves RealBranchNo empty.
                // Modes "2" and "3" get both values from the branch info further down instead.
                if (helperMode == "1")
                {
                    ClientContext.Current.BranchNo = "center";
                    ClientContext.Current.RealBranchNo = "";
                }


                #region 数据库
                // isOk turns true only when the saved database configuration passes a live
                // connection test, or when an external service assembly is used. It is the gate
                // for the stored-account login below. The dialog loop never sets it, so after a
                // first-time database setup Start goes straight to the login path.
                bool isOk = false;
                // The config returned here, or reloaded after the dialog, is the same object that
                // InitIssO2O receives later.
                DataBaseConfig config = ConfigMgr.GetDBConfig();

                if (!ClientContext.Current.UseOutService)
                {
                    ClientContext.Current.DBType = ClientDBType.MSSQL;
                    ClientLogger.Info("从配置文件读取数据库连接");
                    if (config != null)
                    {
                        if (!string.IsNullOrEmpty(config.DataSource))
                        {
                            // The connection string is tested before it is stored. If the test
                            // fails, ClientContext keeps whatever ConnectionString it already had,
                            // and that value decides whether the dialog loop runs.
                            string conn = config.GetConnectionString();
                            if (DBUtil.TestConnection(conn))
                            {
                                ClientContext.Current.InitialCatalog = config.InitialCatalog;
                                ClientContext.Current.ConnectionString = conn;
                                isOk = true;
                            }
                        }
                    }

                    ClientLogger.Info("配置数据库配置对话框");
                    bool isfresh = false;
                    // The database dialog appears only while ClientContext has no connection
                    // string. For example, a SaveDBConfig call made before Start skips the dialog
                    // even if the test above failed.
                    if (string.IsNullOrEmpty(ClientContext.Current.ConnectionString))
                    {
                        while (true)
                        {
                            isfresh = true;
                            DatabaseConfigDialog dbdialog = new DatabaseConfigDialog();
                            dbdialog.StartPosition = FormStartPosition.CenterScreen;
                            DialogResult dlgResult = dbdialog.ShowDialog();
                            // OK reloads the configuration from ConfigMgr, so InitIssO2O sees what
                            // the dialog saved. Any result other than OK or Retry leaves the loop
                            // with the old config.
                            if (dlgResult == DialogResult.OK)
                            {
                                config = ConfigMgr.GetDBConfig();
                                break;
                            }
                            else if (dlgResult == DialogResult.Retry)
                            {
                                // Retry opens the operating-mode dialog. OK there sets
                                // OperatingMode and loops back to the database dialog, and any
                                // other result ends the loop.
                                OperatingModeDialog modeDialog = new OperatingModeDialog();
                                modeDialog.ShowDialog();
                                if (modeDialog.DialogResult != DialogResult.OK)
                                {
                                    break;
                                }
                                // The dialog's value is converted to an int and cast to the enum.
                                // It must therefore match the numeric values of OperatingMode,
                                // which the login check below also compares against.
                                int mode = Convert.ToInt32(modeDialog.operatingMode);
                                ClientContext.Current.OperatingMode = (OperatingMode)mode;
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With an external service assembly the whole database stage is skipped and
                    // counted as successful. DBType and ConnectionString stay as they were.
                    isOk = true;
                }
                #endregion

                IWctConfigService wctConfigService = ClientServiceContainer.Instance.GetService<IWctConfigService>();

                // A missing franchisee record falls back to "00". Below, "00" means not a
                // franchisee. The same value also decides where login details are saved and
                // whether InitIssO2O runs.
                Franchisees franchiseesInfo = ConfigMgr.GetFranchiseesInfo();
                if (franchiseesInfo != null)
                {
                    ClientContext.Current.FracnchNo = franchiseesInfo.FranchiseesNo;
                    ClientContext.Current.FracnchName = franchiseesInfo.FranchiseesName;
                    ClientContext.Current.FracnchEx = franchiseesInfo.MemberTypeEx;
                }
                else
                {
                    ClientContext.Current.FracnchNo = "00";
                }

                if (ClientContext.Current.FracnchNo == "00")
                {
                    ClientContext.Current.IsFracnchisees = false;
                }
                else {
                    
                    ClientContext.Current.IsFracnchisees = true;
                
                    
                }

                #region 用户信息
                // This flag starts true. Only a successful stored-account login whose ProductType
                // matches the operating mode clears it before the login stage.
                bool isneedShowLoginWin = true;
                // config1 collects the account from whichever login path succeeds and is copied
                // into ClientContext after branch setup. It is only ever assigned new objects, so
                // it is never null at that copy.
                WctConfig config1 = new WctConfig();
                if (isOk)
                {
                    ClientLogger.Info("找到WctConfig 开始处理登录信息");
                    WctConfig wctCfg = wctConfigService.GetWCTConfig();
                    // The stored account is tried only when both phone number and password are
                    // present. Otherwise, or when isOk is false, the flag stays true and the login
                    // stage below runs.
                    if (wctCfg != null && !string.IsNullOrEmpty(wctCfg.PhoneNo) && !string.IsNullOrEmpty(wctCfg.PassWord))
                    {
                       

                        APIResult<EvmetorMember> loginRet = APIUtil.Instance.UserLogin(wctCfg.PhoneNo, wctCfg.PassWord);
                        if (loginRet != null && loginRet.State)
                        {
                            // ProductType is a string and is compared with the enum's integer
                            // value as text. For example, an OperatingMode whose value is 1
                            // matches only ProductType "1". A mismatch falls through to the login
                            // stage.
                            if (loginRet.Data.ProductType != ((int)ClientContext.Current.OperatingMode).ToString())
                            {
                                isneedShowLoginWin = true;
                                ClientLogger.Info("账号的注册类型与助手运行模式不匹配");
                            }
                            else
                            {
                                config1.UserName = loginRet.Data.UserName;
                                config1.PhoneNo = wctCfg.PhoneNo;
                                config1.PassWord = wctCfg.PassWord;
                                config1.AuthState = loginRet.Data.AuthState;
                                config1.EndTime = loginRet.Data.EndTime;
                                checkEndTime(loginRet.Data.EndTime);
                                ClientContext.Current.IsAuthorizeWx = loginRet.Data.IsAuthorizeWx;
                                ClientContext.Current.LockNo = loginRet.Data.LockNo;
                                isneedShowLoginWin = false;
                                ClientLogger.Info("预留账号登录成功");
                                ClientContext.Current.wctphoneno = wctCfg.PhoneNo;
                                ClientContext.Current.wctpassword = wctCfg.PassWord;
                                // ClientContext.ShopId is set to the cloud's value here, but the
                                // copy from config1 further down overwrites it. So whatever
                                // config1.ShopId ends up as is the value that stays.
                                ClientContext.Current.ShopId = loginRet.Data.Shopid;
                                ClientContext.Current.ProductType = loginRet.Data.ProductType;
                                // When the stored shop id differs from the cloud's, the user
                                // decides. OK adopts the cloud id and saves it only for
                                // non-franchisees. Cancel keeps the stored id. For example, stored
                                // 100, cloud 200 and Cancel leave ShopId as 100 after the copy
                                // below.
                                if (wctCfg.ShopId != loginRet.Data.Shopid)
                                {
                                    //所有平台，WCT3数据和SQL在一起，一键安装的时候配置了数据库的商户编号，
                                    //下载安装包的时候配置另一个店的商户编号，组成了错过的商户编号。
                                    MessageBoxButtons msgButtons = MessageBoxButtons.OKCancel;
                                    DialogResult result = MessageBox.Show(string.Format("已经存在商户编号{0}，是否确定更新商户编号为{1}？", wctCfg.ShopId, loginRet.Data.Shopid), "提示", msgButtons);
                                    if (result == DialogResult.OK)
                                    {
                                        config1.ShopId = loginRet.Data.Shopid;
                                        if (ClientContext.Current.FracnchNo == "00")
                                        {
                                            wctConfigService.SaveWctConfigToDB(config1);
                                            wctConfigService.SaveHelperAccount(wctCfg.PhoneNo, wctCfg.PassWord, config1.ShopId);
                                        }
                                    }
                                    else
                                    {
                                        config1.ShopId = wctCfg.ShopId;
                                    }
                                }
                                else
                                {
                                    config1.ShopId = loginRet.Data.Shopid;
                                }
                            }
                        }
                        else
                        {
                            // A 404 code shows the server's message and ends Start with false. Any
                            // other failure, including a null result, only logs and goes on to the
                            // login stage.
                            if (loginRet != null && loginRet.Code == 404)
                            {
                                MessageBox.Show(loginRet.Msg);
                                return false;
                            }
                            //登录失败
                            //弹出登录窗
                            ClientLogger.Info("预留账号登录失败，需要弹出登录窗:" + loginRet?.Msg);
                        }
                    }
                }

                if (isneedShowLoginWin)
                {
                    // This loop has no timeout and no cancel. It sleeps ten seconds on the calling
                    // thread between attempts, and it leaves only through a successful login or an
                    // exception.
                    if (_bootupFromSetup)
                    {
                        //wait for setup
                        SetupWait waitDlg = new SetupWait();
                        waitDlg.ShowInTaskbar = false;
                        waitDlg.SetNotifyText("等待用户初始化账号！");

                        int i = 0;
                        while (true)
                        {
                            Thread.Sleep(10000);
                            i++;
                            ClientLogger.Info("轮询账号:" + i.ToString());
                            WctConfig wctCfg = wctConfigService.GetWCTConfig();
                            if (wctCfg != null)
                            {
                                waitDlg.SetNotifyText("找到登录账号");
                                if (!string.IsNullOrEmpty(wctCfg.PhoneNo) && !string.IsNullOrEmpty(wctCfg.PassWord))
                                {
                                    APIResult<EvmetorMember> loginRetPool = APIUtil.Instance.UserLogin(wctCfg.PhoneNo, wctCfg.PassWord);
                                    if (loginRetPool != null)
                                    {
                                        if (loginRetPool != null && loginRetPool.State)
                                        {
                                            // The polled account decides the operating mode:
                                            // ProductType "0", "1" and "2" map to three enum
                                            // members, and any other value keeps the current mode.
                                            // There is no mismatch check as in the stored-account
                                            // path.
                                            if (loginRetPool.Data.ProductType == "0")
                                                ClientContext.Current.OperatingMode = OperatingMode.国内餐饮;
                                            else if (loginRetPool.Data.ProductType == "1")
                                                ClientContext.Current.OperatingMode = OperatingMode.中式快餐;
                                            else if (loginRetPool.Data.ProductType == "2")
                                                ClientContext.Current.OperatingMode = OperatingMode.火锅;

                                            config1.ShopId = loginRetPool.Data.Shopid;
                                            config1.UserName = loginRetPool.Data.UserName;
                                            config1.PhoneNo = wctCfg.PhoneNo;
                                            config1.PassWord = wctCfg.PassWord;
                                            config1.AuthState = loginRetPool.Data.AuthState;
                                            config1.EndTime = loginRetPool.Data.EndTime;
                                            checkEndTime(loginRetPool.Data.EndTime);

                                            waitDlg.SetNotifyText(ClientContext.Current.OperatingMode.ToString() + "用户账号登录成功");
                                            ClientContext.Current.IsAuthorizeWx = loginRetPool.Data.IsAuthorizeWx;
                                            ClientContext.Current.LockNo = loginRetPool.Data.LockNo;
                                            isneedShowLoginWin = false;
                                            ClientLogger.Info("轮询账号登录成功");
                                            ClientContext.Current.wctphoneno = wctCfg.PhoneNo;
                                            ClientContext.Current.wctpassword = wctCfg.PassWord;
                                            ClientContext.Current.ShopId = loginRetPool.Data.Shopid;
                                            ClientContext.Current.ProductType = loginRetPool.Data.ProductType;

                                            config1.ShopId = loginRetPool.Data.Shopid;

                                            // This path saves the account to the database and the
                                            // helper account whatever the franchisee state. The
                                            // other two paths skip the database for franchisees.
                                            wctConfigService.SaveWctConfigToDB(config1);
                                            wctConfigService.SaveHelperAccount(wctCfg.PhoneNo, wctCfg.PassWord, config1.ShopId);
                                            waitDlg.Close();
                                            waitDlg.Dispose();
                                            break;
                                        }
                                        else
                                        {
                                            // Unlike the stored-account path, a 404 here does not
                                            // end Start. Both branches only log and update the
                                            // wait text, and the loop keeps polling.
                                            if (loginRetPool != null && loginRetPool.Code == 404)
                                            {
                                                ClientLogger.Info("轮询账号登录失败:" + loginRetPool.Code.ToString() + "," + loginRetPool.Msg);
                                                waitDlg.SetNotifyText("用户账号登录失败:" + loginRetPool.Msg);
                                            }
                                            else
                                            {
                                                ClientLogger.Info("轮询账号登录失败:" + loginRetPool.Msg);
                                                waitDlg.SetNotifyText("用户账号登录失败:" + loginRetPool.Msg);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        LoginDialog frm = new LoginDialog();
                        ClientLogger.Info(" 弹出登录窗:");
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        // On OK, the dialog's MemberInfo, PhoneNo and Password are read back.
                        // Cancel ends Start with false before anything is saved.
                        DialogResult retModel = frm.ShowDialog();
                        if (retModel == DialogResult.OK)
                        {
                            config1 = new WctConfig();
                            config1.ShopId = frm.MemberInfo.Shopid;
                            config1.PhoneNo = frm.PhoneNo;
                            config1.UserName = frm.MemberInfo.UserName;
                            config1.PassWord = frm.Password;
                            config1.AuthState = frm.MemberInfo.AuthState;
                            config1.EndTime = frm.MemberInfo.EndTime;
                            ClientContext.Current.ShopId = frm.MemberInfo.Shopid;
                            ClientContext.Current.IsAuthorizeWx = frm.MemberInfo.IsAuthorizeWx;
                            ClientContext.Current.LockNo = frm.MemberInfo.LockNo;
                            ClientContext.Current.wctphoneno = frm.PhoneNo;
                            ClientContext.Current.wctpassword = frm.Password;
                            //保存连接
                            if (ClientContext.Current.FracnchNo == "00")
                            {
                                wctConfigService.SaveWctConfigToDB(config1);
                                wctConfigService.SaveHelperAccount(frm.PhoneNo, frm.Password, frm.MemberInfo.Shopid);
                            }
                            else
                            {
                                ConfigMgr.SaveWctConfig(new WctConfig() { ShopId = frm.MemberInfo.Shopid, PhoneNo = frm.PhoneNo, PassWord = frm.Password });
                            }
                        }
                        else
                        {
                            MessageBox.Show("用户取消登录！");
                            return false;
                        }
                    }
                }
                #endregion
                //若从设置保存helpmode前启动，此读不到数据库，则设置
                if (helperMode == "2" || helperMode == "3")
                {
                    // Branch and chain modes read branch_no from the upload service. Isplazav5
                    // keeps BranchNo but fixes RealBranchNo to "0000" and skips
                    // DishPriceFlowEffect. Every other product uses branch_no for both values and
                    // applies the price flow.
                    IUploadDataService agentService2 = ClientServiceContainer.Instance.GetService<IUploadDataService>();

                    // 设置当前用户门店
                    BranchInfo branchinfo = agentService2.GetBranchInfo();
                    //设置门牌和实际db的门店编号
                    ClientContext.Current.BranchNo = branchinfo.branch_no;
                    if (ClientContext.Current.Isplazav5)
                    {
                        ClientContext.Current.RealBranchNo = "0000";
                    }
                    else
                    {
                        ClientContext.Current.RealBranchNo = branchinfo.branch_no;
                    }

                    if (!ClientContext.Current.Isplazav5) agentService2.DishPriceFlowEffect();
                }

                //一体机模式
                if (helperMode == "3") {
                    // Mode "3" first runs the branch step above and then replaces only BranchNo.
                    // For example, branch_no "0102" ends as BranchNo "one" and RealBranchNo
                    // "0102".
                    ClientContext.Current.BranchNo = "one";
                }

                if (config1 !=null)
                {
                    // This copy is the last write to ShopId, mobile, user name, password, auth
                    // state and end time before the token request and the main form use them.
                    ClientContext.Current.ShopId = config1.ShopId;
                    ClientContext.Current.WCTUserMobile = config1.PhoneNo;
                    ClientContext.Current.WCTUserName = config1.UserName;
                    ClientContext.Current.Password = config1.PassWord;
                    ClientContext.Current.AuthState = config1.AuthState;
                    ClientContext.Current.EndTime = config1.EndTime;
                }

                

                if (!ClientContext.Current.UseOutService)
                {
                    // IsFracnchisees comes straight from FracnchNo, so in practice IssO2O setup
                    // runs only for non-franchisees on a local database. An external service
                    // assembly skips it entirely.
                    if (ClientContext.Current.IsFracnchisees && ClientContext.Current.FracnchNo != "00")
                    {
                        //跳过要加盟的计算机不需要初始化ISSO2O
                    }
                    else
                    {

                        InitIssO2O(config);
                    }
                }


                //检查加密锁
                if (helperMode == "1" || helperMode == "3")
                {
                    //非一键安装的提示，一键安装的在处理登录的时候更新了
                    if (ClientContext.Current.ProductCode != "issrestv8")
                    {
                        // The dongle check runs for modes "1" and "3" when the product is not
                        // "issrestv8". A null or all-zeros lock number from IssO2O counts as no
                        // dongle. Otherwise the value is uploaded when the account has none or a
                        // different one. Errors are only logged.
                        try
                        {
                            string lockNo = IssO2O.GetDongleInfo();
                            if (ObjectExtension.IsNotNull(lockNo) && lockNo != "00000000")
                            {
                                if (ObjectExtension.IsNull(ClientContext.Current.LockNo) || ClientContext.Current.LockNo == "00000000")
                                {
                                    APIUtil.Instance.SaveDogLockNo(ClientContext.Current.ShopId, lockNo);
                                }
                                else
                                {
                                    if (lockNo != ClientContext.Current.LockNo) {
                                        APIUtil.Instance.SaveDogLockNo(ClientContext.Current.ShopId, lockNo);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ClientLogger.Error("获取加密锁",ex);
                        }
                    }
                }

                //提示快捷操作
                if (helperMode == "1" || helperMode == "3")
                {
                    //检查快捷设置
                    var retobj = APIUtil.Instance.GetGuideMode(ClientContext.Current.ShopId);
                    // The guide dialog appears only when the API answered but returned no data.
                    // Its result is ignored, and a null response skips the dialog.
                    if (ObjectExtension.IsNotNull(retobj) && ObjectExtension.IsNull((object)retobj.Data))
                    {
                        GuideDialog frm1 = new GuideDialog();
                        frm1.StartPosition = FormStartPosition.CenterScreen;
                        DialogResult retModel1 = frm1.ShowDialog();
                    }
                }

                ClientLogger.Info("开始保存微餐厅账号");
                IWctConfigService configService = ClientServiceContainer.Instance.GetService<IWctConfigService>();
                // The resolved mode, including one passed in as a parameter, is persisted through
                // the config service at this point.
                configService.SaveHelperMode(helperMode);
                ClientLogger.Info("保存微餐厅账号完成");


                ClientLogger.Info("授权申请");
                // The permission object is built from the values just copied from config1, with
                // the mode string as its permission. It is assigned before the token check and
                // before any form is created.
                JalviNoContext.Permission = new AuthorizationPermisson()
                {
                    uid = ClientContext.Current.WCTUserMobile,
                    pwd = ClientContext.Current.Password,
                    permission = helperMode
                };

                bool isOk1 = APIUtil.Instance.CheckToken();
                // A failed token check shows a message and skips form creation, so Start ends with
                // the false at its bottom and both form fields stay null.
                if (!isOk1)
                {
                    MessageBox.Show("获取服务器权限（Token）失败！");
                }
                else
                {
                    Application.EnableVisualStyles();
                    // With showForm, Application.Run blocks on the message loop until the form
                    // closes, and only then does Start return true. The form field is left set
                    // afterwards.
                    if (showForm)
                    {
                        if (helperMode == "1")
                        {
                            _centerForm = new MainCentetForm2();
                            Application.Run(_centerForm);
                        }
                        else
                        {
                            _branchForm = new MainForm();
                            Application.Run(_branchForm);
                        }
                        return true;
                    }


                    // Without showForm, Show followed by Hide creates the form's window while
                    // keeping it invisible. ShowConfig later shows it modally.
                    if (helperMode == "1")
                    {
                        ClientLogger.Info("启动总部模式服务开始");
                        _centerForm = new MainCentetForm2();
                        _centerForm.StartPosition = FormStartPosition.CenterScreen;
                        _centerForm.Show();
                        _centerForm.Hide();
                        ClientLogger.Info("启动总部模式服务成功");
                    }
                    else
                    {
                        ClientLogger.Info("启动门店模式开始");
                        _branchForm = new MainForm();
                        _branchForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        _branchForm.Show();
                        _branchForm.Hide();
                        ClientLogger.Info("启动门店模式结束");
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("初始化异常", ex);
                // Any exception, including those from dialogs and service calls, is logged here
                // and passed on to the caller.
                throw ex;
            }
            return false;
        }


        /// <summary>
        /// A null end date gives a null difference and nothing happens. TimeSpan.Days truncates, so
        /// 10.9 days left gives 10 and shows the non-modal, topmost FormPast, and an already passed
        /// date gives a negative number and shows it too. Exceptions are swallowed.
        /// </summary>
        public static void checkEndTime(DateTime? end)
        {
            try
            {
                TimeSpan? t1 = end - DateTime.Now;
                if (t1 != null && t1.HasValue)
                {
                    if (t1.Value.Days <= 10)
                    {
                        FormPast frm = new FormPast();
                        frm.TopMost = true;
                        frm.Show();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// True from the moment Start assigns either form until Close nulls it. Start returning
        /// false after a token failure leaves this false.
        /// </summary>
        public static bool IsRunning()
        {
            if (_centerForm == null && _branchForm == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The registry entry is keyed "ShopId_BranchNo" and holds "key/pid/name/Reset". For
        /// example, shop 123, branch "center" and pid 4567 give key "123_center". An entry owned by
        /// this process is rewritten with the Reset suffix, one owned by another process only
        /// triggers a warning, and no entry means nothing is written.
        /// </summary>
        public static void Reset()
        {
            Process current = Process.GetCurrentProcess();
            string processId = current.Id.ToString();
            string processName = current.ProcessName;
            string key = string.Format("{0}_{1}", ClientContext.Current.ShopId, ClientContext.Current.BranchNo);
            string regResult = SIRegHelper.GetRegistryKey(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\evmetor\helper", key, "");
            string value = key + "/" + processId + "/" + processName + "/Reset";
            if (!string.IsNullOrEmpty(regResult))
            {
                string[] strs = regResult.Split('/');
                string dbKey = strs[0];
                string p1 = strs[1];
                string p2 = strs[2];
                if (key.Equals(dbKey) && processId.Equals(p1) && processName.Equals(p2))
                {
                    var retotale = SIRegHelper.SetRegistryKey(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\evmetor\helper", key, value);
                }
                else
                {
                    string msg = string.Format("程序{0},进程ID:{1},进程名称{2},正在运行，请勿重复运行!", key, p1, p2);
                    MessageBox.Show(msg);
                }
            }

            // Deleting db.config and helpmode.bin and clearing the helper account means the next
            // Start asks for the mode, database and login again.
            string configPath = Path.Combine(Application.StartupPath, "config");

            string fileName = Path.Combine(configPath, "db.config");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            string helpModeFile = Path.Combine(configPath, "helpmode.bin");
            if (File.Exists(helpModeFile))
            {
                File.Delete(helpModeFile);
            }

            IWctConfigService configService = ClientServiceContainer.Instance.GetService<IWctConfigService>();
            configService.ClearHelperAccount();
        }

        /// <summary>
        /// Mode "1" targets the headquarters form and any other value targets the branch form. The
        /// form must already exist from Start. TopMost is forced when the product is "isscyms3" or
        /// "isshsk9" and ClientContext's HelperMode is "2". The form is shown modally, over owner
        /// when one is given.
        /// </summary>
        public static void ShowConfig(string paramHelperMode, IWin32Window owner = null)
        {
            if (paramHelperMode == "1")
            {
                if (_centerForm != null)
                {
                    if (_centerForm.Parent != null)
                        _centerForm.StartPosition = FormStartPosition.CenterParent;
                    else
                        _centerForm.StartPosition = FormStartPosition.CenterScreen;
                    if (ClientContext.Current.ProductCode == "isscyms3" && ClientContext.Current.HelperMode == "2") _centerForm.TopMost = true;
                    if (ClientContext.Current.ProductCode == "isshsk9" && ClientContext.Current.HelperMode == "2") _centerForm.TopMost = true;
                    if (owner != null)
                        _centerForm.ShowDialog(owner);
                    else
                        _centerForm.ShowDialog();
                }
                else
                {
                    ClientLogger.Info("服务未成功启动！无法打开配置窗体");
                    MessageBox.Show("微餐厅3助手未成功启动！无法打开配置窗体");
                }
            }
            else
            {
                if (_branchForm != null)
                {
                    if (_branchForm.Parent != null)
                        _branchForm.StartPosition = FormStartPosition.CenterParent;
                    else
                        _branchForm.StartPosition = FormStartPosition.CenterScreen;

                    if (ClientContext.Current.ProductCode == "isscyms3" && ClientContext.Current.HelperMode == "2") _branchForm.TopMost = true;
                    if (ClientContext.Current.ProductCode == "isshsk9" && ClientContext.Current.HelperMode == "2") _branchForm.TopMost = true;
                    if (owner != null)
                        _branchForm.ShowDialog(owner);
                    else
                        _branchForm.ShowDialog();
                }
                else
                {
                    ClientLogger.Info("服务未成功启动！无法打开配置窗体");
                    MessageBox.Show("微餐厅3助手未成功启动！无法打开配置窗体");
                }
            }
        }

        /// <summary>
        /// Singleton.Dispose runs before the form is hidden. A form that was never created is
        /// silently ignored.
        /// </summary>
        public static void HideConfig(string paramHelperMode, IWin32Window owner = null)
        {
            if (paramHelperMode == "1")
            {
                if (_centerForm != null)
                {
                    Singleton.Dispose();
                    _centerForm.Hide();
                }
            }
            else
            {
                if (_branchForm != null)
                {
                    Singleton.Dispose();
                    _branchForm.Hide();
                }
            }
        }

        /// <summary>
        /// The string is written as given, with no check. GetHelperMode accepts only an exact "1",
        /// "2" or "3", so a value such as "2" followed by a newline would be read back as "".
        /// </summary>
        public static void SaveWCT3HelpMode(string paramHelperMode)
        {
            //保存在安装目录config/helpmode.bin文件中
            string configDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            if (!Directory.Exists(configDir))
            {
                Directory.CreateDirectory(configDir);
            }

            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/helpmode.bin");
            File.WriteAllText(file, paramHelperMode);
        }

        /// <summary>
        /// This must be called before Start. UseOutService makes Start skip the database stage, the
        /// IssO2O setup and the DBType setting.
        /// </summary>
        public static void SetServiceAssembly(Assembly assembly)
        {
            ClientServiceContainer.ServiceAssembly = assembly;
            ClientContext.Current.UseOutService = true;
        }

        /// <summary>
        /// Returns "1" on success. Otherwise it returns a fixed message when the server gave no
        /// result, or the server's message when the login was refused. Only phone, password, shop
        /// id and user name are saved, with no auth state or end time.
        /// </summary>
        public static string SaveWCT3Account(string phoneno, string password)
        {
            APIResult<EvmetorMember> retModel = APIUtil.Instance.UserLogin(phoneno, password);
            if (retModel == null)
            {
                ClientLogger.Info("SaveWCT3Account:设置初始账号失败！服务器异常，登录失败!" + phoneno);
                return ("服务器异常，登录失败!");
            }
            else if (retModel.State)
            {
                IWctConfigService configService = ClientServiceContainer.Instance.GetService<IWctConfigService>();
                configService.SaveWctConfigToDB(new WctConfig() { PhoneNo = phoneno, PassWord = password, ShopId = retModel.Data.Shopid, UserName = retModel.Data.UserName });
                ClientLogger.Info("SaveWCT3Account:设置初始账号成功！");
                return ("1");
            }
            else
            {
                ClientLogger.Info("SaveWCT3Account:设置初始账号失败！账号密码不正确：" + phoneno + "," + retModel.Msg);
                return (retModel.Msg);
            }
        }

        /// <summary>
        /// A null config is ignored. Otherwise the config is saved and ConnectionString is set at
        /// once. A non-empty ConnectionString makes a later Start skip its database dialog even if
        /// the saved connection fails its test.
        /// </summary>
        public static void SaveDBConfig(DataBaseConfig dbconfig)
        {
            if (dbconfig != null)
            {
                ConfigMgr.SaveDBConfig(dbconfig);
                ClientContext.Current.InitialCatalog = dbconfig.InitialCatalog;
                ClientContext.Current.ConnectionString = dbconfig.GetConnectionString();
            }
        }

        /// <summary>
        /// Only checks that a configuration can be read, not that it connects.
        /// </summary>
        public static bool IsDBConfigExist()
        {
            if (ConfigMgr.GetDBConfig() != null)
                return true;
            return false;
        }

        /// <summary>
        /// Only the phone number is checked. Start's stored-account login also needs a password, so
        /// true here does not ensure an automatic login.
        /// </summary>
        public static bool IsWCT3AccountExist()
        {
            IWctConfigService configService = ClientServiceContainer.Instance.GetService<IWctConfigService>();
            WctConfig config = configService.GetWCTConfig();
            if (config == null)
                return false;
            if (string.IsNullOrEmpty(config.PhoneNo))
                return false;
            return true;
        }

        /// <summary>
        /// Close rewrites the registry entry exactly as Reset does but deletes no files. It then
        /// closes the service client on each existing form, closes and disposes it, and nulls the
        /// field, so IsRunning returns false afterwards.
        /// </summary>
        public static void Close()
        {
            Singleton.Dispose();
            Process current = Process.GetCurrentProcess();
            string processId = current.Id.ToString();
            string processName = current.ProcessName;
            string key = string.Format("{0}_{1}", ClientContext.Current.ShopId, ClientContext.Current.BranchNo);
            string regResult = SIRegHelper.GetRegistryKey(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\evmetor\helper", key, "");
            string value = key + "/" + processId + "/" + processName + "/Reset";
            if (!string.IsNullOrEmpty(regResult))
            {
                string[] strs = regResult.Split('/');
                string dbKey = strs[0];
                string p1 = strs[1];
                string p2 = strs[2];
                if (key.Equals(dbKey) && processId.Equals(p1) && processName.Equals(p2))
                {
                    var retotale = SIRegHelper.SetRegistryKey(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\evmetor\helper", key, value);
                }
                else
                {
                    string msg = string.Format("程序{0},进程ID:{1},进程名称{2},正在运行，请勿重复运行!", key, p1, p2);
                    MessageBox.Show(msg);
                }
            }

            if (_centerForm != null)
            {
                _centerForm.CloseServiceClient(true);
                _centerForm.Close();
                _centerForm.Dispose();
                _centerForm = null;
            }

            if (_branchForm != null)
            {
                _branchForm.CloseServiceClient(true);
                _branchForm.Close();
                _branchForm.Dispose();
                _branchForm = null;
            }
        }

        private static void WriteLog(Exception ex, string LogAddress = "")
        {
            if (LogAddress == "")
            {
                LogAddress = System.Environment.CurrentDirectory + "\\" + System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + "_Log.log";
            }
            System.IO.StreamWriter sw = new System.IO.StreamWriter(LogAddress, true);
            sw.WriteLine("当前时间：" + System.DateTime.Now.ToString());
            sw.WriteLine("异常信息：" + ex.Message);
            sw.WriteLine("异常对象：" + ex.Source);
            sw.WriteLine("调用堆栈：\n" + ex.StackTrace.Trim());
            sw.WriteLine("触发方法：" + ex.TargetSite?.ToString());
            sw.WriteLine();
            sw.Close();
        }

        private static void WriteInfoLog(string message)
        {
            string LogAddress = "C:\\" + System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + "_Log.log";

            System.IO.StreamWriter sw = new System.IO.StreamWriter(LogAddress, true);
            sw.WriteLine("当前时间：" + System.DateTime.Now.ToString());
            sw.WriteLine("信息：" + message);
            sw.WriteLine();
            sw.Close();
        }

        /// <summary>
        /// 初始化IssO2O
        /// </summary>
        /// <param name="cfg"></param>
        private static void InitIssO2O(DataBaseConfig cfg)
        {
            // The setup uses its own SqlConnection built from ClientContext's connection string
            // and reads the session id with @@spid. It passes that id, the product registration
            // code and cfg's server, catalog and login to InitPos. res starts at 10, so it counts
            // as an unknown failure unless InitPos returns.
            ClientLogger.Info("开始O2O初始化");
            int res = 10;
            try
            {
                string connectionString = ClientContext.Current.ConnectionString;

                SqlConnection sqlConnection = new SqlConnection(connectionString);
                sqlConnection.Open();
                SqlCommand cmd = new SqlCommand("select @@spid as ID", sqlConnection);
                object o = cmd.ExecuteScalar();
                if (o == null || o.ToString() == string.Empty)
                {
                    IssO2O.spdid = -1;
                }
                IssO2O.spdid = Convert.ToInt32(o);

                ClientLogger.Info("spid:" + IssO2O.spdid.ToString());

                // The registration code equals the config's product code, except for "isscyms3".
                // That product uses the appSettings entry "isscyms3Code", or "isscymsbs3" when the
                // entry is empty.
                var protcode = cfg.ProductCode;
                var regcode = cfg.ProductCode;
                if (cfg.ProductCode == "isscyms3")
                {
                    regcode = ConfigurationManager.AppSettings["isscyms3Code"];
                    if (string.IsNullOrEmpty(regcode))
                    {
                        //兼容之前已经初始化的ISSO2O
                        regcode = "isscymsbs3";
                    }
                }
                if (cfg.ProductCode == "isshsk9")
                {
                    regcode = "isshsk9";
                }
                ClientLogger.Info("cfg.ProductCode:" + protcode);
                ClientLogger.Info("cfg.DataSource:" + cfg.DataSource);
                ClientLogger.Info("cfg.InitialCatalog:" + cfg.InitialCatalog);
                ClientLogger.Info("cfg.UserID:" + cfg.UserID);
                res = IssO2O.InitPos(regcode, "微餐厅3.0助手", cfg.DataSource, cfg.InitialCatalog, cfg.UserID, cfg.Password, IssO2O.spdid);

                // Server and database name are stored on IssO2O whatever InitPos returned. Only a
                // zero result sets InitSucess.
                IssO2O.lpszServer = cfg.DataSource;
                IssO2O.dbName = cfg.InitialCatalog;

                sqlConnection.Close();

            }
            catch (Exception exc)
            {
                // Any exception during connection or InitPos shows this message and ends the whole
                // process with exit code 0. A non-zero InitPos result only shows a message, and
                // Start goes on.
                string msg = "初始化IssO2O失败，需要在数据库那台电脑插入加密锁，然后重启助手。原因：" + exc.Message;
                ClientLogger.Info(msg);
                MessageBox.Show(msg);
                Environment.Exit(0);
                return;
            }

            if (res == 0)
            {
                IssO2O.InitSucess = true;
                ClientLogger.Info("isso2o 初始化成功");
            }
            else
            {
                string errmsg = "未知问题:" + res.ToString();
                // Results 1, 2 and 3 get their own labels and any other value is reported as
                // unknown, always with the number appended.
                if (res == 1)
                {
                    errmsg = "失败:" + res.ToString();
                }
                else if (res == 2)
                {
                    errmsg = "试用到期:" + res.ToString();
                }
                else if (res == 3)
                {
                    errmsg = "超过最大用户数:" + res.ToString();
                }
                string errmsg1 = "";
                try
                {
                    // If GetLastMessage throws, its exception text takes its place, so the message
                    // box still appears.
                    errmsg1 = IssO2O.GetLastMessage(cfg.DataSource, cfg.InitialCatalog);
                }
                catch (Exception exc)
                {
                    errmsg1 = exc.Message;
                }

                string msg = "初始化IssO2O失败，需要在数据库那台电脑插入加密锁，然后重启助手。原因：" + errmsg + "," + errmsg1;
                ClientLogger.Info(msg);
                MessageBox.Show(msg);
            }
        }

        private static void SS()
        {
            string salebillno = "0101001";
            DateTime dt = System.DateTime.Now;
            string para = salebillno + "\t" + dt.ToString("yyyyMMddHHmmss");
            int resultSize = 256;
            StringBuilder sb = new StringBuilder(resultSize);
            int res = IssO2O.of_cyorderstr(1, salebillno, dt.ToString("yyyyMMddHHmmss"), "issrestv6_branch", sb, resultSize);
            if (res == 0)
            {
                string ret = sb.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 获取安装目录config文件中helpmode配置
        /// </summary>
        /// <returns></returns>
        private static string GetHelperMode()
        {
            // The file is read from the base directory's config folder, and its whole content is
            // compared exactly. A missing file or any other content returns "".
            string helperModeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/helpmode.bin");
            string mode = "";
            if (File.Exists(helperModeFile))
            {
                string modeStr = File.ReadAllText(helperModeFile);
                if (modeStr == "1" || modeStr == "2" || modeStr == "3")
                {
                    mode = modeStr;
                }
            }
            return mode;
        }

        /// <summary>
        /// Delegates to DESEncrypt.Decrypt and adds no handling of its own.
        /// </summary>
        public static string DecryptPassword(string password)
        {
            return DESEncrypt.Decrypt(password);
        }


        public static void StartUploadData()
        {
            // Each call starts another thread running UpLoadDataMgr.Upload. It is a foreground
            // thread by default, so it keeps the process alive until Upload returns.
            Thread t = new Thread(UpLoadDataMgr.Upload);
            t.Start();
        }

        public static WctConfig GetWctConfig()
        {
            IWctConfigService configService = ClientServiceContainer.Instance.GetService<IWctConfigService>();
            // The result may be null, as Start's own checks allow, so callers should test it
            // before reading fields.
            WctConfig wctConfig = configService.GetWCTConfig();

            return wctConfig;
        }

    }

}
