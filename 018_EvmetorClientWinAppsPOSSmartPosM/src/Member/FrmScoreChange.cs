using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    /// <summary>
    /// 积分调整：会员现有积分，输入调整的积分(负数为减积分)与备注，经MemberProxy.ScoreChange提交会员服务。
    /// 输入不是非零整数或服务返回错误时提示并留在窗体上。
    /// </summary>
    public class FrmScoreChange : FrmConfirmDialog
    {
        public TextBox txtScore = new TextBox();
        public TextBox txtMemo = new TextBox();

        public FrmScoreChange()
        {
            Prompt = "积分调整";
            lblPrompt.Dock = DockStyle.Top;
            lblPrompt.Height = 50;
            txtMemo.Dock = DockStyle.Top;
            txtScore.Dock = DockStyle.Top;
            txtScore.Font = txtMemo.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Controls.Add(txtMemo);
            this.Controls.Add(txtScore);
            // Top-docked controls stack from the back: the score sits under the prompt, the memo under it.
            txtScore.BringToFront();
            txtMemo.BringToFront();
            lblNote.ForeColor = Color.Red;
            this.Height = 300;
            btnConfirm.DialogResult = DialogResult.None;
            btnConfirm.Click += btnConfirm_click;
        }

        private MemberData m_memberData;

        /// <summary>会员</summary>
        public MemberData MemberData
        {
            get { return m_memberData; }
            set
            {
                m_memberData = value;
                Prompt = value == null ? "积分调整" : string.Format("积分调整(现有积分{0})", value.RemainScore);
            }
        }

        private void btnConfirm_click(object sender, System.EventArgs e)
        {
            if (MemberData == null)
                return;
            int score;
            if (!int.TryParse(txtScore.Text.Trim(), out score) || score == 0)
            {
                Note = "请输入调整的积分(负数为减积分)";
                txtScore.Focus();
                return;
            }
            var result = new MemberProxy().ScoreChange(MemberData.MemberId, score, txtMemo.Text.Trim());
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                Note = result.ErrMessage;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
