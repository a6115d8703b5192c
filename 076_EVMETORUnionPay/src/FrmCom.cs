using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Asks for the COM port of the card terminal when pos.ini next to the program has none
    /// (adapters 130 and 161). OK keeps the chosen port number in com and writes it to pos.ini
    /// ([COM] com), so later calls read it from there; Cancel leaves the adapter without a port.
    /// </summary>
    public class FrmCom : Form
    {
        public int com;

        private readonly ComboBox cboCom = new ComboBox();

        public FrmCom()
        {
            Text = "金融POS机COM口";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(280, 110);
            Controls.Add(new Label { Text = "COM口：", Location = new Point(20, 24), AutoSize = true });
            cboCom.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCom.Location = new Point(90, 20);
            cboCom.Width = 160;
            for (int i = 1; i <= 16; i++)
            {
                cboCom.Items.Add("COM" + i);
            }
            cboCom.SelectedIndex = 0;
            Controls.Add(cboCom);
            Button btnOk = new Button { Text = "确定", Location = new Point(90, 65) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(175, 65), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            com = cboCom.SelectedIndex + 1;
            BankIniFileHelper.SetLocalSysParam("COM", "com", com.ToString(), Application.StartupPath + "\\pos.ini");
            DialogResult = DialogResult.OK;
        }
    }
}
