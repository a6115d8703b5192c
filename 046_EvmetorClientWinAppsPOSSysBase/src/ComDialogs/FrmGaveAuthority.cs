using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 授权：有该权限的操作员输入工号与密码，为当前操作授权
    /// </summary>
    public class FrmGaveAuthority : FrmConfirmDialog
    {
        private PosOperatorGrant m_grant;
        private decimal m_value;

        public TextBox txtOperCode = new TextBox();
        public TextBox txtPassword = new TextBox();

        /// <summary>
        /// 授权人工号（授权成功后有值）
        /// </summary>
        public string OperCode { get; private set; }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_grant">所需权限</param>
        /// <param name="_value">折扣率、减免金额或抹零金额（按权限）</param>
        public FrmGaveAuthority(PosOperatorGrant _grant, decimal _value = 0)
        {
            m_grant = _grant;
            m_value = _value;
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblPrompt.Text = "请授权";
            lblPrompt.Dock = DockStyle.Top;
            lblPrompt.Height = 50;
            txtOperCode.Font = txtPassword.Font = font;
            txtOperCode.Dock = txtPassword.Dock = DockStyle.Top;
            txtPassword.PasswordChar = '*';
            this.Controls.Add(txtPassword);
            this.Controls.Add(txtOperCode);
            txtOperCode.BringToFront();
            txtPassword.BringToFront();
            lblPrompt.SendToBack();
            btnConfirm.DialogResult = DialogResult.None;
            btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            this.Height = 300;
        }

        /// <summary>
        /// 校验授权人的密码与权限
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string operCode = txtOperCode.Text.Trim();
            var result = new OperatorProxy().CheckOperatorGrant(operCode, txtPassword.Text, m_grant
                , m_grant == PosOperatorGrant.Exemption || m_grant == PosOperatorGrant.Odd ? (short)0 : (short)m_value
                , m_grant == PosOperatorGrant.Exemption ? m_value : 0
                , m_grant == PosOperatorGrant.Odd ? m_value : 0);
            if (!result.Data)
            {
                lblNote.Text = result.ErrMessage;
                return;
            }
            OperCode = operCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
