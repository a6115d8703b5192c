using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AccountSummary
{
    /// <summary>
    /// 账号设置：显示本机最后登录的账号（类型、商户、账号、门店），账号在云端后台维护
    /// </summary>
    public class FrmSetAccount : Form
    {
        public Label lblAccount = new Label();
        public Button btnWeb = new Button();
        public Button btnClose = new Button();

        public FrmSetAccount()
        {
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(420, 280);

            string loginType = "", tenantCode = "", userCode = "", account = "", branchCode = "", branchName = "";
            new LoginProxy().GetLastLoginData(ref loginType, ref tenantCode, ref userCode, ref account, ref branchCode, ref branchName);
            lblAccount.Font = font;
            lblAccount.SetBounds(30, 20, 360, 160);
            lblAccount.Text = string.Format("账号类型：{0}\r\n商户号：{1}\r\n账号：{2}\r\n门店：{3}",
                loginType == "0" ? "商户账号" : "店员账号", tenantCode, account, branchName);

            btnWeb.Font = font;
            btnWeb.Text = "进入后台";
            btnWeb.FlatStyle = FlatStyle.Flat;
            btnWeb.SetBounds(60, 205, 160, 46);
            btnWeb.Click += new EventHandler(this.btnWeb_Click);

            btnClose.Font = font;
            btnClose.Text = "关闭";
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.SetBounds(240, 205, 120, 46);
            btnClose.Click += (s, e) => this.Close();

            this.Controls.Add(lblAccount);
            this.Controls.Add(btnWeb);
            this.Controls.Add(btnClose);
        }

        private void btnWeb_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new LoginProxy().GetWebURL());
            }
            catch (System.ComponentModel.Win32Exception)
            {
                SysUIAssistor.ShowPrompt(string.Format("由于您的计算机未指定默认浏览器！\r\n请运行IE浏览器访问网址：{0}", SysConfig.WebLoginHost));
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt(ex.Message);
            }
        }
    }
}
