using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 数字录入窗体：提示语，录入最小值与最大值之间、不超过指定小数位的数字（Enter 确认，Esc 取消）
    /// </summary>
    public class FrmInputNumeric : FlatDialogBase
    {
        public Label lblPrompt = new Label();
        public TextBox txtValue = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmInputNumeric()
        {
            this.Size = new Size(440, 290);
            MinValue = 0M;
            MaxValue = 999999M;
            DecimalPlace = 2;
            IsDynamicShowPrompt = true;
            lblPrompt.Font = new Font("微软雅黑", 15F);
            lblPrompt.SetBounds(20, 20, 380, 36);
            txtValue.Font = new Font("微软雅黑", 18F);
            txtValue.TextAlign = HorizontalAlignment.Right;
            txtValue.SetBounds(20, 70, 380, 40);
            lblNote.ForeColor = Color.Gray;
            lblNote.SetBounds(20, 125, 380, 40);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(170, 190, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(290, 190, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { lblPrompt, txtValue, lblNote, btnConfirm, btnCancel });
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        /// <summary>提示语</summary>
        public string Prompt { get { return lblPrompt.Text; } set { lblPrompt.Text = value; } }

        /// <summary>固定的说明（IsDynamicShowPrompt 为 false 时显示）</summary>
        public string MustPrompt { get; set; }

        /// <summary>按最小值、最大值显示录入范围的说明</summary>
        public bool IsDynamicShowPrompt { get; set; }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        /// <summary>允许的小数位数</summary>
        public int DecimalPlace { get; set; }

        /// <summary>值为 0 时在录入框中显示 0</summary>
        public bool IsShowZero { get; set; }

        /// <summary>录入的值（打开前为初始值）</summary>
        public decimal Value { get; set; }

        private string RangeNote
        {
            get { return string.Format("说明：必须输入{0}-{1}之间的值", MinValue.ToString("0.####"), MaxValue.ToString("0.####")); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblNote.ForeColor = Color.Gray;
            lblNote.Text = IsDynamicShowPrompt ? RangeNote : MustPrompt;
            txtValue.Text = (Value == 0M && !IsShowZero) ? "" : Value.ToString("0.####");
            txtValue.SelectAll();
            txtValue.Focus();
        }

        /// <summary>
        /// 确认：须为数字，在最小值与最大值之间，小数位不超过 DecimalPlace
        /// </summary>
        public void Save()
        {
            decimal value;
            string text = txtValue.Text.Trim();
            if (!decimal.TryParse(text, out value))
            {
                ShowNote("请输入正确的数字！");
                return;
            }
            if (value < MinValue || value > MaxValue)
            {
                ShowNote(IsDynamicShowPrompt || string.IsNullOrEmpty(MustPrompt) ? RangeNote : MustPrompt);
                return;
            }
            if (Math.Round(value, DecimalPlace) != value)
            {
                ShowNote(string.Format("最多输入{0}位小数！", DecimalPlace));
                return;
            }
            Value = value;
            DialogResult = DialogResult.OK;
        }

        private void ShowNote(string _note)
        {
            lblNote.ForeColor = Color.Red;
            lblNote.Text = _note;
            txtValue.SelectAll();
        }
    }
}
