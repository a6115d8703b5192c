using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Service.Device;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 钱箱设置：钱箱端口（CashBoxPort）与开箱指令（CashBoxInst），开钱箱（CashBoxProxy）时读取。
    /// </summary>
    public class FrmSet_CashBox : FrmSetBase
    {
        public ComboBox cmbPort = new ComboBox();
        public TextBox txtInstruction = new TextBox();
        public Button btnSave = new Button();
        public Button btnTest = new Button();

        public FrmSet_CashBox()
        {
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            var lblPort = new Label() { Text = "钱箱端口", TextAlign = ContentAlignment.MiddleRight, Font = font };
            var lblInstruction = new Label() { Text = "开箱指令", TextAlign = ContentAlignment.MiddleRight, Font = font };
            lblPort.SetBounds(20, 80, 110, 30);
            lblInstruction.SetBounds(20, 130, 110, 30);
            cmbPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPort.Items.AddRange(new object[] { "NONE", "COM1", "COM2", "COM3", "COM4", "LPT1", "USB" });
            cmbPort.Font = txtInstruction.Font = btnSave.Font = btnTest.Font = font;
            cmbPort.SetBounds(140, 80, 220, 30);
            txtInstruction.SetBounds(140, 130, 220, 30);
            btnSave.Name = "btnSave";
            btnSave.Text = "保存";
            btnSave.SetBounds(140, 190, 100, 42);
            btnTest.Name = "btnTest";
            btnTest.Text = "测试";
            btnTest.SetBounds(260, 190, 100, 42);
            btnSave.Click += buttons_click;
            btnTest.Click += buttons_click;
            this.Controls.AddRange(new Control[] { lblPort, cmbPort, lblInstruction, txtInstruction, btnSave, btnTest });

            CashBoxProxy proxy = new CashBoxProxy();
            cmbPort.SelectedItem = string.IsNullOrEmpty(proxy.CashPort) ? "NONE" : proxy.CashPort;
            txtInstruction.Text = string.IsNullOrEmpty(proxy.CashInit) ? "27,112,0,128,128" : proxy.CashInit;
        }

        private void buttons_click(object sender, EventArgs e)
        {
            switch ((sender as Control).Name)
            {
                case "btnSave":
                    CashBoxProxy proxy = new CashBoxProxy();
                    proxy.CashPort = cmbPort.Text;
                    proxy.CashInit = txtInstruction.Text.Trim();
                    proxy.Save();
                    SysUIAssistor.ShowPromptWithOffset("保存成功！");
                    break;
                case "btnTest":
                    var result = new CashBoxProxy().OpenCashBox();
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt("测试提示", result.ErrMessage);
                    }
                    break;
            }
        }
    }
}
