using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 助手运行模式: head office ("1"), chain branch ("2") or single shop ("3"); the choice is
    /// saved in config/helpmode.bin, where Bootup reads it.
    /// </summary>
    public class HelperModeDialog : Form
    {
        private readonly RadioButton rbCenter;
        private readonly RadioButton rbBranch;
        private readonly RadioButton rbSingle;

        public HelperModeDialog()
        {
            Text = "设置助手运行模式";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 170);
            rbCenter = new RadioButton { Text = "总部模式", Location = new Point(30, 20), AutoSize = true };
            rbBranch = new RadioButton { Text = "连锁门店模式", Location = new Point(30, 50), AutoSize = true };
            rbSingle = new RadioButton { Text = "单店模式", Location = new Point(30, 80), AutoSize = true, Checked = true };
            Controls.AddRange(new Control[] { rbCenter, rbBranch, rbSingle });
            var btnOk = new Button { Text = "确定", Location = new Point(110, 125), Width = 80 };
            btnOk.Click += BtnOk_Click;
            var btnCancel = new Button { Text = "取消", Location = new Point(200, 125), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Bootup.SaveWCT3HelpMode(rbCenter.Checked ? "1" : rbBranch.Checked ? "2" : "3");
            DialogResult = DialogResult.OK;
        }
    }
}
