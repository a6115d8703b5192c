/*
 * Converts a standard-edition store install into a main-cashier install backed by a local
 * PostgreSQL server, and can also set the registry flag back to standard. The switch button checks
 * the registry ClientType and any existing PostgreSQL service on the UI thread, then hands Start
 * to a BackgroundWorker. Start runs validation, unpacking pgsql.zip, service setup, table creation
 * and the SQLite-to-PostgreSQL copy in that order, and stops at the first step that returns false.
 * Every step reports through DisplayMsg, which marshals to the UI thread and also overwrites
 * errMsg, so on failure the completion dialog shows the last line logged. The switch writes
 * ClientPath and ClientType to the registry only after every step succeeds.
 */
using EVMETOR.Core;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Utils;
using EVMETOR.UpgradeTool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.PGSwitch
{
    /// <summary>
    /// Holds state shared between the UI thread and the worker: InitVild sets _isRegist, which
    /// ExchangedData reads; the worker writes isSuccess and errMsg, and RunWorkerCompleted reads
    /// them.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// 后台线程
        /// </summary>
        private BackgroundWorker _BGWorker = new BackgroundWorker();

        /// <summary>
        /// 是否成功
        /// </summary>
        private bool isSuccess = false;

        /// <summary>
        /// 错误消息
        /// </summary>
        private string errMsg = string.Empty;

        /// <summary>
        /// 标记是否注册
        /// </summary>
        private bool _isRegist = false;

        /// <summary>
        /// 标记新版本
        /// </summary>
        private string _newVersion = string.Empty;


        public FrmMain()
        {
            InitializeComponent();

            _BGWorker.WorkerReportsProgress = true;
            _BGWorker.WorkerSupportsCancellation = true;

            // Drops the placeholder items "1" to "6" that InitializeComponent puts in the list
            // box.
            txtLog.Items.Clear();

            this._BGWorker.DoWork += new DoWorkEventHandler(this._BGWorker_DoWork);
            this._BGWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._BGWorker_RunWorkerCompleted);
            this._BGWorker.ProgressChanged += new ProgressChangedEventHandler(this._BGWorker_ProgressChanged);
            // Start later copies ClientConfig.Current.ClientType into the registry, so this
            // assignment decides the type the switch records.
            Client.Common.ClientConfig.Current.ClientType = "1";      //  1 主服务器
            Middleware.GlobalConfig.Current.ClientType = "1";          //  1 主服务器
        }
        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="per"></param>
        public void DisplayMsg(string msg, int per = 0)
        {
            // The worker calls DisplayMsg from its own thread. Invoke runs the same call
            // synchronously on the UI thread, so each line is shown before the worker moves on.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, int>((text, p) =>
                {
                    this.DisplayMsg(text, p);
                }), msg, per);
                return;
            }
            // Every message, not just errors, replaces errMsg. RunWorkerCompleted shows errMsg on
            // failure, so the last line logged before a step returned false becomes the failure
            // text.
            errMsg = msg;
            var li = new ListViewItem(string.Format("{0} {1}{2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg, Environment.NewLine));
            if (per == 1)
            {
                li.BackColor = Color.Red;
            }

            // 刷新，多行内容
            if (per == 2)
            {
                // With per 2 the newest list line is overwritten in place instead of a new line
                // being added, and the file log is skipped.
                txtLog.Items[txtLog.Items.Count - 1] = li.Text.ToString();
                this.txtLog.Refresh();
                return;
            }

            // 记录日志
            SLogger.Log(li.Text.ToString());

            this.txtLog.Items.Add(li.Text.ToString());
            // Selecting the last item keeps the newest line scrolled into view.
            this.txtLog.SelectedIndex = this.txtLog.Items.Count - 1;
        }
        /// <summary>
        /// 进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _BGWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// 执行完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _BGWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork has finished, reading the isSuccess and errMsg
            // fields the worker set.
            if (isSuccess == false)
            {
                MessageBox.Show(string.IsNullOrEmpty(errMsg) ? "切换失败！" : "切换失败:" + errMsg);
                return;
            }
            MessageBox.Show("切换主收银成功！");
        }

        void _BGWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Each step catches its own errors and returns false. This catch covers anything
                // thrown outside those blocks, for example by the first service lookup in
                // InitPGSql.
                isSuccess = Start();
            }
            catch (Exception ex)
            {
                isSuccess = false;
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            // Only one switch may run at a time; RunWorkerAsync throws if the worker is still
            // busy.
            if (this._BGWorker.IsBusy == true)
            {
                MessageBox.Show("正在切换中，请等待...");
                return;
            }
            // 先检查标准版是否仍然是主收银
            string clientType = RegistryStorage.OpenAfterStart(@"Software\evmetor\isscyms\3.5\setup", "ClientType");
            if (string.IsNullOrEmpty(clientType))
            {
                clientType = "0";    // 0 为标准版，1 主收银，2 销售看板
            }
            // Only the standard edition ("0" or no value) may start the switch.
            if (clientType != "0")
            {
                MessageBox.Show("当前门店版本不是标准版，无法切换");
                return;
            }
            // An existing PostgreSQL service is removed only with the user's consent; if the user
            // declines, nothing runs. Without removal, InitPGSql would find the service and skip
            // its install steps.
            ServiceController service = ServiceController.GetServices().Where(s => s.ServiceName.Equals("PostgreSQL")).SingleOrDefault();
            if (service != null)
            {
                string imagePath = SIRegHelper.GetRegistryKey(string.Format(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\{0}", "PostgreSQL"), "ImagePath", "");
                // Keeps the ImagePath text up to, but not including, the second double quote, so
                // the opening quote stays. For "\"C:\pg\bin\pg_ctl.exe\" runservice" this yields
                // "\"C:\pg\bin\pg_ctl.exe". With no quotes the whole value is kept.
                int quoteCount = 0;
                string servicePath = string.Empty;
                for (int i = 0; i < imagePath.Length; ++i)
                {
                    if (imagePath[i].ToString() == @"""")
                    {
                        quoteCount++;
                        if (quoteCount == 2)
                        {
                            break;
                        }
                    }
                    servicePath = servicePath + imagePath[i];
                }

                DisplayMsg(string.Format("当前机器已经安装过pgsql服务，请确认是否存在数据，是否需要卸载重装？\r\n服务路径：{0}", servicePath));
                DialogResult dr = MessageBox.Show(string.Format("当前机器已经安装过pgsql服务，请确认是否存在数据，是否需要卸载重装？\r\n服务路径：{0}", servicePath), "确认", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    //增加处理：先停止服务，再卸载
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        // Stop only sends the stop request. The service is then deleted by name
                        // with sc delete, and the two-second sleeps that follow block the UI
                        // thread.
                        service.Stop();
                    }


                    DisplayMsg("开始卸载Pgsql服务");
                    SIRunEXE.RunCmd(string.Format(@"sc delete PostgreSQL"));
                    Thread.Sleep(2000);
                    DisplayMsg("卸载Pgsql服务完成，开始进行切换");
                    Thread.Sleep(2000);
                }
                else
                {
                    return;
                }
            }
            // The remaining work runs off the UI thread in _BGWorker_DoWork, which calls Start.
            this._BGWorker.RunWorkerAsync();
        }

        private void btnLog_Click(object sender, EventArgs e)
        {
            // Opens Log\SwitchLog under the program directory in the shell, creating it first so
            // there is always a folder to open.
            string logpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Log\\SwitchLog");
            if (Directory.Exists(logpath) == false)
            {
                Directory.CreateDirectory(logpath);
            }
            System.Diagnostics.Process.Start(logpath);
        }

        /// <summary>
        /// 切换标准版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBZ_Click(object sender, EventArgs e)
        {
            // 先检查标准版是否仍然是主收银
            string clientType = RegistryStorage.OpenAfterStart(@"Software\evmetor\isscyms\3.5\setup", "ClientType");
            if (string.IsNullOrEmpty(clientType))
            {
                clientType = "0";    // 0 为标准版，1 主收银，2 销售看板
            }

            // Only a main-cashier install (ClientType "1") can go back. "0" is already standard,
            // and any other value is refused.
            if (clientType == "0")
            {
                MessageBox.Show("当前已经是标准版，不需要切换");
                return;
            }

            if (clientType != "1")
            {
                MessageBox.Show("当前门店版本不是主收银，无法切换回标准版");
                return;
            }

            // Going back needs the standard edition's local database file,
            // ClientConfig.Current.ItemDataFile, to still exist.
            if (!System.IO.File.Exists(Client.Common.ClientConfig.Current.ItemDataFile))
            {
                MessageBox.Show("当前标准版数据库文件已经不存在，无法切换");
                return;
            }

            // Switching back only rewrites ClientType to "0" below. No rows are copied from
            // PostgreSQL to the local file, which is why the user is warned about inconsistent
            // data.
            if (MessageBox.Show("当前版本是主收银,数据不会同步到标准版,切回标准版数据可能会不一致，是否继续？", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            // 切换为标准版
            RegistryStorage.SaveBeforeExit("0", @"Software\evmetor\isscyms\3.5\setup", "ClientType");
            MessageBox.Show("切换标准版完成");
        }

        public bool Start()
        {
            // Clearing errMsg first means a run that fails without logging cannot show text left
            // over from an earlier run.
            errMsg = string.Empty;
            // 0.初始化检查
            bool isSuccess = this.InitVild();
            // Each step returns false after logging its own error. The chain stops there and the
            // registry is left untouched. The local isSuccess shadows the field of the same name,
            // which DoWork sets from the return value.
            if (!isSuccess) return isSuccess;

            //1. 解压
            isSuccess = this.Extract();
            if (!isSuccess) return isSuccess;


            // 2.本地安装服务
            isSuccess = this.InitPGSql();
            if (!isSuccess) return isSuccess;

            // 3. 初始化pgsql数据库表
            isSuccess = this.InitPGData();
            if (!isSuccess) return isSuccess;

            //4. 准备切换数据
            isSuccess = this.ExchangedData();
            if (!isSuccess) return isSuccess;

            //5. 写入注册表配置
            RegistryStorage.SaveBeforeExit(AppDomain.CurrentDomain.BaseDirectory, @"Software\evmetor\isscyms\3.5\setup", "ClientPath");
            // ClientPath records this program directory. ClientType is copied from
            // ClientConfig.Current, which the constructor set to "1".
            RegistryStorage.SaveBeforeExit(Client.Common.ClientConfig.Current.ClientType, @"Software\evmetor\isscyms\3.5\setup", "ClientType");

            DisplayMsg("切换完成......");

            return isSuccess;
        }

        /// <summary>
        /// 基础校验
        /// </summary>
        /// <returns></returns>
        public bool InitVild()
        {
            // Every failed check throws with errMsg set; the catch logs the message and returns
            // false, so Start stops before anything is unpacked.
            DisplayMsg("开始初始化校验...");

            string thisfile = "";

            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // The tool must sit in the same directory as the client executable, because
                // pgsql.zip and the Data folder are also looked up relative to that directory.
                if (File.Exists(Path.Combine(path, "EVMETOR.Client.exe")))
                {
                    thisfile = System.IO.Path.Combine(path, @"EVMETOR.Client.exe");
                    DisplayMsg("当前运行目录：" + thisfile);
                }
                else
                {
                    errMsg = "当前运行目录异常，请将本程序放到门店程序目录下执行";
                    throw new Exception(errMsg);
                }

                //1. 校验当前软件版本
                string clientType = RegistryStorage.OpenAfterStart(@"Software\evmetor\isscyms\3.5\setup", "ClientType");
                if (string.IsNullOrEmpty(clientType))
                {
                    clientType = "0";    // 0 为标准版，1 主收银，2 销售看板
                }
                if (clientType == "0")
                {
                    DisplayMsg("当前程序版本：标准版");
                }
                else
                {
                    errMsg = string.Format("当前程序版本[{0}]不为标准版，不能切换", clientType);
                    throw new Exception(errMsg);
                }


                //2. 校验文件是否存在
                string zipPath = Path.Combine(path, @"pgsql.zip");
                if (!File.Exists(zipPath))
                {
                    errMsg = "未找到pgsql.zip文件包，请检查程序目录是否正确";
                    throw new Exception(errMsg);
                }

                //3. 校验数据是否有效
                if (Directory.Exists(Path.Combine(path, "Data")) && File.Exists(Path.Combine(path, "Data", "EVMETOR.Client.xml")))
                {
                    _isRegist = true;
                    DisplayMsg("当前门店系统已注册，切换后将转移数据！", 1);
                    string strPath = Path.Combine(path, "Data", "EVMETOR.Client.xml");
                    var doc = System.Xml.Linq.XDocument.Load(strPath);
                    var configs = doc.Root.Elements();
                    System.Xml.Linq.XElement element = null;
                    element = configs.Where(x => x.Name == "Version").FirstOrDefault();
                    if (element == null)
                    {
                        errMsg = string.Format("读取当前版本失败，请检查注册配置文件是否正常！\\r\\n" + strPath);
                        throw new Exception(errMsg);
                    }
                    else
                    {
                        _newVersion = element.Value;
                    }
                }
                else
                {
                    _isRegist = false;
                    DisplayMsg("当前门店系统尚未注册，将直接切换，不转移数据！", 1);
                    // 从file获取版本号
                    _newVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(path, "EVMETOR.Client.exe")).FileVersion;
                }

                DisplayMsg("当前程序版本号：" + _newVersion);
                Version version = new Version(_newVersion);
                Version leastver = new Version("5.4.1.1");
                if (version < leastver)
                {
                    errMsg = string.Format("当前版本[{0}]低于最低切换版本[{1}]，不允许切换\\r\\n", version.ToString(), leastver.ToString());
                    throw new Exception(errMsg);
                }
            }
            catch (Exception ex)
            {
                DisplayMsg(ex.Message, 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 解压
        /// </summary>
        /// <returns></returns>
        private bool Extract()
        {
            bool result = true;
            try
            {
                string appdir = AppDomain.CurrentDomain.BaseDirectory;
                // 解压目标程序： pgsql.zip
                string zipPath = Path.Combine(appdir, @"pgsql.zip");

                DirectoryInfo dinfo = new DirectoryInfo(appdir);
                // The archive is unpacked into a pgsql folder beside the program folder, so a
                // program in D:\shop\client\ unpacks to D:\shop\pgsql. An existing folder is
                // reused, not emptied.
                string parent = dinfo.Parent.FullName;


                string desPath = Path.Combine(parent, "pgsql");   // 解压到pgsql目录
                DisplayMsg("pgsql创建目录：" + desPath);
                if (!Directory.Exists(desPath))
                {
                    Directory.CreateDirectory(desPath);
                }
                else
                {
                    DisplayMsg(String.Format("已经存在该目录"));
                }

                DisplayMsg(String.Format("开始解压文件......"));
                System.Threading.Thread.Sleep(1000);

                var zipHelper = new EVMETOR.Middleware.Utils.ZipHelper();
                // UnZipFile's return value becomes the step's result; a false return is logged,
                // not thrown.
                result = zipHelper.UnZipFile(zipPath, desPath, "");

                DisplayMsg(string.Format("解压pgsql.zip完成,结果：{0}", result.ToString()));
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                DisplayMsg(string.Format("解压pgsql.zip发生异常：{0}", ex.ToString()), 1);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 初始化pgsql
        /// </summary>
        /// <returns></returns>
        private bool InitPGSql()
        {
            // An already registered PostgreSQL service is reused as it is. The install steps below
            // run only when no such service exists.
            ServiceController service = ServiceController.GetServices().Where(s => s.ServiceName.Equals("PostgreSQL")).SingleOrDefault();
            if (service == null)
            {
                DisplayMsg("正在检测主收银数据库情况");
                // 试探初始化
                try
                {
                    PGSQLServer.PGManger batch = new PGSQLServer.PGManger();

                    // 1.检查文件
                    DisplayMsg("正在检测数据库文件");
                    // The bin path in PgConfig must already contain initdb.exe; if it does not,
                    // nothing is initialised.
                    if (!File.Exists(Path.Combine(PGSQLServer.PgConfig.Current._pgBinPath, "initdb.exe")))
                    {
                        throw new Exception("数据库文件initdb.exe异常或者不存在，请重新进行安装！");
                    }
                    System.Threading.Thread.Sleep(2000);

                    // 2. 初始化数据
                    DisplayMsg("正在数据库初始化");
                    batch.InitDB();

                    // 3. 检查文件
                    if (!File.Exists(PGSQLServer.PgConfig.Current._pgDataPath + @"\pg_hba.conf"))
                    {
                        throw new Exception("未找到pg_hba.conf文件！");
                    }
                    System.Threading.Thread.Sleep(2000);

                    // 4. 更新配置
                    DisplayMsg("正在更新配置文件");
                    batch.UpdateConfig();
                    System.Threading.Thread.Sleep(2000);
                    DisplayMsg("正在创建pgsql服务");
                    batch.CreateService();
                    System.Threading.Thread.Sleep(2000);

                    DisplayMsg("正在创建用户");
                    batch.CreateUser();
                    System.Threading.Thread.Sleep(2000);
                }
                catch (Exception ex)
                {
                    // Install failures go to both the middleware logger and the list, and the
                    // switch stops here.
                    EVMETOR.Middleware.Logger.Error(ex, true);

                    DisplayMsg(String.Format("初始化pgsql服务异常:{0}", ex.ToString()), 1);
                    return false;
                }
                
                System.Threading.Thread.Sleep(5 * 1000);
            }
            // 获取服务状态
            service = ServiceController.GetServices().Where(s => s.ServiceName.Equals("PostgreSQL")).SingleOrDefault();
            if (service == null)
            {
                DisplayMsg(String.Format("pgsql数据库服务创建发生异常"), 1);
                return false;
            }
            DisplayMsg(String.Format("当前服务已经创建，服务状态为：{0}", service.Status));
            // A service that is already running or starting is left alone. Otherwise it is started
            // and given 30 seconds to reach Running; a timeout or start error fails the step.
            if (service.Status != ServiceControllerStatus.Running && service.Status != ServiceControllerStatus.StartPending)
            {
                // 尝试启动服务
                try
                {
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
                }
                catch (Exception ex)
                {
                    DisplayMsg(String.Format("pgsql数据库服务启动异常:{0}", ex.ToString()), 1);
                    return false;
                }
            }

            PGSQLServer.PgConfig.Current.ServerIp = string.IsNullOrEmpty(Client.Common.ClientConfig.Current.MainPosIp) ? "127.0.0.1" : Client.Common.ClientConfig.Current.MainPosIp;
            PGSQLServer.PgConfig.Current.PGSQLConnectionStrings = String.Format("server={0};uid=issfoodv6;pwd=<password>;database=isscyms3_branch;Protocol=3;Pooling=true;MinPoolSize=1;MaxPoolSize=100;ConnectionLifeTime=150", PGSQLServer.PgConfig.Current.ServerIp);
            Client.Common.ClientConfig.Current.PgSqlPort = 5432;
            Middleware.GlobalConfig.Current.PGSQLConnectionStrings = PGSQLServer.PgConfig.Current.PGSQLConnectionStrings;
            return true;
        }

        /// <summary>
        /// 初始化pgsql数据表
        /// </summary>
        /// <returns></returns>
        private bool InitPGData()
        {
            // 初始化pgsql数据表
            DisplayMsg(String.Format("开始初始化pgsql数据库表......"));

            try
            {
                // Tables are created before their default rows are inserted. TransData later
                // empties every table it finds in the local file, so default rows remain only in
                // tables with no local counterpart, or in all tables when the store is
                // unregistered.
                Preparation.DatabaseInitTask databaseInitTask = new Preparation.DatabaseInitTask();
                databaseInitTask.CreateItemTablesForPG();
                databaseInitTask.CreateDefaultDataForPG();
                DisplayMsg(String.Format("建表初始化基础数据完成......"));
            }
            catch (Exception ex)
            {
                DisplayMsg(String.Format("切换数据发生异常：{0}", ex.ToString()), 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转移数据
        /// </summary>
        /// <returns></returns>
        private bool ExchangedData()
        {
            // 1. 数据转为pgsql
            DisplayMsg(String.Format("开始准备切换item.db数据......"));

            // Without registration the copy is skipped and the step still succeeds, leaving
            // PostgreSQL with only the default data.
            if (!_isRegist)
            {
                DisplayMsg(String.Format("检测到标准版尚未注册，不需要切换，本次切换跳过......"));
                return true;
            }

            try
            {
                this.TransData();
            }
            catch (Exception ex)
            {
                DisplayMsg(String.Format("切换过程中发生异常：{0}", ex.ToString()), 1);
                return false;
            }

            return true;
        }

        private void TransData()
        {
            // Copies every public-schema PostgreSQL table that also exists in the local SQLite
            // file, all inside one transaction. Any error rolls back the whole copy, including the
            // deletes, and is rethrown to ExchangedData.
            using (PGSqlHelper pgsqlhelper = new PGSqlHelper(PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                string tablename = string.Empty;
                // The SQLite file and its password come from ClientConfig.Current; this is the
                // same file btnBZ_Click requires.
                SqliteHelper sqlitehelper = new SqliteHelper(Client.Common.ClientConfig.Current.ItemDataFile, Client.Common.ClientConfig.Current.LoalDbPassword);
                try
                {
                    //1. 更改占位符
                    pgsqlhelper.EnableNamedParams = false;
                    //2. 不改变传入参数顺序
                    pgsqlhelper.ReNameParams = false;

                    //3. 开启事务
                    pgsqlhelper.BeginTransaction();

                    // 获取表数据
                    List<string> tableName = pgsqlhelper.FillDataTable("select tablename from pg_tables where  schemaname= 'public' ").Rows.OfType<DataRow>().Select(x => x[0].ToString()).ToList();
                    if (tableName.Count == 0)
                    {
                        throw new Exception("未检测到需要转移的表数据！");
                    }

                    foreach (string table in tableName)
                    {
                        tablename = table;
                        // The SQLite lookup lowercases table names, so a local table named Item
                        // matches PostgreSQL's item. Tables with no local match are skipped and
                        // keep their contents.
                        object rel = sqlitehelper.ExecuteQueryAsSingle(string.Format("select 1 from sqlite_master where type = 'table' and LOWER(name) = '{0}'", table));
                        if (rel == null)
                        {
                            DisplayMsg(string.Format("原不存在表[{0}],不进行本次转移", table));

                            continue;
                        }

                        // 1.删除表
                        string sql = string.Format(" delete from {0}", table);
                        // The target is emptied before the local rows are counted, so a table
                        // whose local copy has no rows ends up empty.
                        pgsqlhelper.Execute(sql);

                        // 2.读取数据
                        object total = sqlitehelper.ExecuteQueryAsSingle(string.Format("select count(1) from {0} ", table));
                        if (total.TryInt() == 0)
                        {
                            DisplayMsg(string.Format("原表[{0}]数据为空，不进行本次转移", table));
                            continue;
                        }

                        // 2.1 全部数据在1万条以内
                        if (total.TryInt() <= 10000)
                        {
                            DataTable dt = sqlitehelper.ExecuteQueryAsDataTable(string.Format("select * from {0} ", table));
                            dt.TableName = table;

                            // 生成插入语句
                            var dicInsertCommand = new Dictionary<string, DbParameter[]>();
                            // CreateInsert adds one literal INSERT per row, with null parameters;
                            // each key is then run as its own statement.
                            this.CreateInsert(pgsqlhelper, dt, dicInsertCommand);

                            if (dicInsertCommand.Count > 0)
                            {
                                foreach (string k in dicInsertCommand.Keys)
                                {
                                    try
                                    {
                                        pgsqlhelper.Execute(k, dicInsertCommand[k]);
                                    }
                                    catch (Exception ex)
                                    {
                                        DisplayMsg(String.Format("执行语句发生异常：{0} \r\n{1}", k, ex.Message));
                                        throw ex;
                                    }
                                }
                            }
                            // The count logged here is the number of statements, which is one per
                            // row.
                            DisplayMsg(string.Format("转移表[{0}]数据完成[{1}]条", table, dicInsertCommand.Count));

                            // 检查导入结果
                            DataTable dtresult = pgsqlhelper.FillDataTable(string.Format("select * from {0} ", table));
                            DisplayMsg(string.Format("检查[{0}]数据完成[{1}]条", table, dtresult.Rows.Count));

                            // Only tables with an int_flowid column get their sequence moved past
                            // the copied ids.
                            if (dt.Columns.Contains("int_flowid"))
                            {
                                this.ReSetSEQ(pgsqlhelper, table);
                            }
                        }
                        else
                        {
                            // 2.2 数据大于一万条，分批次执行
                            // 2.2.1 获取排序字段
                            DataTable dtloail = sqlitehelper.ExecuteQueryAsDataTable(string.Format("PRAGMA table_info({0})", table));
                            string orderByColumn = dtloail.Rows[0]["name"].ToString();

                            int ccccc = total.TryInt();
                            DataTable dt = null;

                            // 2.2.2读取数据批次
                            int batch = total.TryInt() / 10000 + 1;

                            DisplayMsg(string.Format("转移表[{0}]数据[{1}]条 共{2}批次", table, ccccc, batch));

                            // 2.2.3 循环插入
                            for (int i = 0; i < batch; i++)
                            {
                                // SQLite evaluates the offset expression 10000 * i itself, so page
                                // i starts at row 10000·i.
                                sql = string.Format(@"select * from {0} order by {1} limit 10000 offset 10000 * {2}", table, orderByColumn, i);
                                dt = sqlitehelper.ExecuteQueryAsDataTable(sql);
                                dt.TableName = table;

                                // 生成插入语句
                                var dicInsertCommand = new Dictionary<string, DbParameter[]>();
                                this.CreateInsert(pgsqlhelper, dt, dicInsertCommand);

                                if (dicInsertCommand.Count > 0)
                                {
                                    foreach (string k in dicInsertCommand.Keys)
                                    {
                                        try
                                        {
                                            pgsqlhelper.Execute(k, dicInsertCommand[k]);
                                        }
                                        catch (Exception ex)
                                        {
                                            DisplayMsg(String.Format("执行语句发生异常：{0} \r\n{1}", k, ex.Message));
                                            throw ex;
                                        }
                                    }
                                }
                                DisplayMsg(string.Format("转移表[{0}]数据完成[{1}]条 当前批次：{2}", table, dicInsertCommand.Count, i + 1));

                                // 检查导入结果
                                int resulti = pgsqlhelper.ExecuteScalar<int>(string.Format("select count(1) from {0} ", table));
                                DisplayMsg(string.Format("检查[{0}]数据完成[{1}]条", table, resulti.TryInt()));
                            }

                            // 重置流水号
                            if (dt.Columns.Contains("int_flowid"))
                            {
                                this.ReSetSEQ(pgsqlhelper, table);
                            }
                        }
                    }

                    // The transaction is committed once, after the last table.
                    pgsqlhelper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    // 回滚事务
                    pgsqlhelper.AbortTransaction();

                    // tablename holds the table being processed when the error occurred. It is
                    // still empty if the failure came before the loop, such as when no tables were
                    // found.
                    if (!string.IsNullOrEmpty(tablename))
                    {
                        DisplayMsg(string.Format("转移表[{0}]数据发生异常：{1}", tablename, ex.Message));
                    }

                    throw ex;
                }
            }
        }

        /// <summary>
        /// 生成插入语句
        /// </summary>
        /// <param name="db"></param>
        /// <param name="dt"></param>
        /// <param name="cmdDic"></param>
        private void CreateInsert(PGSqlHelper db, DataTable dt, IDictionary<string, DbParameter[]> cmdDic)
        {
            DataTable dtSech = null;
            //检查列
            string[] name_temp = dt.Columns.OfType<DataColumn>().Where(c => db.HasColumnExists(dt.TableName, c.ColumnName)).Select(c => c.ColumnName).ToArray();
            if (name_temp.Length == 0)
            {
                Middleware.Logger.Error(new Exception("下载数据表：" + dt.TableName + " 出现异常（数据结构不匹配）"), true);
                return;
            }
            // 检查数据长度
            dtSech = db.FillDataTable(String.Format(@"select ordinal_position as Colorder,column_name as ColumnName,data_type as TypeName,
coalesce(character_maximum_length,numeric_precision,-1) as Length,numeric_scale as Scale,
case is_nullable when 'NO' then 0 else 1 end as CanNull,column_default as DefaultVal,
case  when position('nextval' in column_default)>0 then 1 else 0 end as IsIdentity, 
case when b.pk_name is null then 0 else 1 end as IsPK,c.DeText
from information_schema.columns 
left join (
    select pg_attr.attname as colname,pg_constraint.conname as pk_name from pg_constraint  
    inner join pg_class on pg_constraint.conrelid = pg_class.oid 
    inner join pg_attribute pg_attr on pg_attr.attrelid = pg_class.oid and  pg_attr.attnum = pg_constraint.conkey[1] 
    inner join pg_type on pg_type.oid = pg_attr.atttypid
    where pg_class.relname = '{0}' and pg_constraint.contype='p' 
) b on b.colname = information_schema.columns.column_name
left join (
    select attname,description as DeText from pg_class
    left join pg_attribute pg_attr on pg_attr.attrelid= pg_class.oid
    left join pg_description pg_desc on pg_desc.objoid = pg_attr.attrelid and pg_desc.objsubid=pg_attr.attnum
    where pg_attr.attnum>0 and pg_attr.attrelid=pg_class.oid and pg_class.relname='{0}'
)c on c.attname = information_schema.columns.column_name
where table_schema='public' and table_name='{0}' order by ordinal_position asc", dt.TableName));

            // The column list shared by every statement, e.g. "id,name,price".
            string cname_temp = name_temp.Aggregate((c1, c2) => c1 + "," + c2);
            int count = 0;
            foreach (DataRow row in dt.Rows)
            {
                //** 建立insert values
                string values = string.Empty;
                name_temp.ToList().ForEach(c =>
                {
                    // Numeric and boolean columns are written unquoted, using the TryDec value.
                    if (dt.Columns[c].DataType.ToDbType() == DbType.Decimal ||
                        dt.Columns[c].DataType.ToDbType() == DbType.Double ||
                        dt.Columns[c].DataType.ToDbType() == DbType.Int32 ||
                        dt.Columns[c].DataType.ToDbType() == DbType.Int16 ||
                        dt.Columns[c].DataType.ToDbType() == DbType.Int64 ||
                        dt.Columns[c].DataType.ToDbType() == DbType.Boolean)
                    {
                        values = values + "," + row[c].TryDec();
                        return;
                    }
                    else if (dt.Columns[c].DataType.ToDbType() == DbType.Date ||
                dt.Columns[c].DataType.ToDbType() == DbType.DateTime)
                    {
                        // When TryDateTime yields no value, the current time is written instead,
                        // so a null date becomes the time of the copy.
                        if (row[c].TryDateTime() != null) { values = values + ",'" + row[c].TryDateTime().Value.ToString("yyyy-MM-dd HH:mm:ss") + "'"; }
                        else { values = values + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'"; }

                        return;
                    }
                    // Text is cut only when the target column reports a positive length; -1 (no
                    // length) falls through to the plain quoted value.
                    var tmpDtSech = dtSech.Rows.OfType<DataRow>().ToList().Find(x => x["columnname"].ToString() == c && x["length"].TryInt() > 0);
                    if (tmpDtSech != null)
                    {
                        int n = tmpDtSech["Length"].TryInt();
                        string str = SplitString(row[c].ToString(), n, dt.TableName);
                        // Single quotes are doubled so that each value stays inside its SQL string
                        // literal.
                        values = values + ",'" + str.ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        values = values + ",'" + row[c].ToString().Replace("'", "''") + "'";
                    }
                });
                // Every value was added with a leading comma, and Trim removes it: ",1,'a'"
                // becomes "1,'a'".
                values = values.Trim(",".ToArray());
                string cmd = string.Empty;
                // The key is prefixed with count spaces, so two rows producing identical text
                // still get distinct dictionary keys; without the prefix, Add would throw on the
                // duplicate. Row 0 has no prefix and row 3 has three spaces.
                cmd = string.Format("".PadLeft(count, ' ') + "INSERT  INTO {0}({1}) VALUES({2})", dt.TableName, cname_temp, values);
                cmdDic.Add(cmd, null);
                count = count + 1;
            }
        }

        /// <summary>
        /// 截取字符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="maxlenth"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string SplitString(string str, int maxlenth, string name)
        {
            // A string with no more characters than the limit is returned unchanged, even if its
            // byte count is higher.
            if (str.Length <= maxlenth)
            {
                return str;
            }
            string temp1 = string.Empty;
            // Otherwise characters are added while the byte count under the system default
            // encoding stays below maxlenth, so the result is at most maxlenth - 1 bytes. With
            // limit 5, "abcdefg" becomes "abcd".
            for (int i = 0; i < str.Length; i++)
            {
                if (ASCIIEncoding.Default.GetByteCount(temp1 + str[i]) >= maxlenth)
                {
                    break;
                }
                temp1 = temp1 + str[i];
            }
            // Every cut is logged with the text before and after it and the limit.
            DisplayMsg(String.Format("转移表[{0}]数据发生有截取：原数据{1}  截取后数据{2}  截取长度{3}", name, str, temp1, maxlenth));
            return temp1;
        }

        /// <summary>
        /// Finds the sequence owned by the table's int_flowid column and restarts it after the
        /// highest int_flowid.
        /// </summary>
        private void ReSetSEQ(PGSqlHelper db, string tablename)
        {
            // 查询序列
            string seq = db.ExecuteScalar<string>("select pg_get_serial_sequence(@0, 'int_flowid')", tablename);
            // pg_get_serial_sequence names the sequence owned by int_flowid, or gives nothing when
            // the column owns none; in that case there is nothing to reset.
            if (string.IsNullOrEmpty(seq))
            {
                return;
            }
            int max = db.ExecuteScalar<int>(string.Format("select max(int_flowid) from {0}", tablename));
            // A maximum of zero or less leaves the sequence as it is. Otherwise a maximum of 120
            // restarts the sequence at 121, so new rows are numbered after the copied ids.
            if (max <= 0)
            {
                return;
            }

            db.Execute(string.Format("ALTER SEQUENCE {0} RESTART WITH {1}; ", seq, (max + 1)));
            DisplayMsg(string.Format("[{0}]进行自增长序列重置 :{1}", tablename, (max + 1)));
        }


        #region 窗体设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The log list: DisplayMsg appends lines to it and keeps the newest one selected.
        /// </summary>
        private System.Windows.Forms.ListBox txtLog;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Starts the main-cashier switch through btnRetry_Click.
        /// </summary>
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnLog;
        /// <summary>
        /// Switches the registry flag back to standard through btnBZ_Click.
        /// </summary>
        private System.Windows.Forms.Button btnBZ;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.txtLog = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnLog = new System.Windows.Forms.Button();
            this.btnBZ = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLog.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLog.IntegralHeight = false;
            this.txtLog.ItemHeight = 21;
            this.txtLog.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Margin = new System.Windows.Forms.Padding(0);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(833, 543);
            this.txtLog.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(686, 555);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(86, 36);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRetry
            // 
            this.btnRetry.Location = new System.Drawing.Point(583, 555);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(86, 36);
            this.btnRetry.TabIndex = 5;
            this.btnRetry.Text = "切换主收银";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // btnLog
            // 
            this.btnLog.Location = new System.Drawing.Point(55, 555);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(86, 36);
            this.btnLog.TabIndex = 7;
            this.btnLog.Text = "打开操作日志";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // btnBZ
            // 
            this.btnBZ.Location = new System.Drawing.Point(158, 555);
            this.btnBZ.Name = "btnBZ";
            this.btnBZ.Size = new System.Drawing.Size(86, 36);
            this.btnBZ.TabIndex = 8;
            this.btnBZ.Text = "切回标准版";
            this.btnBZ.UseVisualStyleBackColor = true;
            this.btnBZ.Click += new System.EventHandler(this.btnBZ_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 601);
            this.Controls.Add(this.btnBZ);
            this.Controls.Add(this.btnLog);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.txtLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "一键切换";
            this.ResumeLayout(false);
        }

        #endregion
        #endregion


    }
}
