using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Microsoft.WinControls.Base;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 折扣录入窗体：按比例（折扣率 0-100%）或按金额录入折扣（Enter 确认，Esc 取消）
    /// </summary>
    public class FrmInputDiscount : FlatDialogBase
    {
        public Label lblTitle = new Label();
        public RadioButton rbPrecent = new RadioButton();
        public RadioButton rbAmount = new RadioButton();
        public TextBox txtValue = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmInputDiscount() : this("折扣")
        {
        }

        public FrmInputDiscount(string _title)
        {
            this.Size = new Size(440, 320);
            lblTitle.Text = _title;
            lblTitle.Font = new Font("微软雅黑", 15F);
            lblTitle.SetBounds(20, 20, 380, 36);
            rbPrecent.Text = "按比例(%)";
            rbPrecent.Checked = true;
            rbPrecent.SetBounds(20, 65, 150, 30);
            rbAmount.Text = "按金额";
            rbAmount.SetBounds(190, 65, 150, 30);
            txtValue.Font = new Font("微软雅黑", 18F);
            txtValue.TextAlign = HorizontalAlignment.Right;
            txtValue.SetBounds(20, 105, 380, 40);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 160, 380, 30);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(170, 215, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(290, 215, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { lblTitle, rbPrecent, rbAmount, txtValue, lblNote, btnConfirm, btnCancel });
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        /// <summary>折扣方式：按比例或按金额</summary>
        public DiscountMode DiscountMode { get; private set; }

        /// <summary>折扣率（按比例时 0-100）或金额</summary>
        public decimal Value { get; private set; }

        /// <summary>
        /// 确认：按比例时须在 0-100 之间，按金额时不能为负数
        /// </summary>
        public void Save()
        {
            decimal value;
            if (!decimal.TryParse(txtValue.Text.Trim(), out value) || value < 0M)
            {
                lblNote.Text = "请输入正确的数字！";
                return;
            }
            if (rbPrecent.Checked && value > 100M)
            {
                lblNote.Text = "折扣率必须在0-100之间！";
                return;
            }
            DiscountMode = rbPrecent.Checked ? DiscountMode.Precent : DiscountMode.Amount;
            Value = value;
            DialogResult = DialogResult.OK;
        }
    }
}
