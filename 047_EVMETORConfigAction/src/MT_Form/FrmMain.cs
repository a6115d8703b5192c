/*
 * Loads a local XML configuration and INI values into the shared static AppSetting, then lets the
 * operator manage a Windows service and a grid of online-to-offline branch relations. On Load,
 * CheckCurrentStatus fills AppSetting, creates the DeliveryService and BindingDataService
 * instances and sets the status labels, and then a simulated Refresh click fills the grid. Most
 * handlers first test AppSetting.ConnectionString for null, which this form sets only in
 * CheckCurrentStatus, so they depend on that call having succeeded. Branch actions read columns of
 * the selected grid row, copy the token and online branch number into AppSetting, and call the
 * delivery service. Service buttons find the service by AppSetting.WebServiceName among the
 * installed services.
 */
using EVMETOR.ConfigAction.BLL;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Web;
using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Models;
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using System.Data;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 逻辑处理层
        /// </summary>
        private EVMETOR.DeliveryService.DeliveryService _serivce;

        /// <summary>
        /// 绑定数据服务层
        /// </summary>
        private BindingDataService _dataService;

        /// <summary>
        /// 类型查找器
        /// </summary>
        private ITypeFinder _typeFinder;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMain()
        {
            // InitializeComponent must run first because the next line uses dgvBranch, which it
            // creates.
            InitializeComponent();
            // With auto-generation off, the grid shows only the four designer columns, bound
            // through DataPropertyName to online_branchno, appAuthToken, branchno and vch_company;
            // other columns in the bound DataTable stay hidden.
            dgvBranch.AutoGenerateColumns = false;
            // btnStart_Click uses the type finder to locate an IWebService implementation in the
            // loaded assemblies.
            _typeFinder = new AppDomainTypeFinder();
            Load += FrmMain_Load;
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        void FrmMain_Load(object sender, EventArgs e)
        {
            // Must come before the refresh: it sets AppSetting.ConnectionString and creates
            // _dataService, and the refresh handler returns early while the connection string is
            // null.
            CheckCurrentStatus();
            // Runs the refresh handler, so the grid is loaded the same way as when the button is
            // pressed.
            btnBranchRefresh.PerformClick();
        }

        /// <summary>
        /// 检测当前配置状态（是否已经进行配置、配置是否成功）
        /// </summary>
        public void CheckCurrentStatus()
        {
            // If the configuration file is missing it is copied from renbenor.xml in the same folder.
            // If neither exists, the exception leaves the Load handler and the status labels are
            // not updated.
            var configFile = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.xml");
            //查看配置文件是否存在，如果不存在则生成一个
            if (!File.Exists(configFile))
            {
                if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\renbenor.xml"))
                {
                    // The copy does not overwrite, which is fine here because the target was just
                    // found missing.
                    File.Copy(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\renbenor.xml",configFile);
                }
                else
                {
                    throw new FileNotFoundException("配置文件:" + configFile + " 不存在！");
                }
            }

            // The product table is filled only when it is empty, so a second call, such as the one
            // after local setting, does not add the same keys again.
            if(AppSetting.DicProducts == null || AppSetting.DicProducts.Count == 0)
            {
                // Each entry maps a display key to a three-string array; the meaning of each
                // position is decided by the code that reads DicProducts.
                AppSetting.DicProducts.Add("星食客3", new string[] { "美食家星食客V3", "isscyms3", "V3_160905" });
                AppSetting.DicProducts.Add("食通天V6.5", new string[] { "美食家食通天V6.5", "issrestv6.5", "V6_150301" });
                AppSetting.DicProducts.Add("快餐王V6", new string[] { "美食家快餐王V6", "issfoodv6", "V6_150105" });
                AppSetting.DicProducts.Add("快饮V6.5", new string[] { "美食家快饮V6.5", "isskyv6", "V6_150105" });
                AppSetting.DicProducts.Add("美食广场", new string[] { "美食广场V5", "issplazav5", "V6_150105" });
                AppSetting.DicProducts.Add("奥凯食迎客v13", new string[] { "奥凯食迎客v13", "okcyv13", "V13 20170306" });
                AppSetting.DicProducts.Add("奥凯巨客v13", new string[] { "奥凯巨客v13", "okjkv13", "20170315" });
            }

            // The path is stored before the XML is parsed, so AppSetting points at the file even
            // if later steps fail.
            AppSetting.ConfigFile = configFile;

            string dbServer = string.Empty;
            string dbName = string.Empty;
            string dbUser = string.Empty;
            string dbPwd = string.Empty;
            string dbType = string.Empty;
            // The service name defaults to EVMETOR_Takeaway_Service and is replaced by
            // TakeawayHostServerName when that element exists.
            string htname = "EVMETOR_Takeaway_Service";

            XmlDocument doc = new XmlDocument();
            // A malformed file makes Load throw, which, like the missing-file case, leaves the
            // handler before the labels change.
            doc.Load(configFile);

            //读取配置列表信息
            XmlNode tempNode = doc.SelectSingleNode("/Configuration/DbServer");
            // Each element is optional: a missing node keeps the empty default, and an empty
            // dbServer or dbName later marks the configuration as not done.
            if (tempNode != null)
            {
                dbServer = tempNode.InnerText;
            }

            tempNode = doc.SelectSingleNode("/Configuration/DbName");
            if (tempNode != null)
            {
                dbName = tempNode.InnerText;
            }

            tempNode = doc.SelectSingleNode("/Configuration/DbUser");
            if (tempNode != null)
            {
                dbUser = tempNode.InnerText;
            }

            tempNode = doc.SelectSingleNode("/Configuration/DbPwd");
            if (tempNode != null)
            {
                dbPwd = tempNode.InnerText;
            }

            tempNode = doc.SelectSingleNode("/Configuration/DbType");
            if (tempNode != null)
            {
                // dbType is only copied into AppSetting; the connection string below has the same
                // SQL Server form whatever it holds.
                dbType = tempNode.InnerText;
            }

            tempNode = doc.SelectSingleNode("/Configuration/TakeawayHostServerName");
            if (tempNode != null)
            {
                htname = tempNode.InnerText;
            }

            XmlNode tempNode2 = doc.SelectSingleNode("/Configuration/ServiceAddress");
            // Only the presence and non-empty value of the ip attribute is checked later; its
            // value is not stored here.
            XmlAttribute tempAttr = tempNode2 == null ? null : tempNode2.Attributes["ip"];

            // This path is used only for the token and ePoiId lookups; the developer id and sign
            // key come through CommonFunction.GetIniFileValue without an explicit file.
            var devidPara=Application.StartupPath+"\\ThridPara.ini";

            //获取开发者信息
            string developerId = CommonFunction.GetIniFileValue("MT", "DeveloperId", "");
            string signKey = CommonFunction.GetIniFileValue("MT", "SignKey", "");

            //获取线上餐厅相关信息
            string appAuthToken = EVMETOR.Core.Utils.IniFileHelper.GetLocalSysParam("MT", "AppAuthToken", string.Empty, devidPara);
            string ePoiId = EVMETOR.Core.Utils.IniFileHelper.GetLocalSysParam("MT", "ePoiId", string.Empty, devidPara);

            //检查连接是否可用，并加载相关计数
            if (string.IsNullOrEmpty(dbServer) || string.IsNullOrEmpty(dbName) || tempAttr == null || string.IsNullOrEmpty(tempAttr.Value) || string.IsNullOrEmpty(developerId))
            {
                // Server, database, ip attribute and developer id must all be non-empty; a file
                // with DbServer and DbName but no ServiceAddress lands here. User, password, sign
                // key, token and ePoiId may be empty.
                lbSetting.Text = "本地尚未进行配置";
            }
            else
            {
                // With Integrated Security off, dbUser and dbPwd act as SQL credentials;
                // Application Name is the database name with _O2O appended, so database Shop gives
                // Shop_O2O.
                string connString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O", dbServer, dbName, dbUser, dbPwd);
                try
                {
                    // If the helper throws, none of the AppSetting values below are written and
                    // ConnectionString keeps its earlier value; if a service constructor throws,
                    // they have already been written.
                    MsSqlHelper dbHelper = new MsSqlHelper(connString);

                    // This is the value every other handler tests before acting.
                    AppSetting.ConnectionString= connString;
                    AppSetting.DbName = dbName;
                    AppSetting.DbPass = dbPwd;
                    AppSetting.DbServer = dbServer;
                    AppSetting.DbUser = dbUser;
                    AppSetting.DbType = dbType;
                    AppSetting.WebServiceName = htname;
                    AppSetting.DeveloperId = developerId;
                    AppSetting.SignKey = signKey;
                    AppSetting.AppAuthToken = appAuthToken;
                    AppSetting.ePoiId = ePoiId;
                    // The services are created after AppSetting is filled, so any values they read
                    // from it while being constructed are already present.
                    _serivce = new EVMETOR.DeliveryService.DeliveryService();
                    _dataService = new BindingDataService();

                    lbSetting.Text = "本地已配置";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    lbSetting.Text = "本地配置错误";
                }
            }

            //加载服务对应的数据
            var webService = ServiceController.GetServices().Where(s => s.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            // The lookup uses AppSetting.WebServiceName, which after a skipped or failed
            // configuration keeps whatever value it held before.
            if (webService == null)
            {
                lbService.Text = "服务未注册";
                return;
            }
            else if (webService.Status == ServiceControllerStatus.Running)
            {
                // Any state other than Running or Stopped, such as a pending state, is shown with
                // its enum name in the last branch.
                lbService.Text = "服务已启动";
            }
            else if (webService.Status == ServiceControllerStatus.Stopped)
            {
                lbService.Text = "服务已停止";
            }
            else
                lbService.Text = "服务状态异常：" + webService.Status.ToString(); ;

        }

        /// <summary>
        /// 本地配置按钮
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnLocalSetting_Click(object sender, EventArgs e)
        {
            var frm = new InitSetting();
            frm.ShowDialog();
            // Only DialogResult.Yes counts as a saved configuration; CheckCurrentStatus then
            // rereads the files and may replace this label with the not-configured or error text.
            if (frm.DialogResult == DialogResult.Yes)
            {
                lbSetting.Text = "本地已配置";
                CheckCurrentStatus();
            }
        }

        /// <summary>
        /// 门店映射按钮事件
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }

            var frm = new FrmMainSetting();
            frm.ShowDialog();
            // The grid is reloaded after the dialog closes, whatever the dialog result.
            btnBranchRefresh.PerformClick();
        }

        /// <summary>
        /// 绑定线下门店按钮事件
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnBindingBranch_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            // With no row selected the handler does nothing and shows no message.
            if (dgvBranch.CurrentRow == null)
            {
                return;
            }
            // The grid is bound to a DataTable, so DataBoundItem is a DataRowView and the column
            // names used here are those the designer columns bind to.
            var dr = dgvBranch.CurrentRow.DataBoundItem as System.Data.DataRowView;
            var frm = new FrmBindingBranch();
            // The selected online branch number is handed to the dialog through its field before
            // it is shown.
            frm._ePoiID = dr["online_branchno"].ToString();
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.Yes)
            {
                return;
            }
            btnBranchRefresh.PerformClick();
        }

        /// <summary>
        /// 手工添加线上门店按钮事件
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void button3_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            FrmAddOnlineBranch frm = new FrmAddOnlineBranch();
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.Yes)
            {
                return;
            }
            btnBranchRefresh.PerformClick();
        }

        /// <summary>
        /// 刷新按钮事件
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnBranchRefresh_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                return;
            }
            // Assigning a new DataTable replaces the previous binding, which resets the current
            // row.
            DataTable tb = _dataService.GetBranchRelation();
            dgvBranch.DataSource = tb;
        }

        /// <summary>
        /// 门店营业
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            if (dgvBranch.CurrentRow == null)
            {
                return;
            }

            var dr = dgvBranch.CurrentRow.DataBoundItem as System.Data.DataRowView;
            // The selected row's token and online branch number overwrite the values loaded from
            // the INI file and remain in AppSetting after the handler returns.
            AppSetting.AppAuthToken = dr["appAuthToken"].ToString();
            AppSetting.ePoiId = dr["online_branchno"].ToString();
            // The offline branch number is passed, and the raw response string is kept so failures
            // can show it unchanged.
            var strResult = _serivce.BranchOpen(dr["branchno"].ToString());
            // UTC handling affects only DateTime members while the response is parsed.
            var objResult=Newtonsoft.Json.JsonConvert.DeserializeObject<CommonResponseModel>(strResult, new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            });

            if (objResult != null)
            {
                // Success requires data to be exactly "ok"; any other value, or a null result such
                // as an empty response gives, shows the raw response.
                if (objResult.data == "ok")
                {
                    MessageBox.Show("设置成功，门店已经营业！");
                    return;
                }
                else
                {
                    MessageBox.Show("设置失败：" + strResult);
                    return;
                }
            }
            else
            {
                MessageBox.Show("设置失败：" + strResult);
                return;
            }
        }

        /// <summary>
        /// 门店歇业
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            if (dgvBranch.CurrentRow == null)
            {
                return;
            }

            var dr = dgvBranch.CurrentRow.DataBoundItem as System.Data.DataRowView;
            // Same steps as the open handler, calling BranchClose instead of BranchOpen.
            AppSetting.AppAuthToken = dr["appAuthToken"].ToString();
            AppSetting.ePoiId = dr["online_branchno"].ToString();
            var strResult = _serivce.BranchClose(dr["branchno"].ToString());
            var objResult = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonResponseModel>(strResult, new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            });

            if (objResult != null)
            {
                if (objResult.data == "ok")
                {
                    MessageBox.Show("设置成功，门店已经歇业！");
                    return;
                }
                else
                {
                    MessageBox.Show("设置失败：" + strResult);
                    return;
                }
            }
            else
            {
                MessageBox.Show("设置失败：" + strResult);
                return;
            }

        }

        /// <summary>
        /// 移除线上门店
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnRemoveBranch_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            if (dgvBranch.CurrentRow == null)
            {
                return;
            }
            var dr = dgvBranch.CurrentRow.DataBoundItem as System.Data.DataRowView;
            // The DataRowView indexer returns DBNull for database nulls, and DBNull.ToString()
            // gives an empty string, so the second test catches that case.
            if (dr["online_branchno"] == null || dr["online_branchno"].ToString() == "")
            {
                MessageBox.Show("当前选中数据异常，无线上餐厅编号！");
                return;
            }
            // The relation is removed without a confirmation prompt and the grid is reloaded at
            // once.
            _dataService.RemoveBranchRelation(dr["online_branchno"].ToString());
            btnBranchRefresh.PerformClick();
        }

        /// <summary>
        /// 安装服务
        /// </summary>
        /// <param name="webService">服务对象</param>
        /// <returns>安装是否成功</returns>
        public bool InstallService(IWebService webService)
        {
            // The service executable is looked for in the application base directory; FileInfo
            // splits it into the directory and file name the install info needs.
            var modulePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.exe");
            var file = new FileInfo(modulePath);
            // Name, display name and description come from the IWebService instance, and the start
            // mode is given as the string "Automatic".
            var installInfo = new WindowsServiceInstallInfo(webService.ServiceName, webService.DisplayName, webService.Description
                , file.DirectoryName, file.Name, "Automatic");

            var installUtil = new WindowsServiceInstallUtil(installInfo);

            var result = installUtil.Install();
            if (result)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 开始服务
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        public void btnStart_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            // Of the IWebService types found, the one whose type name sorts first is taken, so the
            // choice does not depend on discovery order when several exist.
            var startType = _typeFinder.FindClassesOfType<IWebService>(true).OrderBy(x => x.Name).FirstOrDefault();
            // The exception leaves the click handler, so the service label is not changed.
            if (startType == null) throw new StartupException("程序集中找不到服务定义!", StartupExceptionKind.NoStartType);

            // Activator.CreateInstance needs a public parameterless constructor; the instance is
            // only used to supply install details.
            IWebService service = Activator.CreateInstance(startType) as IWebService;

            var webService = ServiceController.GetServices().Where(s => s.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            // When no service with the configured name is registered, it is installed and then
            // looked up again.
            if (webService == null)
            {
                bool hasSuccess = InstallService(service);
                if (hasSuccess)
                {
                    // A fresh lookup after installing gives a controller for the new service, and
                    // Refresh loads its current state before Start.
                    webService = ServiceController.GetServices().Where(s => s.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
                    webService.Refresh();
                    webService.Start();
                    MessageBox.Show(string.Format("服务:{0}启动成功！", webService.DisplayName));
                    lbService.Text = "服务已启动";
                }
                else
                {
                    MessageBox.Show(string.Format(@"服务创建失败，请手动双击SISS.TakeawayHost.exe进行创建运行服务！"));
                    return;
                }
            }

            // Only Stopped and Running are handled; paused or pending states show no message and
            // leave the label unchanged.
            if (webService.Status == ServiceControllerStatus.Stopped)
            {
                webService.Refresh();
                webService.Start();
                MessageBox.Show(string.Format("服务:{0}启动成功！", webService.DisplayName));
                lbService.Text = "服务已启动";
            }
            else if (webService.Status == ServiceControllerStatus.Running)
            {
                MessageBox.Show(string.Format("服务:{0}正在运行中！", webService.DisplayName));
                lbService.Text = "服务已启动";
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            var webService = ServiceController.GetServices().Where(s => s.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            if (webService == null)
            {
                MessageBox.Show(string.Format("服务:" + AppSetting.WebServiceName + "不存在，请先注册启动服务！"));
                return;
            }
            if (webService.Status == ServiceControllerStatus.Stopped)
            {
                lbService.Text = "服务已停止";
                MessageBox.Show(string.Format("服务:{0}已经停止！", webService.DisplayName));
                return;
            }
            else if (webService.Status == ServiceControllerStatus.Running)
            {
                // Stop returns without waiting for the service to reach Stopped, unlike the
                // uninstall handler, which waits.
                webService.Stop();
                MessageBox.Show(string.Format("服务:{0}停止成功！", webService.DisplayName));
                lbService.Text = "服务已停止";
            }
        }

        /// <summary>
        /// 卸载服务
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            var webService = ServiceController.GetServices().Where(s => s.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            if (webService == null)
            {
                MessageBox.Show(string.Format("服务:EVMETOR_Takeaway_Service不存在，请先注册启动服务！"));
                return;
            }
            if (webService.Status == ServiceControllerStatus.Running)
            {
                webService.Stop();
                // Waiting with no timeout ensures the service has stopped before sc.exe is asked
                // to delete it.
                webService.WaitForStatus(ServiceControllerStatus.Stopped);
                lbService.Text = "服务已停止";
            }

            using (var proc = new System.Diagnostics.Process())
            {
                proc.StartInfo.FileName = "sc.exe";
                // The service name is quoted so a name containing spaces stays one argument to
                // sc.exe delete.
                proc.StartInfo.Arguments = "delete \"" + AppSetting.WebServiceName + "\"";
                // UseShellExecute must be false for the stream redirections and CreateNoWindow to
                // take effect.
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
                // The handler blocks the UI thread until sc.exe exits; the label below is then set
                // whatever exit code it returned.
                proc.WaitForExit();
                proc.Close();
            }
            lbService.Text = "服务未安装";

        }

        /// <summary>
        /// 设置订单接收地址
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnSetURL_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            FrmUploadUrl frm = new FrmUploadUrl();
            // The dialog gets the grid's current DataTable, which is null if the grid has never
            // been loaded.
            frm._dt =dgvBranch.DataSource as DataTable;
            frm.ShowDialog();
        }

        /// <summary>
        /// 菜品绑定
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnBindingDish_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            Frm_MT_DishBinding frm = new Frm_MT_DishBinding();
            // The grid is not reloaded after this dialog closes.
            frm.ShowDialog();
        }

        /// <summary>
        /// 门店解绑
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnUnBanding_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            Frm_RelieveOnlineBranch frm = new Frm_RelieveOnlineBranch();
            // Shown modally like the dish dialog, and the grid is likewise not reloaded when it
            // closes.
            frm.ShowDialog();
        }
    }
}
