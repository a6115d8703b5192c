namespace ObneNex
{
    using GalriNex;
    using EVMETOR.Renbenor.Util;
    using RenmeTo;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>置顶的提示框：文字、确定按钮的文字、按钮组和默认按钮</summary>
    public class FrmMessageBox : Form
    {
        public FrmMessageBox(string content, string okText, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            Text = "提示";
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(380, 160);
            Label lbl = new Label { Text = content, Location = new Point(15, 15), Size = new Size(350, 90) };
            Button btnOk = new Button { Text = okText, Location = new Point(190, 120),
                DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK };
            Button btnNo = new Button { Text = buttons == MessageBoxButtons.YesNo ? "否" : "取消", Location = new Point(280, 120),
                DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbl, btnOk, btnNo });
            AcceptButton = defaultButton == MessageBoxDefaultButton.Button2 ? btnNo : btnOk;
            CancelButton = btnNo;
        }
    }

    /// <summary>语音播报开关（存 ZalreNoOther.ini 的 EnableVoice）</summary>
    public class FrmVoiceSelect : Form
    {
        public FrmVoiceSelect()
        {
            Text = "语音播报";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(260, 100);
            CheckBox chk = new CheckBox { Text = "收款成功后语音播报", Location = new Point(20, 20), AutoSize = true,
                Checked = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableVoice", "0", GParam.ZalreNoOtherIniFname) == "1" };
            Button btnOk = new Button { Text = "确定", Location = new Point(160, 60) };
            btnOk.Click += (s, e) =>
            {
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "EnableVoice", chk.Checked ? "1" : "0", GParam.ZalreNoOtherIniFname);
                Close();
            };
            Controls.AddRange(new Control[] { chk, btnOk });
        }
    }

    /// <summary>核销：输入商户单号，查询该单的支付结果（等待窗口的查询，结果写进 rt）</summary>
    public class FrmVerification : Form
    {
        public FrmVerification(AlipayV2PayInfo payinfo, Ali2ReturnToProduct rt)
        {
            Text = "核销";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 100);
            TextBox txtNo = new TextBox { Location = new Point(20, 20), Width = 320 };
            Button btnOk = new Button { Text = "确定", Location = new Point(180, 60) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(265, 60) };
            btnOk.Click += (s, e) =>
            {
                payinfo.out_trade_no = txtNo.Text.Trim();
                new FrmWaitWx(payinfo, payinfo.ShallowCopy(), MyTradeType.payquery, rt).ShowDialog();
                Close();
            };
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtNo, btnOk, btnCancel });
        }
    }
}
