using System;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 运行模式: the kind of restaurant the helper runs for; the choice is left in operatingMode.
    /// </summary>
    public class OperatingModeDialog : Form
    {
        private readonly ComboBox cmbMode;

        public OperatingMode operatingMode;

        public OperatingModeDialog()
        {
            Text = "选择运行模式";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 120);
            cmbMode = new ComboBox { Location = new Point(30, 25), Width = 240, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbMode.Items.AddRange(new object[] { OperatingMode.国内餐饮, OperatingMode.中式快餐, OperatingMode.火锅 });
            cmbMode.SelectedItem = ClientContext.Current.OperatingMode;
            if (cmbMode.SelectedIndex < 0) cmbMode.SelectedIndex = 0;
            Controls.Add(cmbMode);
            var btnOk = new Button { Text = "确定", Location = new Point(110, 75), Width = 80 };
            btnOk.Click += BtnOk_Click;
            var btnCancel = new Button { Text = "取消", Location = new Point(200, 75), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            operatingMode = (OperatingMode)cmbMode.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}
