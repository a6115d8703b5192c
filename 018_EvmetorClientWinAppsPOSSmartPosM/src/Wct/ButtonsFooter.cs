using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct
{
    /// <summary>
    /// 确认订单的按键区：确认订单、取消订单、修改订单。确认或取消后对话框以 OK 关闭（桌台的待确认状态随之清除）。
    /// </summary>
    public class ButtonsFooter : UserControl
    {
        private FrmMain mainForm;
        private ButtonEx btnConfirm;
        private ButtonEx btnCancelOrder;
        private ButtonEx btnEdit;

        public ButtonsFooter(FrmMain _mainForm)
        {
            this.InitializeComponent();
            this.mainForm = _mainForm;
        }

        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Wct.ButtonsFooter", (sender as Control).Name, (sender as Control).Text), GLogEnum.PressEvent);
            string name = (sender as Control).Name;
            switch (name)
            {
                case "btnConfirm":
                    if (this.mainForm.ConfirmOrder())
                    {
                        this.mainForm.DialogResult = DialogResult.OK;
                    }
                    break;
                case "btnCancelOrder":
                    if (this.mainForm.CancelOrder())
                    {
                        this.mainForm.DialogResult = DialogResult.OK;
                    }
                    break;
                case "btnEdit":
                    // After the edit window closes the order is fetched again.
                    if (this.mainForm.EditOrder())
                    {
                        this.mainForm.processor.Select();
                    }
                    break;
            }
        }

        /// <summary>
        /// 修改订单须有已取到的订单；确认、取消在取数时也可直接操作
        /// </summary>
        public void SetEnabled()
        {
            this.btnEdit.Enabled = this.mainForm.Bean.OrderData != null;
        }

        private ButtonEx NewButton(string _name, string _text, int _left)
        {
            ButtonEx button = new ButtonEx();
            button.Name = _name;
            button.Text = _text;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            button.SetBounds(_left, 12, 150, 50);
            button.Click += new EventHandler(this.buttons_click);
            this.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnEdit = NewButton("btnEdit", "修改订单", 10);
            this.btnCancelOrder = NewButton("btnCancelOrder", "取消订单", 178);
            this.btnConfirm = NewButton("btnConfirm", "确认订单", 346);
            this.BackColor = Color.White;
            this.Name = "ButtonsFooter";
            this.Size = new Size(506, 75);
            this.ResumeLayout(false);
        }
    }
}
