using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    /// <summary>
    /// 积分兑换：输入兑换的积分（不超过剩余积分）和兑换说明，经 MemberProxy.ScoreChange 扣减（负数为减积分）
    /// </summary>
    public class FrmScoreChange : Form
    {
        public Label lblTitle = new Label();
        public Label lblRemainScore = new Label();
        public TextBox txtScore = new TextBox();
        public TextBox txtMemo = new TextBox();
        public Label lblMessage = new Label();
        public Button btnOk = new Button();
        public Button btnCancel = new Button();

        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberData MemberData { get; set; }

        public FrmScoreChange()
        {
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(420, 360);

            lblTitle.Font = font;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(20, 15, 380, 40);
            lblTitle.Text = "积分兑换";

            lblRemainScore.Font = font;
            lblRemainScore.TextAlign = ContentAlignment.MiddleCenter;
            lblRemainScore.SetBounds(20, 60, 380, 36);

            int top = 110;
            foreach (var item in new[] { Tuple.Create(txtScore, "兑换积分"), Tuple.Create(txtMemo, "兑换说明") })
            {
                var label = new Label() { Font = font, Text = item.Item2, TextAlign = ContentAlignment.MiddleRight };
                label.SetBounds(20, top, 110, 36);
                item.Item1.Font = font;
                item.Item1.SetBounds(140, top, 240, 36);
                this.Controls.Add(label);
                this.Controls.Add(item.Item1);
                top += 50;
            }

            lblMessage.ForeColor = Color.Red;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(20, 215, 380, 50);

            btnOk.Font = font;
            btnOk.Text = "确认";
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.SetBounds(60, 285, 140, 46);
            btnOk.Click += new EventHandler(this.btnOk_Click);

            btnCancel.Font = font;
            btnCancel.Text = "取消";
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.SetBounds(220, 285, 140, 46);
            btnCancel.Click += (s, e) => this.Close();

            this.Controls.Add(lblTitle);
            this.Controls.Add(lblRemainScore);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
            this.Load += (s, e) => lblRemainScore.Text = MemberData == null ? "" : "剩余积分：" + MemberData.RemainScore;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (MemberData == null)
                return;
            int score;
            if (!int.TryParse(txtScore.Text.Trim(), out score) || score <= 0)
            {
                lblMessage.Text = "注意：请输入正确的兑换积分！";
                return;
            }
            if (score > MemberData.RemainScore)
            {
                lblMessage.Text = "注意：兑换积分不能大于剩余积分！";
                return;
            }
            var result = new MemberProxy().ScoreChange(MemberData.MemberId, -score, txtMemo.Text.Trim());
            if (!result.Data)
            {
                lblMessage.Text = result.ErrMessage;
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
