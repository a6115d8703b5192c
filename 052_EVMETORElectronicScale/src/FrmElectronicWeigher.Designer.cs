using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 电子秤下传主界面：上部为传秤参数，中部为电子秤列表（dgv1），下部为操作按钮
    /// </summary>
    partial class FrmElectronicWeigher
    {
        /// <summary>
        /// 本机电子秤列表，保存在程序目录的 Weighter.xml
        /// </summary>
        private const string WeighterFile = "Weighter.xml";

        private DataTable _sysData;
        private string _strInitFile = Application.StartupPath + GParam.IniFilePath;
        /// <summary>
        /// 未设置型号的电子秤使用的默认型号
        /// </summary>
        private string ls_barscale = string.Empty;
        private DataTable weighterSet;
        /// <summary>
        /// 要下传的商品资料行（t_rm_balance 及总部商品信息）
        /// </summary>
        private DataRow[] dataSource = new DataRow[0];
        private string filename = string.Empty;
        private bool isdownload;
        private bool rBnFullname = true;
        private string pformat = string.Empty;
        private string pType = string.Empty;
        private Regex regPrice = new Regex(@"\d+");
        private Match match;

        public FrmElectronicWeigher()
        {
            InitializeComponent();
        }

        private void FrmElectronicWeigher_Load(object sender, EventArgs e)
        {
            try
            {
                InitData();
            }
            catch (Exception ex)
            {
                GLog.WriteLog(ex, "");
            }
            weighterSet = NewWeighterSet();
            if (File.Exists(Path.Combine(Application.StartupPath, WeighterFile)))
            {
                weighterSet.ReadXml(Path.Combine(Application.StartupPath, WeighterFile));
            }
            InitWeighters();
            try
            {
                dataSource = new MainBLL().GetBalanceBranchList(GParam.BranchNo).Select();
            }
            catch (Exception ex)
            {
                GLog.WriteLog(ex, "");
            }
        }

        private void FrmElectronicWeigher_FormClosing(object sender, FormClosingEventArgs e)
        {
            dgv1.EndEdit();
            weighterSet.WriteXml(Path.Combine(Application.StartupPath, WeighterFile), XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// 电子秤列表的数据表，列与 GetBalanceItemColums 的列一致
        /// </summary>
        private static DataTable NewWeighterSet()
        {
            DataTable table = new DataTable("weighter");
            table.Columns.Add("check", typeof(bool)).DefaultValue = false;
            table.Columns.Add("Increment", typeof(bool)).DefaultValue = false;
            table.Columns.Add("id", typeof(int));
            foreach (string name in new[] { "name", "ip", "port", "as_rxport", "type_id", "describe", "as_model", "as_display", "as_sections", "as_group", "as_logpath", "as_result" })
            {
                table.Columns.Add(name, typeof(string));
            }
            table.Columns.Add("tag", typeof(string)).DefaultValue = "1";
            return table;
        }

        /// <summary>
        /// 该秤号的电子秤是否勾选了“是否增量”
        /// </summary>
        private bool IsIncrement(string id)
        {
            foreach (DataRow row in weighterSet.Rows)
            {
                if (row["id"].ToString().Trim() == id && row["Increment"] is bool && (bool)row["Increment"])
                    return true;
            }
            return false;
        }

        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            string l = new string(' ', nums) + souceStr;
            int len = System.Text.Encoding.Default.GetByteCount(l) - l.Length;
            return l.Substring(l.Length - cutNum + len, cutNum - len);
        }

        private string SpaceN(int nums)
        {
            return new string(' ', nums);
        }

        private string Right(string str, int n)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            return str.Length <= n ? str : str.Substring(str.Length - n);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblBarType = new System.Windows.Forms.Label();
            this.txtBarType = new System.Windows.Forms.TextBox();
            this.lblBarscale = new System.Windows.Forms.Label();
            this.cbBBarscale = new System.Windows.Forms.ComboBox();
            this.lblConnectType = new System.Windows.Forms.Label();
            this.cbxConnectType = new System.Windows.Forms.ComboBox();
            this.lblLabelFormat = new System.Windows.Forms.Label();
            this.cbxDIGI_SM_80XP_LabelFormat1 = new System.Windows.Forms.ComboBox();
            this.cb18barcode = new System.Windows.Forms.CheckBox();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.waiting1 = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnMore = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblPath);
            this.pnlTop.Controls.Add(this.txtPath);
            this.pnlTop.Controls.Add(this.lblBarType);
            this.pnlTop.Controls.Add(this.txtBarType);
            this.pnlTop.Controls.Add(this.lblBarscale);
            this.pnlTop.Controls.Add(this.cbBBarscale);
            this.pnlTop.Controls.Add(this.lblConnectType);
            this.pnlTop.Controls.Add(this.cbxConnectType);
            this.pnlTop.Controls.Add(this.lblLabelFormat);
            this.pnlTop.Controls.Add(this.cbxDIGI_SM_80XP_LabelFormat1);
            this.pnlTop.Controls.Add(this.cb18barcode);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 72;
            this.pnlTop.Name = "pnlTop";
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(12, 12);
            this.lblPath.Name = "lblPath";
            this.lblPath.Text = "秤程序目录：";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(96, 8);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(220, 21);
            // 
            // lblBarType
            // 
            this.lblBarType.AutoSize = true;
            this.lblBarType.Location = new System.Drawing.Point(330, 12);
            this.lblBarType.Name = "lblBarType";
            this.lblBarType.Text = "条码类型：";
            // 
            // txtBarType
            // 
            this.txtBarType.Location = new System.Drawing.Point(402, 8);
            this.txtBarType.Name = "txtBarType";
            this.txtBarType.Size = new System.Drawing.Size(60, 21);
            // 
            // lblBarscale
            // 
            this.lblBarscale.AutoSize = true;
            this.lblBarscale.Location = new System.Drawing.Point(476, 12);
            this.lblBarscale.Name = "lblBarscale";
            this.lblBarscale.Text = "字号：";
            // 
            // cbBBarscale
            // 
            this.cbBBarscale.Location = new System.Drawing.Point(524, 8);
            this.cbBBarscale.Name = "cbBBarscale";
            this.cbBBarscale.Size = new System.Drawing.Size(120, 20);
            // 
            // lblConnectType
            // 
            this.lblConnectType.AutoSize = true;
            this.lblConnectType.Location = new System.Drawing.Point(12, 44);
            this.lblConnectType.Name = "lblConnectType";
            this.lblConnectType.Text = "连接方式：";
            // 
            // cbxConnectType
            // 
            this.cbxConnectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxConnectType.Items.AddRange(new object[] { "网口", "串口" });
            this.cbxConnectType.Location = new System.Drawing.Point(96, 40);
            this.cbxConnectType.Name = "cbxConnectType";
            this.cbxConnectType.Size = new System.Drawing.Size(100, 20);
            // 
            // lblLabelFormat
            // 
            this.lblLabelFormat.AutoSize = true;
            this.lblLabelFormat.Location = new System.Drawing.Point(210, 44);
            this.lblLabelFormat.Name = "lblLabelFormat";
            this.lblLabelFormat.Text = "标签格式：";
            // 
            // cbxDIGI_SM_80XP_LabelFormat1
            // 
            this.cbxDIGI_SM_80XP_LabelFormat1.Location = new System.Drawing.Point(282, 40);
            this.cbxDIGI_SM_80XP_LabelFormat1.Name = "cbxDIGI_SM_80XP_LabelFormat1";
            this.cbxDIGI_SM_80XP_LabelFormat1.Size = new System.Drawing.Size(120, 20);
            // 
            // cb18barcode
            // 
            this.cb18barcode.AutoSize = true;
            this.cb18barcode.Location = new System.Drawing.Point(420, 42);
            this.cb18barcode.Name = "cb18barcode";
            this.cb18barcode.Text = "18位条码（ITF）";
            // 
            // dgv1
            // 
            this.dgv1.AllowUserToAddRows = true;
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv1.Name = "dgv1";
            this.dgv1.RowHeadersWidth = 24;
            this.dgv1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellContentClick);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.waiting1);
            this.pnlBottom.Controls.Add(this.btnSelectAll);
            this.pnlBottom.Controls.Add(this.btnDownload);
            this.pnlBottom.Controls.Add(this.btnMore);
            this.pnlBottom.Controls.Add(this.btnExit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Height = 48;
            this.pnlBottom.Name = "pnlBottom";
            // 
            // waiting1
            // 
            this.waiting1.AutoSize = true;
            this.waiting1.Location = new System.Drawing.Point(12, 18);
            this.waiting1.Name = "waiting1";
            this.waiting1.Text = "正在下传，请稍候……";
            this.waiting1.Visible = false;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(380, 10);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(80, 28);
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(470, 10);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(80, 28);
            this.btnDownload.Text = "下传";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnMore
            // 
            this.btnMore.Location = new System.Drawing.Point(560, 10);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(80, 28);
            this.btnMore.Text = "太航下传";
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(650, 10);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 28);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FrmElectronicWeigher
            // 
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.dgv1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmElectronicWeigher";
            this.Text = "电子秤下传";
            this.Load += new System.EventHandler(this.FrmElectronicWeigher_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmElectronicWeigher_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label lblBarType;
        private System.Windows.Forms.TextBox txtBarType;
        private System.Windows.Forms.Label lblBarscale;
        private System.Windows.Forms.ComboBox cbBBarscale;
        private System.Windows.Forms.Label lblConnectType;
        private System.Windows.Forms.ComboBox cbxConnectType;
        private System.Windows.Forms.Label lblLabelFormat;
        private System.Windows.Forms.ComboBox cbxDIGI_SM_80XP_LabelFormat1;
        private System.Windows.Forms.CheckBox cb18barcode;
        private System.Windows.Forms.DataGridView dgv1;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label waiting1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnMore;
        private System.Windows.Forms.Button btnExit;
    }
}
