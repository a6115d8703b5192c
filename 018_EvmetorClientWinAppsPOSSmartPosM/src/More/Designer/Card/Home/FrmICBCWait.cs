using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.ICBCMis;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.Card.Home
{
    /// <summary>
    /// 工行银行卡终端的等待框：打开后把 request 以给定的交易类型交给终端（ICBCMisPInvoke.BankTrans，
    /// 收银机与操作员取自登录信息，同 046 FrmICBC），终端答复成功时以 OK 关闭，否则以 Cancel 关闭，
    /// errorMsg 为终端或调用的失败说明。
    /// </summary>
    public class FrmICBCWait : Form
    {
        private readonly TransType m_transType;
        private readonly Label lblNote = new Label();

        /// <summary>
        /// 交给终端的请求（交易类型由构造时给定）
        /// </summary>
        public InputModel request = new InputModel();

        /// <summary>
        /// 失败说明
        /// </summary>
        public string errorMsg = "";

        public FrmICBCWait(TransType _transType)
        {
            m_transType = _transType;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(400, 160);
            this.BackColor = Color.White;
            lblNote.Dock = DockStyle.Fill;
            lblNote.TextAlign = ContentAlignment.MiddleCenter;
            lblNote.Text = "正在与银行卡终端交易，请稍候...";
            this.Controls.Add(lblNote);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            request.trans = m_transType;
            request.posid = SysEnvironment.LoginData?.OperatorData?.ClientCode;
            request.operid = SysEnvironment.LoginData?.OperatorData?.UserId.ToString();
            Task.Factory.StartNew(() => Trans()).ContinueWith(t => this.DialogResult = t.Result ? DialogResult.OK : DialogResult.Cancel, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private bool Trans()
        {
            try
            {
                int code;
                OutputModel output = ICBCMisPInvoke.BankTrans(request, out code);
                if (code != 0 || (output.resp_code ?? "").Trim().TrimStart('0') != "")
                {
                    errorMsg = output.resp_chin;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }
    }
}
