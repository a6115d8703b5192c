/*
 * Runs the update window. On load it compares the target executable's file version with the
 * version the upgrade service reports, then either starts the upgrade or launches the target and
 * exits. The constructor gives UpdateHelper DisplayMsg as its progress callback.
 * StartUpgradeMethod runs UpdateHelper.Update on a background task, and DisplayMsg marshals each
 * message back to the UI thread. ClientConfig.Current supplies the server and upgrade addresses,
 * and an UpgradeUtils.UpdateBaseAddress that is already set skips the version check.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Utility;

namespace EVMETOR.Updater
{
    public partial class FrmUpdater : Form
    {

        /// <summary>
        /// This starts as the constructor's version and is replaced by the server's version when
        /// the load check decides to upgrade. StartUpgradeMethod parses it for the heading and
        /// passes it to Update.
        /// </summary>
        string _newVersion = null;
        string _targetFile = null;
        private int _countDown = 15;
        private UpdateHelper _updateHelper;

        /// <summary>
        /// makeoutVersion and upgradeType are only passed on to UpdateHelper. A blank targetFile
        /// defaults to EVMETOR.Client.exe in the updater's own directory.
        /// </summary>
        public FrmUpdater(string version, string targetFile, string makeoutVersion,string upgradeType= "Normal")
        {
            this.InitializeComponent();
            this._newVersion = version;
            // The choice panel is hidden from the start, so rdoNoBackup keeps its default checked
            // state unless the panel is shown again.
            this.pnlSelect.Visible = false;

            if (string.IsNullOrWhiteSpace(targetFile))
            {
                targetFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EVMETOR.Client.exe");
            }
            this._targetFile = targetFile;
            this._updateHelper = new UpdateHelper(targetFile, makeoutVersion, this.DisplayMsg,upgradeType);
        }

        private void FrmUpdater_Load(object sender, EventArgs e)
        {
            this.lbdetail.Visible = false;
            this.label2.Text = "正在检测升级版本...";
            try
            {
                // A missing server address is treated as an unregistered client: the user is told,
                // and the target is launched, which ends this process.
                if (string.IsNullOrEmpty(ClientConfig.Current.ServerAddress))
                {
                    MessageBox.Show("当前门店系统尚未注册，请先进行注册后在进行升级！");
                    StartApp();
                    return;
                }

                if (ClientConfig.Current.ClientType == "1") //门店
                {
                    try
                    {
                        // Only store clients query this flag. Data reading "1" turns UseWcfTrans
                        // on, and any exception sets it false.
                        var hostRs = ServerBll.Current.GetSystemParameter("hid_usewcftrans");
                        if (hostRs != null)
                        {
                            ClientConfig.Current.UseWcfTrans = (hostRs.Data).TryStr() == "1";
                        }
                    }
                    catch (Exception)
                    {
                        ClientConfig.Current.UseWcfTrans = false;
                    }
                }

                // If a base address is already set, the version check is skipped and the version
                // passed to the constructor is installed.
                if (UpgradeUtils.UpdateBaseAddress == null)
                {
                    // UpdateServiceAddress can be an empty string when no main POS IP is set; the
                    // Uri constructor then throws and the outer catch reports a failure.
                    UpgradeUtils.UpdateBaseAddress = new Uri(ClientConfig.Current.UpdateServiceAddress);
                    var newVersion = UpgradeUtils.CheckLastVersion();
                    FileVersionInfo fileInfo = null;
                    if (File.Exists(this._targetFile))
                    {
                        fileInfo = FileVersionInfo.GetVersionInfo(_targetFile);
                    }
                    else
                    {
                        throw new Exception(string.Format("当前门店系统exe文件不存在，请检查程序目录！"));
                    }

                    var localVersion = AppVersion.TryParse(fileInfo.FileVersion);
                    var serverVersion = AppVersion.TryParse(newVersion);

                    // There are three outcomes. A newer server version shows an OK-only notice and
                    // upgrades. Equal versions ask whether to reinstall. A newer local version
                    // just launches the target.
                    if (localVersion < serverVersion) //本地版本比服务器旧
                    {
                        if (MessageBox.Show(string.Format("检测到有新版本程序[{0}]，将自动为您更新！", serverVersion.Version),
                            "思迅美食家汇食客PRO+门店系统", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        {
                            this._newVersion = newVersion;
                            StartUpgradeMethod();
                        }
                        else
                        {
                            StartApp();
                        }
                    }
                    else if (serverVersion == localVersion)
                    {
                        if (MessageBox.Show(string.Format("本地程序版本[{0}]已经是最新版本，是否需要重新升级覆盖？", serverVersion.Version),
                            "思迅美食家汇食客PRO+门店系统", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            this._newVersion = newVersion;
                            StartUpgradeMethod();
                        }
                        else
                        {
                            StartApp();
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format("当前门店系统版本[{0}]比服务器[{1}]更高,不需要进行升级！", localVersion.Version, serverVersion.Version));
                        StartApp();
                        return;
                    }
                }
                else
                {
                    StartUpgradeMethod();
                }

            }
            catch (Exception ex)
            {
                // An exception with exactly this message means "launch the target" rather than an
                // error. Any other exception is logged and shown, and either way the process exits
                // with code 0.
                if (ex.Message.Equals("启动POS机"))
                {
                    try
                    {
                        StartApp();
                    }
                    catch (Exception eex)
                    {
                        Program.Log(eex.ToString());
                    }
                }
                else
                {
                    Program.Log(ex.ToString());
                    MessageBox.Show("升级失败，请检查升级日志，确定失败原因后再升级!" + ex.Message);
                }
                this.Close();
                Environment.Exit(0);
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        #region UI操作

        public void DisplayMsg(string msg, int per)
        {
            // UpdateHelper calls this from the worker task, so off-thread calls re-enter through
            // Invoke, which blocks the worker until the UI has updated.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, int>(
                     (text, p) =>
                     {
                         this.DisplayMsg(text, p);
                     }), msg, per);
                return;
            }
            Program.Log(msg);
            // Only values above 100 are capped (130 shows as 100%); callers must pass values of 0
            // or more, since the bar's minimum is 0.
            if (per > 100) per = 100;
            this.progressBar.Value = per;
            this.lbdetail.Text = msg;
            this.lbPer.Text = per.ToString() + "%";
            this.txtLog.AppendText(string.Format("{0}{1}", msg, Environment.NewLine));
            this.txtLog.ScrollToCaret();
        }

        #endregion

        #region 升级操作

        /// <summary>
        /// 启动主操作台
        /// </summary>
        private void StartApp()
        {
            try
            {
                var psInfo = new ProcessStartInfo(_targetFile);

                // Environment.Exit ends the updater as soon as the target starts, so control never
                // returns to the caller.
                var process = Process.Start(psInfo);
                Environment.Exit(0);
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                Program.Log(ex.ToString());
                // A launch failure is logged and shown, and the process still exits.
                MessageBox.Show("启动程序失败：" + ex.Message);
                Environment.Exit(0);
            }
        }

        #endregion

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The button and the timer both stop the timer and hide the choice panel before
            // starting, so the upgrade is started from only one of them.
            this.timerUpgrade.Enabled = false;
            this.pnlSelect.Visible = false;
            StartUpgradeMethod();
        }

        private void timerUpgrade_Tick(object sender, EventArgs e)
        {
            this.timerUpgrade.Enabled = false;
            this.pnlSelect.Visible = false;
            StartUpgradeMethod();
        }

        private void StartUpgradeMethod()
        {
            try
            {
                AppVersion ver = AppVersion.TryParse(_newVersion);

                this.label2.Text = string.Format("正在升级新版本{0}...", ver.Version);
                this.lbdetail.Visible = true;

                // With the panel hidden, rdoNoBackup stays checked, so no backup is made by
                // default.
                bool isNeedBackup = true;
                if (this.rdoNoBackup.Checked)
                {
                    isNeedBackup = false;
                }

                // Update runs on a thread-pool task so the window stays responsive. The
                // continuation also runs off the UI thread, so it reports through DisplayMsg and
                // BeginInvoke.
                Task.Factory.StartNew(() =>
                {
                    this._updateHelper.Update(_newVersion, isNeedBackup);
                }).ContinueWith((t) =>
                {
                    if (t.Exception != null)
                    {

                        this.DisplayMsg(string.Format("更新失败:{0}", t.Exception.Message), 0);
                        Program.Log(string.Format("更新失败:{0}", t.Exception.ToString()));
                        // Rethrowing the AggregateException on the UI thread through BeginInvoke
                        // surfaces the failure there after the message and log have been written.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            throw t.Exception;
                        }));
                    }
                });

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
