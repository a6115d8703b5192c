using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Login
{
    /// <summary>
    /// 登录窗口：云端可连时在线登录，否则按本地登录记录离线登录，成功后进入主界面
    /// </summary>
    public class FrmLogin : FrmBase
    {
        /// <summary>
        /// 登录代理
        /// </summary>
        private LoginProxy m_loginProxy = new LoginProxy();

        private TextBox txtTenantCode;
        private TextBox txtAccount;
        private TextBox txtPassword;
        private Button btnLogin;
        private Button btnExit;
        private Label lblMessage;

        /// <summary>
        /// 初始化
        /// </summary>
        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载事件：带出最近一次登录的租户与帐号
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string loginType = "", tenantCode = "", userCode = "", account = "";
            m_loginProxy.GetLastLoginData(ref loginType, ref tenantCode, ref userCode, ref account);
            txtTenantCode.Text = tenantCode;
            txtAccount.Text = userCode;
            if (!string.IsNullOrEmpty(txtAccount.Text))
            {
                txtPassword.Select();
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string msg = "";
            bool result;
            bool online = SysTool.TestServerConnection() && !SysEnvironment.IsBreakNetwork;
            // 能连上云端时在线登录（TestServerConnection 记下云端是否应答）
            if (online)
            {
                result = m_loginProxy.OnLineLogin(txtTenantCode.Text.Trim(), txtAccount.Text.Trim(), txtPassword.Text, "", ref msg);
            }
            else
            {
                DateTime lastLoginTime = DateTime.MinValue;
                result = m_loginProxy.OffLineLogin(txtTenantCode.Text.Trim(), txtAccount.Text.Trim(), txtPassword.Text, ref msg, ref lastLoginTime);
            }

            if (!result)
            {
                lblMessage.Text = msg;
                return;
            }

            // 主收银在线登录后，新门店（换了门店或上次下传未全部成功：NeedReDownData）先做全量数据下传
            if (online && new SQLiteSyncSaleProxy().IsMasterPos && SystemParamTool.GetValue("NeedReDownData", "N", SysEnvironment.TenantData.TenantId) == "Y")
            {
                using (var down = new FrmDown(this, false))
                {
                    down.ShowDialog(this);
                }
            }

            // 缓存系统设置（没有在线登录留下的设置时为空设置）、门店参数（自动清台等，设置页保存时也写入）与付款方式，结账窗口读取它们
            SystemParmProxy.GetParmResult();
            SystemParmProxy.GetSysParmDictionary();
            SystemParmProxy.GetPayModeData();

            var frmIndex = new FrmIndex();
            Visible = false;
            frmIndex.ShowDialog();
            Close();
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.txtTenantCode = new TextBox();
            this.txtAccount = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.btnExit = new Button();
            this.lblMessage = new Label();
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.SuspendLayout();

            AddField("租户编码", this.txtTenantCode, 0, font);
            AddField("帐号", this.txtAccount, 1, font);
            AddField("密码", this.txtPassword, 2, font);
            this.txtPassword.PasswordChar = '*';

            this.btnLogin.Font = font;
            this.btnLogin.Location = new Point(392, 460);
            this.btnLogin.Size = new Size(110, 40);
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);

            this.btnExit.Font = font;
            this.btnExit.Location = new Point(522, 460);
            this.btnExit.Size = new Size(110, 40);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);

            this.lblMessage.Font = font;
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(312, 520);
            this.lblMessage.Size = new Size(400, 30);
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;

            this.AcceptButton = this.btnLogin;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1024, 768);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 添加一行标签与输入框
        /// </summary>
        private void AddField(string _text, TextBox _box, int _row, Font _font)
        {
            var label = new Label() { Text = _text, Font = _font, Location = new Point(312, 300 + _row * 50), Size = new Size(90, 30), TextAlign = ContentAlignment.MiddleRight };
            _box.Font = _font;
            _box.Location = new Point(412, 300 + _row * 50);
            _box.Size = new Size(220, 30);
            this.Controls.Add(label);
            this.Controls.Add(_box);
        }
    }
}
