using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 升级向导：检查数据库版本并选择升级模式（高速/正常），下一步进入 frmUpgradeSystem
    /// </summary>
    public class frmSelectMode : Form
    {
        private readonly SiteConfigInfo _site;
        private Label lblVersion;
        private RadioButton rbNormal;
        private RadioButton rbHigh;
        private Button btnPrev;
        private Button btnNext;
        private Button btnCancel;

        public frmSelectMode(SiteConfigInfo site)
        {
            _site = site;
            InitializeComponent();
        }

        /// <summary>
        /// 数据库版本不低于本次升级的版本时提示并返回 false
        /// </summary>
        public bool checkVersion()
        {
            string oldVer = string.Empty, newVer = string.Empty;
            try
            {
                if (Global.CheckDataBaseVersion(_site, ref oldVer, ref newVer) <= 0)
                {
                    MessageBox.Show(string.Format("当前数据库版本[{0}]已是最新版本[{1}]，无需升级！", oldVer, newVer), "提示");
                    return false;
                }
            }
            catch (Exception ex)
            {
                ProtectorUtil.Log("检查数据库版本失败：" + ex.ToString());
                MessageBox.Show("检查数据库版本失败：" + ex.Message, "提示");
                return false;
            }
            lblVersion.Text = string.Format("当前版本：{0}    升级版本：{1}", oldVer, newVer);
            return true;
        }

        private void frmSelectMode_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} 升级工具 {1}", StrContants.PRODUCT_NAME, StrContants.CURRENT_V);
            rbNormal.Checked = _site.upgradeModel == UpgradeMode.NORMAL_SPEED;
            rbHigh.Checked = !rbNormal.Checked;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!checkVersion())
                return;
            _site.upgradeModel = rbHigh.Checked ? UpgradeMode.HIGHT_SPEED : UpgradeMode.NORMAL_SPEED;
            new frmUpgradeSystem().Show();
            this.Hide();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            frmSelectInstalledPath.GetInstance().Show();
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void InitializeComponent()
        {
            this.lblVersion = new Label();
            this.rbNormal = new RadioButton();
            this.rbHigh = new RadioButton();
            this.btnPrev = new Button();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblVersion.Location = new Point(30, 25);
            this.lblVersion.Size = new Size(440, 24);
            this.rbNormal.Text = "正常模式：时间比较长，保证稳定的升级环境";
            this.rbNormal.Location = new Point(30, 65);
            this.rbNormal.Size = new Size(440, 24);
            this.rbHigh.Text = "高速模式：有退出工具等耗时操作";
            this.rbHigh.Location = new Point(30, 95);
            this.rbHigh.Size = new Size(440, 24);
            this.btnPrev.Text = "上一步";
            this.btnPrev.Location = new Point(200, 150);
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            this.btnNext.Text = "下一步";
            this.btnNext.Location = new Point(285, 150);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(385, 150);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(500, 195);
            this.Controls.AddRange(new Control[] { lblVersion, rbNormal, rbHigh, btnPrev, btnNext, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmSelectMode_Load);
            this.FormClosed += (s, e) => Application.Exit();
            this.ResumeLayout(false);
        }
    }
}
