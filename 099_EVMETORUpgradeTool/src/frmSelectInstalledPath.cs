/*
 * Runs one step of a WinForms upgrade wizard. It finds the head-office web site, store service and
 * takeaway folders for the chosen customer, then checks that the site's database can be opened
 * before passing control to the next form. On load the web path comes from the matching
 * Global.sitesConfig entry, and checkPath works out the other two folders; each Browse button lets
 * the user override a path. Next copies the checkbox choices and paths into Global, reads the
 * connection string from the site's web.config and tests it, retrying with DES-decrypted
 * credentials if the first attempt fails. Cancel or closing the form exits the application; moving
 * forward or back only hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Data.SqlClient;
using System.Linq;

namespace EVMETOR.UpgradeTool
{
    public class frmSelectInstalledPath : Form
    {
        /// <summary>
        /// Shared instance handed out by GetInstance. The constructor is public, so forms created
        /// with new are separate from it.
        /// </summary>
        private static frmSelectInstalledPath _frmSelectInstalledPath;
        private System.Windows.Forms.TextBox txtInstalledPath;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.FolderBrowserDialog fbdSelectFolder;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblLineBlack;
        private System.Windows.Forms.Label lblLineWhite;
        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtClientPath;
        private System.Windows.Forms.Button btnSel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txttakeoutPath;
        private System.Windows.Forms.Button btnSel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkUpXK;
        private System.Windows.Forms.CheckBox chkUpWeb;
        private System.Windows.Forms.CheckBox chkFLUpdate;
        /// <summary>
        /// Creates the shared instance on first use and returns that same object on every later
        /// call, so its field values and text box contents carry over between visits.
        /// </summary>
        public static frmSelectInstalledPath GetInstance()
        {
            if (_frmSelectInstalledPath == null)
            {
                _frmSelectInstalledPath = new frmSelectInstalledPath();
            }
            return _frmSelectInstalledPath;
        }
        /// <summary>
        /// Must be set before the form loads. Load matches it against custName with ==, and Next
        /// matches it with Equals, so both comparisons are ordinal and case-sensitive. If nothing
        /// matches, the web path starts empty and Next stops with a message.
        /// </summary>
        public string customerName = string.Empty;
        private System.ComponentModel.IContainer components = null;
        public frmSelectInstalledPath()
        {
            InitializeComponent();
        }
         
        /// <summary>
        /// Opens the folder picker at the current web path only if that folder still exists.
        /// Otherwise the dialog keeps the last folder it used, since all three Browse buttons share
        /// one dialog.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtInstalledPath.Text.Trim()) && Directory.Exists(txtInstalledPath.Text.Trim()))
            {
                this.fbdSelectFolder.SelectedPath = txtInstalledPath.Text.Trim();
            }

            DialogResult result = this.fbdSelectFolder.ShowDialog();
            if (result == DialogResult.OK)//判断是否选择文件
                this.txtInstalledPath.Text = this.fbdSelectFolder.SelectedPath;
        }

        /// <summary>
        /// Exits the whole tool rather than going back one step.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Returns the connection string with any password replaced by asterisks so it can be
        /// logged. If the string cannot be parsed, it returns an empty string, so the log line and
        /// message box still get built.
        /// </summary>
        private static string HidePassword(string connectionString)
        {
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                if (!string.IsNullOrEmpty(builder.Password))
                    builder.Password = "******";
                return builder.ConnectionString;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Stops early, leaving the form usable, on each failure: separate deployment with no
        /// sub-option, missing web path, a path retry chosen by the user, unknown customer, an
        /// empty or unusable connection string. Only after every check passes does it lock the form
        /// and move on.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        { 
            // The three flags are written to Global before any check, so they keep these values
            // even when the method returns early.
            Global.IsUpdateFLBS = chkFLUpdate.Checked;
            Global.IsUpdateWeb = chkUpWeb.Checked;
            Global.IsUpdateXK = chkUpXK.Checked;
            if (Global.IsUpdateFLBS)
            { 
                if (!Global.IsUpdateWeb && ! Global.IsUpdateXK)
                {
                    MessageBox.Show("分离部署升级时请至少勾选一个升级选项！");
                    return;
                }
            } 
            bool result = false;
            SiteConfigInfo bInfo = Global.sitesConfig.FirstOrDefault(s => s.custName.Equals(customerName));
            try
            {
                // Path and database checks run for a normal upgrade, or for a separate deployment
                // that includes the web part. A license-only separate upgrade skips them, and the
                // else branch marks it successful.
                if((Global.IsUpdateFLBS && Global.IsUpdateWeb) || !Global.IsUpdateFLBS)
                {
                    if (string.IsNullOrEmpty(this.txtInstalledPath.Text.Trim()))
                    {
                        MessageBox.Show(string.Format("请选择已安装{0}的目录", ConfigurationManager.AppSettings["ProductName"]), ConfigurationManager.AppSettings["ProductName"]);
                        return;
                    }

                    string errormsg = "";
                    // Mode 2 validates the paths currently in the text boxes. Choosing OK returns
                    // so the user can fix them; Cancel continues with those paths as they are.
                    if (!checkPath(2, ref errormsg))
                    {
                        if (MessageBox.Show(errormsg + "\r\n请确认是否重新选择路径?\r\n [确定]重新选择路径\r\n[取消]继续下一步升级操作", "请确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            return;
                        }
                    }
                    if (bInfo == null)
                    {
                        MessageBox.Show("未找到当前安装商户,无法进行web升级处理");
                        return;
                    }
                    bInfo.strInstallPath = txtInstalledPath.Text.Trim();
                    Global.bsPath = txtInstalledPath.Text.Trim();
                    Global.clientPath = txtClientPath.Text.Trim();
                    Global.takeoutPath = txttakeoutPath.Text.Trim();
                    Global.DbName = bInfo.databaseName;
                    ProtectorUtil.Log("选择升级客户：" + Global.DbName);
                    ProtectorUtil.Log("选择总部路径：" + Global.bsPath);
                    ProtectorUtil.Log("选择门店服务路径：" + Global.clientPath);
                    ProtectorUtil.Log("选择外卖助手路径：" + Global.takeoutPath);
                    // The connection string is read from the chosen folder's web.config under the
                    // key named by the ConnStrKey app setting.
                    XMLHelper xmlH = new XMLHelper(XMLType.WebConfig, txtInstalledPath.Text.Trim());
                    bInfo.connectionString = xmlH.GetConnectionString(ConfigurationManager.AppSettings["ConnStrKey"]);
                    if (string.IsNullOrEmpty(bInfo.connectionString))
                    {
                        MessageBox.Show("读取数据库连接信息失败！");
                        return;
                    }
                    // Parsed up front so its UserID and Password can be decrypted and reused if
                    // the first connection attempt fails.
                    System.Data.SqlClient.SqlConnectionStringBuilder stringBuilder = new SqlConnectionStringBuilder(bInfo.connectionString);
                    System.Data.SqlClient.SqlConnection conLocal = new SqlConnection(bInfo.connectionString);
                    try
                    {
                        ProtectorUtil.Log("获取数据库链接字符串：" + HidePassword(bInfo.connectionString));
                        // First attempt uses the credentials exactly as stored in web.config.
                        conLocal.Open();
                        result = true;
                    }
                    catch (Exception Ex)
                    {
                        result = false;
                        ProtectorUtil.Log("解析数据库链接字符串异常：" + Ex.ToString());
                        ProtectorUtil.Log("获取数据库用户名解密前：" + stringBuilder.UserID);
                        ProtectorUtil.Log("获取数据库密码解密前：******");
                        // If the stored credentials did not work, they are treated as
                        // DES-encrypted and decrypted in the builder. The retry in finally then
                        // uses them.
                        stringBuilder.UserID = LockHelper.DESDecrypt(stringBuilder.UserID);
                        stringBuilder.Password = LockHelper.DESDecrypt(stringBuilder.Password);
                        ProtectorUtil.Log("获取数据库用户名解密后：" + stringBuilder.UserID);
                        ProtectorUtil.Log("获取数据库密码解密后：******");
                    }
                    finally
                    {
                        conLocal.Close();
                        // Retry runs only after a failed first attempt. On success,
                        // bInfo.connectionString is left holding the decrypted form for later
                        // steps.
                        if (!result)
                        {

                            try
                            {
                                ProtectorUtil.Log("当前数据库连接字符串：" + HidePassword(stringBuilder.ConnectionString));
                                bInfo.connectionString = stringBuilder.ConnectionString;
                                conLocal = new SqlConnection(bInfo.connectionString);
                                conLocal.Open();
                                result = true;
                                conLocal.Close();
                            }
                            catch (Exception Ex)
                            {
                                result = false;
                                conLocal.Close();
                                ProtectorUtil.Log("处理数据库连接信息【" + HidePassword(bInfo.connectionString) + "】失败,请检查网站web.config中的连接字符串是否正确：" + Ex.ToString());
                                MessageBox.Show("处理数据库连接信息【" + HidePassword(bInfo.connectionString) + "】失败，请检查网站web.config中的连接字符串是否正确！" + Ex.Message);
                            }
                        }
                    }
                }
                else
                {
                    result = true;
                
                }
                // Either connection failure ends the method here, after the user has seen the
                // error from the inner catch.
                if (!result)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                // Catches failures outside the two attempts, such as a connection string the
                // builder cannot parse. bInfo may be null here because the customer lookup can
                // find nothing.
                string connStr = bInfo == null ? string.Empty : bInfo.connectionString;
                ProtectorUtil.Log("处理数据库连接信息【" + HidePassword(connStr) + "】失败,请检查网站web.config中的连接字符串是否正确：" + Ex.ToString());
                MessageBox.Show("处理数据库连接信息【" + HidePassword(connStr) + "】失败，请检查网站web.config中的连接字符串是否正确！" + Ex.Message);
                return;
            }

            // Shows the wait label and disables buttons. Refresh paints this before the slower
            // work below starts.
            lblWait.Visible = true;
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            btnSelect.Enabled = false;
            btnCancel.Enabled = false;
            this.Refresh();
            if (bInfo != null)
            {
                bInfo.upgradeEnable = true;
            }
            // In separate mode with web selected, a failed version check ends the process with
            // exit code 0. Every other separate-mode path goes straight to the shared
            // frmUpgradeInfo form.
            if (Global.IsUpdateFLBS)
            {
                if (Global.IsUpdateWeb && bInfo != null)
                {
                    frmSelectMode frm = new frmSelectMode(bInfo);
                    if (!frm.checkVersion())
                        System.Environment.Exit(0);
                }
                frmUpgradeInfo.GetInstance().Show();
                this.Hide();
            }
            else
            {
                // Normal upgrade hands bInfo to frmSelectMode. bInfo cannot be null here, because
                // this branch returns earlier when no customer is found.
                frmSelectMode frm = new frmSelectMode(bInfo);
                frm.Show();
                this.Hide();

            }
        }

        /// <summary>
        /// With exactly one configured site, Back goes to the shared password form. Otherwise it
        /// opens a new frmSelectInstalledPath_new.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (Global.sitesConfig.Count == 1)
            {
                frmPassword.GetInstance().Show();
            }
            else
            {
                frmSelectInstalledPath_new frm = new frmSelectInstalledPath_new();
                frm.Show();
            }
            this.Hide();
        }

        /// <summary>
        /// Mode 1 derives the client and takeaway folders from the web path and fills the boxes
        /// with any that exist. Its error text is thrown away, so a failed guess only leaves a box
        /// empty.
        /// </summary>
        private void frmSelectInstalledPath_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} 升级工具 {1}", StrContants.PRODUCT_NAME, StrContants.CURRENT_V);
            lblPath.Text = string.Format("请点击“浏览”选择 {0} 安装时使用的目录。", StrContants.PRODUCT_NAME);
            
            if (Global.sitesConfig.Any(t => t.custName == customerName))
            {
                txtInstalledPath.Text = Global.sitesConfig.First(t => t.custName == customerName).strInstallPath;
            }
            else
            {
                txtInstalledPath.Text = string.Empty;
            }
            string aa = "";
            checkPath(1,ref aa ); 
        }

        /// <summary>
        /// Enter moves focus to Next without clicking it.
        /// </summary>
        private void txtInstalledPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnNext.Focus();
            }
        }

        /// <summary>
        /// Fires only when the form is closed, not when it is hidden. So this ends the tool only
        /// when the user closes this window.
        /// </summary>
        private void frmSelectInstalledPath_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
        /// <summary>
        /// 检查路径是否正确
        /// </summary>
        /// <param name="flag"> 1：自动检查  2：手动检查</param>
        private bool checkPath(int flag, ref string errormsg)
        {
            string strPath = "";
            string clientpath = "";
            string takeawaypath = "";
            strPath = Path.Combine(txtInstalledPath.Text.Trim(), "web.config");
            if (!File.Exists(strPath))
            {
                errormsg += "未能找到【总部网站】目录,请手动选择。";
                return false;
            }
            else
            {
                // A trailing "isshsk9" (case-sensitive) means a single-site layout. For example,
                // D:\web\isshsk9 gives D:\web\isshsk9_service and D:\web\EVMETOR.Takeaway.
                if (txtInstalledPath.Text.Trim().EndsWith("isshsk9"))
                {
                    clientpath   = flag == 1 ? Path.Combine(Directory.GetParent(txtInstalledPath.Text.Trim()).FullName, "isshsk9_service") : this.txtClientPath.Text.Trim();
                    if (File.Exists(Path.Combine(clientpath, "EVMETOR.Host.exe")))
                    {
                        txtClientPath.Text = clientpath;
                    }
                    else 
                    {
                        errormsg += "未能找到【门店服务】目录,请手动选择。";
                        txtClientPath.Text = string.Empty;
                    }
                    
                    takeawaypath = flag == 1 ? Path.Combine(Directory.GetParent(txtInstalledPath.Text.Trim()).FullName, "EVMETOR.Takeaway") : this.txttakeoutPath.Text.Trim();
                    if (File.Exists(Path.Combine(takeawaypath, "EVMETOR.ConfigAction.exe")))
                    {
                        txttakeoutPath.Text = takeawaypath;
                    }
                    else
                    {
                        errormsg += "未能找到【外卖助手】目录,请手动选择。";
                        txttakeoutPath.Text = string.Empty;
                    }
                   
                }
                else
                {
                    // For other folder names, the client folder sits under a sibling
                    // isshsk9_service folder, named after the web folder. D:\web\abc_shop1 gives
                    // D:\web\isshsk9_service\abc_shop1. GetFileNameWithoutExtension drops any part
                    // after the last dot.
                    clientpath = flag == 1 ? Path.Combine(Directory.GetParent(txtInstalledPath.Text.Trim()).FullName, "isshsk9_service", Path.GetFileNameWithoutExtension(txtInstalledPath.Text.Trim())) : this.txtClientPath.Text.Trim();
                    if (File.Exists(Path.Combine(clientpath, "EVMETOR.Host.exe")))
                    {
                        txtClientPath.Text = clientpath;
                    }
                    else
                    {
                        errormsg += "未能找到【门店服务】目录,请手动选择。";
                        txtClientPath.Text = string.Empty;
                    }
                    int idx = 0;
                    // Takeaway subfolder is the name after the first underscore: "abc_shop1" gives
                    // index 3, then 4, then "shop1", so the path is
                    // D:\web\EVMETOR.Takeaway\shop1.
                    idx = Path.GetFileNameWithoutExtension(txtInstalledPath.Text.Trim()).IndexOf("_");
                    // With no underscore, or an underscore at index 0, idx becomes 0 and Substring
                    // keeps the whole folder name.
                    if (idx > 0) idx ++; else if (idx < 0) idx = 0;
                    takeawaypath = flag == 1 ? Path.Combine(Directory.GetParent(txtInstalledPath.Text.Trim()).FullName, "EVMETOR.Takeaway", Path.GetFileNameWithoutExtension(txtInstalledPath.Text.Trim()).Substring(idx)) : this.txttakeoutPath.Text.Trim();

                    if (File.Exists(Path.Combine(takeawaypath, "EVMETOR.ConfigAction.exe")))
                    {
                        txttakeoutPath.Text = takeawaypath;
                    }
                    else
                    {
                        errormsg += "未能找到【外卖助手】目录,请手动选择。";
                        txttakeoutPath.Text = string.Empty;
                    }
                }
                if (!string.IsNullOrEmpty(errormsg))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Same picker behaviour as btnSelect_Click, applied to the store service path.
        /// </summary>
        private void btnSel1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtClientPath.Text.Trim()) && Directory.Exists(txtClientPath.Text.Trim()))
            {
                this.fbdSelectFolder.SelectedPath = txtClientPath.Text.Trim();
            }

            DialogResult result = this.fbdSelectFolder.ShowDialog();
            if (result == DialogResult.OK)//判断是否选择文件
                this.txtClientPath.Text = this.fbdSelectFolder.SelectedPath;
        }

        /// <summary>
        /// Same picker behaviour, applied to the takeaway path.
        /// </summary>
        private void btnSel2_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txttakeoutPath.Text.Trim()) && Directory.Exists(txttakeoutPath.Text.Trim()))
            {
                this.fbdSelectFolder.SelectedPath = txttakeoutPath.Text.Trim();
            }

            DialogResult result = this.fbdSelectFolder.ShowDialog();
            if (result == DialogResult.OK)//判断是否选择文件
                this.txttakeoutPath.Text = this.fbdSelectFolder.SelectedPath;
        }

        /// <summary>
        /// The web and license options are usable only in separate deployment mode. Unchecking
        /// disables them but keeps their Checked state, and btnNext_Click still copies those values
        /// into Global.
        /// </summary>
        private void chkFLUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFLUpdate.Checked)
            {
                this.chkUpWeb.Enabled = true;
                this.chkUpXK.Enabled = true;
            }
            else
            {
                this.chkUpWeb.Enabled = false;
                this.chkUpXK.Enabled = false;
            }

        } 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. The two sub-option checkboxes start
        /// disabled, and lblWait starts hidden on top of the path panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectInstalledPath));
            this.txtInstalledPath = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.fbdSelectFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblLineBlack = new System.Windows.Forms.Label();
            this.lblLineWhite = new System.Windows.Forms.Label();
            this.lblWait = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtClientPath = new System.Windows.Forms.TextBox();
            this.btnSel1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txttakeoutPath = new System.Windows.Forms.TextBox();
            this.btnSel2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkUpXK = new System.Windows.Forms.CheckBox();
            this.chkUpWeb = new System.Windows.Forms.CheckBox();
            this.chkFLUpdate = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInstalledPath
            // 
            this.txtInstalledPath.Location = new System.Drawing.Point(135, 53);
            this.txtInstalledPath.Name = "txtInstalledPath";
            this.txtInstalledPath.Size = new System.Drawing.Size(327, 21);
            this.txtInstalledPath.TabIndex = 1;
            this.txtInstalledPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInstalledPath_KeyDown);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(469, 50);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "浏览...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.ForeColor = System.Drawing.SystemColors.Control;
            this.panel2.Location = new System.Drawing.Point(-2, 62);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(557, 4);
            this.panel2.TabIndex = 15;
            // 
            // btnPrev
            // 
            this.btnPrev.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrev.Location = new System.Drawing.Point(282, 336);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(95, 31);
            this.btnPrev.TabIndex = 5;
            this.btnPrev.Text = "< 返回";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Location = new System.Drawing.Point(383, 336);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(95, 31);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "继续 >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblCustomer);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(595, 63);
            this.panel1.TabIndex = 14;
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Font = new System.Drawing.Font("宋体", 14F);
            this.lblCustomer.ForeColor = System.Drawing.Color.Red;
            this.lblCustomer.Location = new System.Drawing.Point(31, 22);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(161, 19);
            this.lblCustomer.TabIndex = 20;
            this.lblCustomer.Text = "请确认升级路径：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(486, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 31);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Font = new System.Drawing.Font("宋体", 10F);
            this.lblPath.Location = new System.Drawing.Point(19, 8);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(434, 14);
            this.lblPath.TabIndex = 20;
            this.lblPath.Text = "请点击“浏览”选择美食家汇食客餐饮管理系统 安装时使用的目录。";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label6.Location = new System.Drawing.Point(33, 310);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(191, 12);
            this.label6.TabIndex = 22;
            this.label6.Text = "至少需要 500MB 的空闲磁盘空间。";
            // 
            // lblLineBlack
            // 
            this.lblLineBlack.BackColor = System.Drawing.Color.Black;
            this.lblLineBlack.Location = new System.Drawing.Point(-10, 326);
            this.lblLineBlack.Name = "lblLineBlack";
            this.lblLineBlack.Size = new System.Drawing.Size(600, 1);
            this.lblLineBlack.TabIndex = 23;
            // 
            // lblLineWhite
            // 
            this.lblLineWhite.BackColor = System.Drawing.Color.White;
            this.lblLineWhite.Location = new System.Drawing.Point(-16, 335);
            this.lblLineWhite.Name = "lblLineWhite";
            this.lblLineWhite.Size = new System.Drawing.Size(600, 1);
            this.lblLineWhite.TabIndex = 24;
            // 
            // lblWait
            // 
            this.lblWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWait.Font = new System.Drawing.Font("宋体", 12F);
            this.lblWait.Location = new System.Drawing.Point(60, 23);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(429, 127);
            this.lblWait.TabIndex = 25;
            this.lblWait.Text = "正在启动升级，请稍等...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWait.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(19, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "总部网站目录：";
            // 
            // txtClientPath
            // 
            this.txtClientPath.Location = new System.Drawing.Point(135, 91);
            this.txtClientPath.Name = "txtClientPath";
            this.txtClientPath.Size = new System.Drawing.Size(327, 21);
            this.txtClientPath.TabIndex = 1;
            // 
            // btnSel1
            // 
            this.btnSel1.Location = new System.Drawing.Point(468, 89);
            this.btnSel1.Name = "btnSel1";
            this.btnSel1.Size = new System.Drawing.Size(75, 23);
            this.btnSel1.TabIndex = 2;
            this.btnSel1.Text = "浏览...";
            this.btnSel1.UseVisualStyleBackColor = true;
            this.btnSel1.Click += new System.EventHandler(this.btnSel1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(19, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 26;
            this.label3.Text = "门店服务目录：";
            // 
            // txttakeoutPath
            // 
            this.txttakeoutPath.Location = new System.Drawing.Point(136, 129);
            this.txttakeoutPath.Name = "txttakeoutPath";
            this.txttakeoutPath.Size = new System.Drawing.Size(327, 21);
            this.txttakeoutPath.TabIndex = 1;
            // 
            // btnSel2
            // 
            this.btnSel2.Location = new System.Drawing.Point(469, 127);
            this.btnSel2.Name = "btnSel2";
            this.btnSel2.Size = new System.Drawing.Size(75, 23);
            this.btnSel2.TabIndex = 2;
            this.btnSel2.Text = "浏览...";
            this.btnSel2.UseVisualStyleBackColor = true;
            this.btnSel2.Click += new System.EventHandler(this.btnSel2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(19, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "外卖助手目录：";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblWait);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.btnSelect);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txtInstalledPath);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtClientPath);
            this.panel3.Controls.Add(this.btnSel1);
            this.panel3.Controls.Add(this.txttakeoutPath);
            this.panel3.Controls.Add(this.btnSel2);
            this.panel3.Controls.Add(this.lblPath);
            this.panel3.Location = new System.Drawing.Point(13, 72);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(568, 165);
            this.panel3.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(178, 254);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 12);
            this.label1.TabIndex = 33;
            this.label1.Text = "适用于分离部署的情况，可单独进行web和许可服务的升级";
            // 
            // chkUpXK
            // 
            this.chkUpXK.AutoSize = true;
            this.chkUpXK.Enabled = false;
            this.chkUpXK.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.chkUpXK.ForeColor = System.Drawing.Color.Black;
            this.chkUpXK.Location = new System.Drawing.Point(180, 275);
            this.chkUpXK.Name = "chkUpXK";
            this.chkUpXK.Size = new System.Drawing.Size(112, 24);
            this.chkUpXK.TabIndex = 32;
            this.chkUpXK.Text = "升级许可服务";
            this.chkUpXK.UseVisualStyleBackColor = true;
            // 
            // chkUpWeb
            // 
            this.chkUpWeb.AutoSize = true;
            this.chkUpWeb.Enabled = false;
            this.chkUpWeb.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.chkUpWeb.ForeColor = System.Drawing.Color.Black;
            this.chkUpWeb.Location = new System.Drawing.Point(90, 275);
            this.chkUpWeb.Name = "chkUpWeb";
            this.chkUpWeb.Size = new System.Drawing.Size(84, 24);
            this.chkUpWeb.TabIndex = 31;
            this.chkUpWeb.Text = "升级web";
            this.chkUpWeb.UseVisualStyleBackColor = true;
            // 
            // chkFLUpdate
            // 
            this.chkFLUpdate.AutoSize = true;
            this.chkFLUpdate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkFLUpdate.ForeColor = System.Drawing.Color.Blue;
            this.chkFLUpdate.Location = new System.Drawing.Point(54, 246);
            this.chkFLUpdate.Name = "chkFLUpdate";
            this.chkFLUpdate.Size = new System.Drawing.Size(125, 25);
            this.chkFLUpdate.TabIndex = 30;
            this.chkFLUpdate.Text = "分离部署升级";
            this.chkFLUpdate.UseVisualStyleBackColor = true;
            this.chkFLUpdate.CheckedChanged += new System.EventHandler(this.chkFLUpdate_CheckedChanged);
            // 
            // frmSelectInstalledPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 374);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkUpXK);
            this.Controls.Add(this.chkUpWeb);
            this.Controls.Add(this.chkFLUpdate);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblLineWhite);
            this.Controls.Add(this.lblLineBlack);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSelectInstalledPath";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "美食家汇食客餐饮管理系统升级工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectInstalledPath_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectInstalledPath_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
