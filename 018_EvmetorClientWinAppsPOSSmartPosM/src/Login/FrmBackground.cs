/*
 * Runs the POS startup sequence behind a borderless splash form. On load it checks the Visual C++
 * runtime, opens and migrates the local SQLite store, and decides whether the data-sync dialog
 * must be shown. It then starts a background task that, on the master POS, prepares and starts a
 * local PostgreSQL service and migrates its tables, then checks for upgrades, opens the local web
 * server and runs an online freeze check before showing the login dialog. A second task polls the
 * first every 100 ms and copies the shared progress text, with an animated dot suffix, into the
 * message label through the UI thread. Both tasks share the captured msgTitle and isBreak locals:
 * each step sets msgTitle before it runs, and a failure sets isBreak to stop label updates before
 * the process exits.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.SQLite;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.Util;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using EasyConfig;
using Evmetor.Client.WinApps.POS.Common.Cryptography;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Login
{
    /// <summary>
    /// 背景窗口 
    /// </summary>
    public class FrmBackground : FrmBase
    {
        /// <summary>
        /// 请求显示进度的回调
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="percent">百分比</param>
        /// <param name="currentvalue">当前值</param>
        private delegate void ShowRateMessge(string title, string percent, int currentvalue);

        /// <summary>
        /// 控件刷新代理
        /// </summary>
        /// <param name="action">操作</param>
        private delegate void ControlRefresh(Action action);

        /// <summary>
        /// 运行命令并等待结束
        /// </summary>
        /// <param name="command">命令</param>
        /// <param name="style">窗口样式</param>
        /// <returns>返回值</returns>
        [DllImport("runwait.dll", EntryPoint = "RunWait", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int RunWait(string command, int style);

        /// <summary>
        /// 更新器应用名称
        /// </summary>
        private string _updateAppName = "Evmetor.Client.WinApps.POS.SmartUpdate";

        /// <summary>
        /// 数据同步代理
        /// </summary>
        private SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();

        /// <summary>
        /// 数据同步代理
        /// </summary>
        private SyncSaleProxy m_syncSaleProxy = new SyncSaleProxy();

        /// <summary>
        /// 桌位代理
        /// </summary>
        private DeskProxy m_deskProxy = new DeskProxy();

        /// <summary>
        /// 配置
        /// </summary>
        private EasyConfig.Model.Config m_config = EasyConfigCy.Instance.Config;

        /// <summary>
        /// 初始化
        /// </summary>
        public FrmBackground()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base Load handling runs first, so InitFace starts only after any Load
            // subscribers have finished; everything up to the task launch runs on the UI thread
            // before the form is first displayed.
            base.OnLoad(e);

            InitFace();
        }

        /// <summary>
        /// 加载界面
        /// </summary>
        private void InitFace()
        {
            #region 初始化并启动

            // 启动进度消息
            var msgTitle = "启动中，请稍等...";

            // Read by the progress task after the startup task ends, to show the final message for
            // one extra second.
            bool downresult = false;

            // Captured by both tasks; once set, the progress loop stops overwriting the label so a
            // failure message is not replaced by the dot animation.
            bool isBreak = false;

            // 设置遮罩窗口以备隐藏桌面
            SysEnvironment.MaskForm = this;

            // Shows the version string in place of the designer default text.
            lblVersion.Text = SysConfig.Version;

            // When the runtime check fails, the installer is started only after the user closes
            // the prompt.
            if (!SysNpgsqlInit.CheckVirsualC_Plus())
            {
                SysBase.Com.SysUIAssistor.ShowPrompt("将安装环境文件，关闭窗口后将开始安装", "", 0, 0, 0);
                bool installvc = SysNpgsqlInit.Instance.InstallVCEnviroument();
                if (!installvc)
                {
                    // Retries the install each time the user answers Cancel and the previous
                    // attempt failed; answering OK leaves the loop and continues startup even
                    // without the runtime.
                    while (!installvc && SysBase.Com.SysUIAssistor.ShowConfirm("环境文件安装失败，点击确定将继续安装收银系统，点击取消将继续安装系统文件") == System.Windows.Forms.DialogResult.Cancel)
                    {
                        if (installvc)
                            break;

                        installvc = SysNpgsqlInit.Instance.InstallVCEnviroument();
                    }
                }
            }

            // 更新进度消息
            msgTitle = SQLiteHelper.Instance.InitFace();
            // SQLiteHelper.InitFace returns an empty string on success; any returned text is
            // replaced by a fixed message, shown, and the process ends immediately.
            if (!string.IsNullOrEmpty(msgTitle))
            {
                msgTitle = "链接Sqlite数据库失败~";

                isBreak = true;
                SysBase.Com.SysUIAssistor.ShowPromptWithOffset(msgTitle, "");
                Environment.Exit(0);
                return;
            }

            //创建表
            msgTitle = "正在创建Sqlite表";
            // Tables are created before UpdateSql applies schema changes, so the updates always
            // find their target tables.
            SQLiteCreateDb.CreateTables();

            msgTitle = "正在更新Sqlite表";
            SQLiteCreateDb.UpdateSql();

            msgTitle = "正在连接数据库";

            // The sync-setup dialog opens when no sync record exists yet or when the config
            // demands a choice on every start ("1"); it blocks until closed.
            if (m_sQLiteSyncSaleProxy.NoExist || EasyConfigCy.Instance.Config?.dataSyncConfig?.MustSelectEveryTime == "1")
            {
                DataSynchronization();
            }
            else if (!m_sQLiteSyncSaleProxy.IsMasterPos)
            {
                // A non-master POS uses a remote PostgreSQL server whose address comes from the
                // stored sync record; if that server cannot be reached, the sync dialog opens so a
                // new server can be chosen.
                SysNpgsqlInit.Instance.ServerIP = m_sQLiteSyncSaleProxy.RemoteServerIp;

                if (!SysCreateDb.TestNpgsql())
                {
                    SysBase.Com.SysUIAssistor.ShowPrompt("连接数据库失败！", string.Format("无法连接服务器[{0}]", SysNpgsqlInit.Instance.ServerIP));
                    DataSynchronization();
                }
            }

            // BeginInvoke queues the component registration on the UI message loop, so it runs
            // after this load handler returns instead of delaying it.
            BeginInvoke((MethodInvoker)delegate () { RegisterActiveControl(); });

            // Heavy startup work runs on a pool thread; it reaches the form only through Invoke,
            // and its progress shows through the shared msgTitle.
            var _tasks = Task.Factory.StartNew(() =>
            {
                if (m_sQLiteSyncSaleProxy.IsMasterPos)
                {
                    // Its return value is not checked here; the connection test that follows
                    // decides whether startup continues.
                    InitSysPostgreSql(ref msgTitle, ref isBreak);

                    if (!SysCreateDb.TestNpgsql())
                    {
                        msgTitle = "链接数据库失败~";

                        isBreak = true;
                        SysBase.Com.SysUIAssistor.ShowPromptWithOffset(msgTitle, "");
                        Environment.Exit(0);
                        return;
                    }

                    //创建表
                    msgTitle = "正在创建表";
                    // Order matters: tables first, then SQL updates, column changes and primary
                    // keys, matching the order used in InitLocalConnect.
                    SysCreateDb.CreateTables();

                    msgTitle = "正在更新表";
                    SysCreateDb.UpdateSql();

                    msgTitle = "正在更新表字段";
                    SysCreateDb.UpdateColumnSql();

                    msgTitle = "正在更新表主键";
                    SysCreateDb.UpdateColumnPrimarykeySql();

                    msgTitle = "正在清除订单锁";
                    // Clears order and desk locks left by a previous session, so they do not stay
                    // locked after a restart.
                    var saleOrderProxy = new SaleOrderProxy();
                    saleOrderProxy.CleanLocked();

                    msgTitle = "正在删除微餐厅未接单";
                    saleOrderProxy.DeleteWctUnReceiveOrder();

                    msgTitle = "正在清除桌位锁";
                    m_deskProxy.CleanLocked();
                }

                msgTitle = "正在检查更新";
                // Runs for both master and non-master terminals.
                SysUpgradeTool.CheckAndUpgrade(false, this);

                msgTitle = "正在开启本地服务";
                OpenLocalServer();

                // Returns true only when the online check answers PromptAndExit; offline or failed
                // checks let startup continue.
                if (DisplayerExit())
                {
                    Environment.Exit(0);
                }

                // Invoke runs on the UI thread: the splash hides, the login dialog runs modally,
                // and the splash closes only after login returns.
                this.Invoke((Action)delegate ()
                {
                    var frmLogin = new FrmLogin();
                    Visible = false;
                    frmLogin.ShowDialog();
                    Close();
                });
            });

            // Runs until the startup task completes; each pass sleeps 100 ms, so roughly ten label
            // updates per second.
            Task.Factory.StartNew(() =>
            {
                string dot = ".";

                int i = 0;
                while (!_tasks.IsCompleted)
                {
                    i++;
                    // Every fifth pass (about 500 ms) one dot is added; once the text passes six
                    // dots it restarts at one, so the suffix cycles from "." to "......".
                    if (i % 5 == 0)
                    {
                        dot += ".";
                        if (dot.Length > 6)
                        {
                            dot = ".";
                        }
                    }

                    // Reads msgTitle and isBreak at update time, so the label always shows the
                    // step the other task entered most recently.
                    ControlRefreshCallInvoke(() =>
                    {
                        if (isBreak)
                        {
                            return;
                        }
                        lblmsg.Text = msgTitle + dot;
                    });

                    System.Threading.Thread.Sleep(100);
                }

                // Only when downresult was set is the last message shown and held for one second
                // before this task ends.
                if (downresult)
                {
                    ControlRefreshCallInvoke(() =>
                    {
                        lblmsg.Text = msgTitle + dot;
                    });

                    System.Threading.Thread.Sleep(1000);
                }
            });
            #endregion
        }

        /// <summary>
        /// 初始化本地连接
        /// </summary>
        /// <returns>是否成功</returns>
        private static bool InitLocalConnect()
        {
            // Logs the version, ensures an AppData folder under the startup path, tests SQLite,
            // then creates and migrates tables; it always returns true, and failures surface only
            // as exceptions.
            SmartLog.GLog.Instance.WriteLog(string.Format("初始化系统[{0}]", SysConfig.Version), GLogEnum.应用启动事件);

            var appDataPath = Application.StartupPath + "\\AppData";
            if (!Directory.Exists(appDataPath))
            {
                Directory.CreateDirectory(appDataPath);
            }

            SysCreateDb.TestSqlite();

            if (SysConfig.Version == "3.0.0.27" && SystemParamTool.GetValue("deletePromo", "N", -1L, "") == "N")
            {
                SysCreateDb.DropTables();
                SystemParamTool.SetValue("deletePromo", "Y", -1L, "");
            }

            SysCreateDb.CreateTables();
            SysCreateDb.UpdateSql();
            SysCreateDb.UpdateColumnSql();
            SysCreateDb.UpdateColumnPrimarykeySql();

            return true;
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        static void Exit()
        {
            // Logs, then ends the message loop and the application; the final Kill ends the
            // process even if other threads are still running.
            SmartLog.GLog.Instance.WriteLog(string.Format("初始化后台线程，退出系统[{0}]", SysConfig.Version), GLogEnum.应用启动事件);
            Application.ExitThread();
            Application.Exit();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// 初始化数据库引擎
        /// </summary>
        /// <param name="_msgTitle">进度消息</param>
        /// <param name="_isBreak">是否中断</param>
        /// <returns>是否成功</returns>
        static bool InitSysPostgreSql(ref string _msgTitle, ref bool _isBreak)
        {
            // SingleOrDefault yields null when no service has the registered name, and throws if
            // more than one matches.
            ServiceController srvController = ServiceController.GetServices().Where(s => s.ServiceName.Equals(SysNpgsqlInit.RegisterServerName)).SingleOrDefault();

            // Full setup runs when the data directory lacks pg_hba.conf or the service is not
            // registered; otherwise only the start check at the end applies.
            if ((File.Exists(Path.Combine(SysNpgsqlInit.Instance.DataPath, "pg_hba.conf")) == false) || srvController == null)
            {
                // The bundled archive is extracted only when initdb.exe is missing, so an existing
                // binary folder is reused.
                if (!File.Exists(Path.Combine(SysNpgsqlInit.Instance.BinPath, "initdb.exe")))
                {
                    _msgTitle = "正在解压数据库文件";
                    var unzipResult = ZipHepler.UnZip(SysNpgsqlInit.Instance.ZipFilePath, SysNpgsqlInit.Instance.BasePath);

                    if (unzipResult && File.Exists(Path.Combine(SysNpgsqlInit.Instance.BinPath, "initdb.exe")))
                    {
                        _msgTitle = "解压数据库文件成功";
                        SmartLog.GLog.Instance.WriteLog(_msgTitle, GLogEnum.系统服务事件);
                    }
                    else
                    {
                        #region 数据库解压失败

                        _msgTitle = "数据库解压失败,数据库文件异常或者不存在，请重新安装！";
                        SysBase.Com.SysUIAssistor.ShowPromptWithOffset("", _msgTitle);
                        _isBreak = true;
                        return false;
                        #endregion
                    }
                }

                try
                {
                    // Permission failures are logged but do not stop setup; later steps may still
                    // fail on access rights.
                    AddSecurityControll2File(SysNpgsqlInit.Instance.BasePath);
                }
                catch (Exception err)
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("获取everyone权限失败;{0}", err), GLogEnum.系统服务事件);
                }

                // Stopping the service is best effort; any exception, including one for a missing
                // service, is ignored.
                try
                {
                    //停止本地PG数据库服务
                    SysNpgsqlInit.Instance.StopService();
                }
                catch
                {

                }

                // initdb runs only when pg_hba.conf is missing; its success is judged by whether
                // that file exists afterwards, not by the returned output.
                if (!File.Exists(Path.Combine(SysNpgsqlInit.Instance.DataPath, "pg_hba.conf")))
                {
                    _msgTitle = "正在初始化数据库DB";
                    var _initdbResult = SysNpgsqlInit.Instance.InitDB();
                    SmartLog.GLog.Instance.WriteLog(string.Format("InitDB;输出{0}", _initdbResult), GLogEnum.系统服务事件);

                    //初始化异常后退出系统
                    if (!File.Exists(SysNpgsqlInit.Instance.DataPath + "\\pg_hba.conf"))
                    {
                        #region 创建数据库文件
                        _msgTitle = "数据库初始化失败！";
                        _isBreak = true;
                        SysBase.Com.SysUIAssistor.ShowPromptWithOffset(_msgTitle, "");
                        Exit();
                        return false;
                        #endregion
                    }
                }

                // Each setup step is followed by a two-second pause, adding about eight seconds to
                // a full setup.
                Thread.Sleep(2000);
                _msgTitle = "正在更新数据库配置文件";
                var _updateConfigReuslt = SysNpgsqlInit.Instance.UpdateConfig();
                SmartLog.GLog.Instance.WriteLog(string.Format("UpdateConfig;{0}", _updateConfigReuslt), GLogEnum.系统服务事件);

                // UpdateConfig returns an empty string on success; any text is treated as the
                // error message, shown, and the process exits.
                if (!string.IsNullOrEmpty(_updateConfigReuslt))
                {
                    #region 创建数据库文件
                    _msgTitle = _updateConfigReuslt;
                    _isBreak = true;
                    SysBase.Com.SysUIAssistor.ShowPromptWithOffset("数据库初始化失败！", _updateConfigReuslt);
                    Exit();
                    return false;
                    #endregion
                }

                Thread.Sleep(2000);
                _msgTitle = "正在创建数据库服务";
                // The output of service creation and user creation is logged only; neither result
                // stops setup.
                var _serviceInstallResult = SysNpgsqlInit.Instance.CreateService();

                SmartLog.GLog.Instance.WriteLog(string.Format("创建pgsql服务输出;{0}", _serviceInstallResult), GLogEnum.系统服务事件);
                Thread.Sleep(2000);

                _msgTitle = "正在创建数据库用户";
                var _createuserResult = SysNpgsqlInit.Instance.CreateUser();

                SmartLog.GLog.Instance.WriteLog(string.Format("创建用户输出;{0}", _createuserResult), GLogEnum.系统服务事件);
                Thread.Sleep(2000);
            }

            // The service is queried again because it may have been created above; it is started
            // only when it is neither Running nor StartPending.
            if ((srvController = ServiceController.GetServices().Where(s => s.ServiceName.Equals(SysNpgsqlInit.RegisterServerName)).SingleOrDefault()) != null
                && srvController.Status != ServiceControllerStatus.Running
                && srvController.Status != ServiceControllerStatus.StartPending)
            {
                try
                {
                    //启动数据库服务
                    srvController.Start();
                    // Waits up to 30 seconds; a timeout throws and is handled as a start failure,
                    // which ends the process.
                    srvController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
                }
                catch (Exception ex)
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("启动pgsql服务异常;{0}", ex), GLogEnum.系统服务事件);
                    SysBase.Com.SysUIAssistor.ShowPromptWithOffset("服务异常", string.Format("数据库服务启动异常，检查{0}服务！", SysNpgsqlInit.RegisterServerName));
                    _isBreak = true;
                    Environment.Exit(0);
                }
            }

            // Also returns true when no service with that name exists.
            return true;
        }

        /// <summary>
        /// 数据同步
        /// </summary>
        private void DataSynchronization()
        {
            var frm = new FrmDataSynchronization();
            frm.ShowDialog();
        }

        /// <summary>
        /// 打开本地服务
        /// </summary>
        private void OpenLocalServer()
        {
            // Only the master POS hosts the local server; other terminals return at once.
            if (!m_sQLiteSyncSaleProxy.IsMasterPos)
            {
                return;
            }

            // A LocalServer value of "0" in the sync config turns the server off; a missing config
            // leaves it on.
            if (m_config != null && m_config.dataSyncConfig != null && m_config.dataSyncConfig.LocalServer == "0")
            {
                return;
            }

            // The stored port is the first candidate; a different port is saved back only if it is
            // the one that succeeds.
            int port = m_syncSaleProxy.LocalServerPort;

            int currectPort = port;
            int connectTimes = 0;

            // At most five attempts, each on the next port; for example, from 9699 the tries are
            // 9699, 9700, 9500, 9501 and 9502.
            while (connectTimes < 5)
            {
                connectTimes++;

                var result = WebService.Test.WebServerHelper.OpenLocalServerEvent(true, currectPort);

                if (result)
                {
                    // Setting the counter to 99 ends the loop after the first success.
                    connectTimes = 99;

                    if (currectPort != port)
                        m_syncSaleProxy.LocalServerPort = currectPort;
                }
                else
                {
                    currectPort++;

                    // Ports past 9700 wrap back to 9500, keeping candidates inside 9500–9700 once
                    // wrapped.
                    if (currectPort > 9700)
                    {
                        currectPort = 9500;
                    }
                }
            }
        }

        /// <summary>
        /// 异步显示提示更新
        /// </summary>
        /// <param name="_message">提示消息</param>
        private void AsyncShowMessage(string _message)
        {
            // Safe to call from any thread, because ControlRefreshCallInvoke marshals the update
            // to the UI thread.
            ControlRefreshCallInvoke(() => { this.lblmsg.Text = _message; });
        }

        /// <summary>
        /// 公共刷新回调
        /// </summary>
        /// <param name="action">刷新操作</param>
        protected void ControlRefreshCallInvoke(Action action)
        {
            // From a worker thread, it waits for the window handle, then calls itself through
            // Invoke so the action runs on the UI thread, where InvokeRequired is false. Updates
            // are dropped once the form is disposed, closing, has a DialogResult, or is hidden, as
            // happens when login opens.
            try
            {
                // The wait loop gives up if the form starts closing before its handle exists.
                if (this.InvokeRequired)
                {
                    while (!this.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed || DialogResult != System.Windows.Forms.DialogResult.None) return;
                    }

                    ControlRefresh dele = ControlRefreshCallInvoke;
                    if (this != null && !this.Disposing && !this.IsDisposed && this.Visible)
                    {
                        Invoke(dele, action);
                    }
                }
                else
                {
                    // Any exception from the action or from Invoke, such as when the form closes
                    // between the checks and the call, is discarded.
                    action.Invoke();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 注册进程
        /// </summary>
        public static void RegisterActiveControl()
        {
            // When IsRegistered reports that the class is not registered at the expected path,
            // each listed command runs in turn through runwait.dll with window style 0, each
            // waiting for the previous to finish.
            try
            {
                if (!IsRegistered("49C402B4-DEDD-4DB5-87FE-589BCF9B06ED"))
                {
                    RunWait("wisptis.exe /regserver", 0);
                    RunWait("regsvr32 /s InkDiv.dll", 0);
                    RunWait("regsvr32 /s inkobj.dll", 0);
                    RunWait("regsvr32 /s mshwchs.dll", 0);
                    RunWait("regsvr32 /s PIPanel.dll", 0);
                    RunWait("regsvr32 /s tpcps.dll", 0);
                    RunWait("regsvr32 /s etfHandProj1.ocx", 0);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than logged.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 判断进程，注册服务
        /// </summary>
        /// <param name="clsid">组件类标识</param>
        /// <returns>是否已注册</returns>
        static bool IsRegistered(string clsid)
        {
            // Builds a key such as CLSID\{X} under HKEY_CLASSES_ROOT for clsid X. It reports true
            // only when the InprocServer32 default value exactly equals etfHandProj1.ocx in the
            // current directory, so an install in another folder reads as unregistered and
            // triggers re-registration.
            bool result = false;
            string subKeyName = string.Format("CLSID\\{{{0}}}", clsid);
            Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyName);
            if (subKey != null)
            {
                using (subKey)
                using (Microsoft.Win32.RegistryKey inProcKey = subKey.OpenSubKey("InprocServer32"))
                {
                    string inProc32Value = inProcKey.GetValue("").ToString().Trim();
                    string iptip = Environment.CurrentDirectory + "\\etfHandProj1.ocx";
                    if (inProc32Value.Equals(iptip))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 辅助
        /// </summary>
        /// <param name="filePath">路径</param>
        static void AddSecurityControll2File(string filePath)
        {
            // Adds Everyone and Users full-control rules to the given path. It then grants the
            // current user Modify on that directory and on each file, resets each file's
            // attributes to Normal (clearing read-only), and repeats for every subdirectory
            // through recursion.
            FileInfo fileInfo = new FileInfo(filePath);
            //获取文件的访问控制权限
            FileSecurity fileSecurity = fileInfo.GetAccessControl();
            //添加【Everyone】用户组的访问规则为【完全控制】权限
            fileSecurity.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow));
            fileSecurity.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl, AccessControlType.Allow));

            fileInfo.SetAccessControl(fileSecurity);

            DirectoryInfo dInfo = new DirectoryInfo(filePath);

            var _currentUser = Environment.UserDomainName.ToString() + "\\" + Environment.UserName.ToString();
            // 获取文件夹对象
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // SetAccessRule replaces any existing allow rules for that account rather than adding
            // another entry.
            dSecurity.SetAccessRule(new FileSystemAccessRule(_currentUser, FileSystemRights.Modify, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);

            FileInfo[] allFileInfo = dInfo.GetFiles();

            if (allFileInfo != null && allFileInfo.Length > 0)
            {
                foreach (FileInfo fi in allFileInfo)
                {
                    FileSecurity fiSecurity = fi.GetAccessControl();
                    fiSecurity.SetAccessRule(new FileSystemAccessRule(_currentUser, FileSystemRights.Modify, AccessControlType.Allow));
                    fi.SetAccessControl(fiSecurity);

                    fi.Attributes = FileAttributes.Normal;
                }
            }

            DirectoryInfo[] allDirectory = dInfo.GetDirectories();
            if (allDirectory != null && allDirectory.Length > 0)
            {
                foreach (DirectoryInfo fi in allDirectory)
                {
                    AddSecurityControll2File(fi.FullName);
                }
            }
        }

        /// <summary>
        /// 检查是否冻结，冻结时退出
        /// </summary>
        private bool DisplayerExit()
        {
            // The check runs only when a last-login code exists. A non-Normal result with a
            // message shows that message, and only PromptAndExit makes this return true;
            // exceptions are logged and treated as no exit.
            bool isexit = false;

            string no = string.Empty;
            string code = string.Empty;
            string username = string.Empty;
            string employeeNo = string.Empty;
            string erpId = string.Empty;

            try
            {
                var userlogindata = new LoginProxy().GetLastLoginData(out no, out code, out username, out employeeNo, out erpId);
                if (!string.IsNullOrWhiteSpace(code))
                {
                    // The terminal identifier and a product tag like "Product_Version" are sent
                    // along with the stored login code and ERP id.
                    string posno = SysTool.GetClientGuid();
                    string product = string.Format("{0}_{1}", SysConfig.AssemblyProduct, SysConfig.Version);
                    // The login code fills the first parameter and the ERP id the second, so they
                    // travel in the no and username XML elements.
                    var result = DisplayerOnlineCheck(code, erpId, product, posno);
                    if (result != null)
                    {
                        if (result.Bl != BlCode.Normal && !string.IsNullOrWhiteSpace(result.BlMsg))
                        {
                            SysBase.Com.SysUIAssistor.ShowPromptWithOffset(result.BlMsg, "");
                        }

                        isexit = result.Bl == BlCode.PromptAndExit;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("DisplayerExit异常:" + ex.Message, GLogEnum.程序报错);
            }

            return isexit;
        }

        /// <summary>
        /// 在线数据请求判断停用和冻结功能
        /// </summary>
        private DisplayerCheckData DisplayerOnlineCheck(string no, string username, string product, string posno)
        {
            try
            {
                // Without a network connection, no request is made and an OffLine result is
                // returned.
                if (!SysTool.TestLocalConnection())
                {
                    var data = new DisplayerCheckData();

                    data.Code = DisplayerCheckCode.OffLine;
                    data.Msg = "断网状态";

                    return data;
                }

                string key = "UTF-8";

                // Uses hybrid encryption. A fresh GUID (32 hex characters) serves as the AES
                // secret and is RSA-encrypted with this fixed public key. The payload XML, with
                // username cut to 60 characters, is AES-encrypted with that secret. The envelope
                // carries the RSA index, both ciphertexts, and the response is AES-decrypted with
                // the same secret and then parsed as JSON.
                string publice = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDAIc6ejeuKbvcqo4lZvKuej6BouV8n8lcOE1bVOSyW/Ocq7F4dOYSqIX6R/cWFe6FbbNzVWC6zQoKQVPYQsfnd9wn8kJNRV6hZJN3z+ZlR4NyzV/l7F8k45BpeygjQmUolRFF0AVyQ71MNi/uPYljl2gvvW+mSnybvuLtIN/isdwIDAQAB";

                string rsaIndex = "20190411";

                // 初始化AES密钥
                string aesSecret = Guid.NewGuid().ToString("N");

                // RAS加密
                string rsaPart = RsaHelper.RSAEncrypt(aesSecret, publice, key);

                // 添加用户标注
                if (username.Length > 60)
                    username = username.Substring(0, 60);

                // AES加密
                string aesPart = AesHelper.AESEncrypt(string.Format("<xml><no>{0}</no><username>{1}</username><product>{2}</product><posno>{3}</posno></xml>", no, username, product, posno), aesSecret);

                // 组装数据
                string xmlRquest = string.Format("<xml><rsa_index>{0}</rsa_index><rsa_data>{1}</rsa_data><aes_data>{2}</aes_data></xml>", rsaIndex, rsaPart, aesPart);

                // 请求数据
                string response = AesHelper.AESDecrypt(SysHttpHelper.RequestToThird<string>(SysConfig.API_DisplayerCheck, xmlRquest), aesSecret);

                // The decrypted response is logged in full before parsing.
                SmartLog.GLog.Instance.WriteLog("DisplayerOnlineCheck请求完成:" + response, GLogEnum.应用启动事件);

                // 请求结果
                DisplayerCheckData _result = JsonConvert.DeserializeObject<DisplayerCheckData>(response);

                return _result;
            }
            catch (Exception ex)
            {
                // Any failure, including request, decryption or JSON errors, is logged and
                // returned as an Error result instead of being thrown.
                SmartLog.GLog.Instance.WriteLog("DisplayerOnlineCheck异常:" + ex.Message, GLogEnum.程序报错);
                DisplayerCheckData _result = new DisplayerCheckData()
                {
                    Code = DisplayerCheckCode.Error,
                    Msg = "调用异常:" + ex.Message,
                };

                return _result;
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer controls; lblmsg shows the progress text and lblVersion shows the version.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblmsg;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the base form disposes its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBackground));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblmsg = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.waiting;
            this.pictureBox1.Location = new System.Drawing.Point(485, 471);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(53, 53);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.BackColor = System.Drawing.Color.Transparent;
            this.lblmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmsg.Location = new System.Drawing.Point(453, 544);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(116, 20);
            this.lblmsg.TabIndex = 1;
            this.lblmsg.Text = "启动中，请稍等...";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.Location = new System.Drawing.Point(485, 708);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(90, 20);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "版本：V3.0.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.start_logo;
            this.pictureBox2.Location = new System.Drawing.Point(452, 323);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(119, 120);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "1000";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.sxunlogo;
            this.pictureBox3.Location = new System.Drawing.Point(50, 40);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(187, 24);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // FrmBackground
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBackground";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmBackground";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
