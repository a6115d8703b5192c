using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// 升级向导的前一步：确认后回到选择安装目录
    /// </summary>
    public class frmPassword : Form
    {
        private static frmPassword _instance;

        public static frmPassword GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmPassword();
            return _instance;
        }

        private frmPassword()
        {
            Label lbl = new Label { Text = "请确认后继续升级。", Location = new Point(30, 30), Size = new Size(400, 24) };
            Button btnNext = new Button { Text = "下一步", Location = new Point(250, 90) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(340, 90) };
            btnNext.Click += (s, e) => { frmSelectInstalledPath.GetInstance().Show(); this.Hide(); };
            btnCancel.Click += (s, e) => Application.Exit();
            this.Controls.AddRange(new Control[] { lbl, btnNext, btnCancel });
            this.ClientSize = new Size(440, 135);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = string.Format("{0} 升级工具 {1}", StrContants.PRODUCT_NAME, StrContants.CURRENT_V);
        }
    }

    /// <summary>
    /// 多站点时选择要升级的客户（站点）
    /// </summary>
    public class frmSelectInstalledPath_new : Form
    {
        private readonly ListBox lstSites = new ListBox();

        public frmSelectInstalledPath_new()
        {
            lstSites.Location = new Point(20, 20);
            lstSites.Size = new Size(400, 160);
            lstSites.Items.AddRange(Global.sitesConfig.Select(s => (object)s.custName).ToArray());
            Button btnNext = new Button { Text = "下一步", Location = new Point(250, 195) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(340, 195) };
            btnNext.Click += btnNext_Click;
            btnCancel.Click += (s, e) => Application.Exit();
            this.Controls.AddRange(new Control[] { lstSites, btnNext, btnCancel });
            this.ClientSize = new Size(440, 235);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = string.Format("{0} 升级工具 {1}", StrContants.PRODUCT_NAME, StrContants.CURRENT_V);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (lstSites.SelectedItem == null)
            {
                MessageBox.Show("请选择要升级的客户！");
                return;
            }
            frmSelectInstalledPath frm = frmSelectInstalledPath.GetInstance();
            frm.customerName = lstSites.SelectedItem.ToString();
            frm.Show();
            this.Hide();
        }
    }

    /// <summary>
    /// 分离部署升级：说明后开始升级
    /// </summary>
    public class frmUpgradeInfo : Form
    {
        private static frmUpgradeInfo _instance;

        public static frmUpgradeInfo GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmUpgradeInfo();
            return _instance;
        }

        private frmUpgradeInfo()
        {
            string items = (Global.IsUpdateWeb ? "网站 " : "") + (Global.IsUpdateXK ? "许可" : "");
            Label lbl = new Label { Text = "分离部署升级：" + items, Location = new Point(30, 30), Size = new Size(400, 24) };
            Button btnNext = new Button { Text = "开始升级", Location = new Point(250, 90) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(340, 90) };
            btnNext.Click += (s, e) => { new frmUpgradeSystem().Show(); this.Hide(); };
            btnCancel.Click += (s, e) => Application.Exit();
            this.Controls.AddRange(new Control[] { lbl, btnNext, btnCancel });
            this.ClientSize = new Size(440, 135);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = string.Format("{0} 升级工具 {1}", StrContants.PRODUCT_NAME, StrContants.CURRENT_V);
        }
    }
}
