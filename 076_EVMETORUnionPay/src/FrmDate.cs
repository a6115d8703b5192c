using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Asks the date of the original transaction for a refund (adapter 005), starting from the
    /// date the sale recorded; Result holds the date shown when the dialog closes.
    /// </summary>
    public class FrmDate : Form
    {
        public DateTime Result;

        private readonly DateTimePicker dtpDate = new DateTimePicker();

        public FrmDate(string bankName, DateTime oldDate)
        {
            Result = oldDate;
            Text = bankName;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 110);
            Controls.Add(new Label { Text = "原交易日期：", Location = new Point(20, 24), AutoSize = true });
            dtpDate.Format = DateTimePickerFormat.Short;
            dtpDate.Location = new Point(110, 20);
            dtpDate.Width = 160;
            dtpDate.Value = oldDate < DateTimePicker.MinimumDateTime ? DateTime.Now.Date : oldDate.Date;
            Controls.Add(dtpDate);
            Button btnOk = new Button { Text = "确定", Location = new Point(110, 65) };
            btnOk.Click += (s, e) => Close();
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            FormClosing += (s, e) => Result = dtpDate.Value.Date;
        }
    }
}
