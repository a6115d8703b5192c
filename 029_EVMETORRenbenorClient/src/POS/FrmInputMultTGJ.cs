using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 团购券 (several group-buy vouchers in one payment): the cashier types each voucher's number
    /// and amount. DtTGQ keeps them (column 0 the number, column 1 the amount, as the pay screen
    /// writes one pay line per voucher), TotalMoney their sum, StrQNo the numbers; OK closes with
    /// DialogResult.OK.
    /// </summary>
    public class FrmInputMultTGJ : Form
    {
        private DataGridView dgvTGQ;
        private Button btnOK;
        private Button btnCancel;
        private DataTable _dtTGQ;

        public DataTable DtTGQ
        {
            get { return _dtTGQ; }
            set { _dtTGQ = value; dgvTGQ.DataSource = _dtTGQ; }
        }

        public decimal TotalMoney { get; private set; }

        public string StrQNo { get; private set; }

        public FrmInputMultTGJ()
        {
            Text = "团购券";
            ClientSize = new Size(420, 320);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            dgvTGQ = new DataGridView { Dock = DockStyle.Fill, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Panel plBottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btnOK = new Button { Text = "确定", Location = new Point(230, 8), DialogResult = DialogResult.None };
            btnCancel = new Button { Text = "取消", Location = new Point(320, 8), DialogResult = DialogResult.Cancel };
            plBottom.Controls.Add(btnOK);
            plBottom.Controls.Add(btnCancel);
            Controls.Add(dgvTGQ);
            Controls.Add(plBottom);
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;

            _dtTGQ = new DataTable();
            _dtTGQ.Columns.Add("券号");
            _dtTGQ.Columns.Add("金额");
            dgvTGQ.DataSource = _dtTGQ;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvTGQ.EndEdit();
            decimal total = 0;
            List<string> numbers = new List<string>();
            foreach (DataRow row in _dtTGQ.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                string no = SIString.TryStr(row[0]).Trim();
                decimal amt;
                if (no.Length == 0 || !decimal.TryParse(SIString.TryStr(row[1]), out amt) || amt <= 0)
                {
                    MessageBox.Show("请输入每张券的券号和金额！", Text);
                    return;
                }
                total += amt;
                numbers.Add(no);
            }
            if (numbers.Count == 0)
            {
                MessageBox.Show("请输入团购券！", Text);
                return;
            }
            TotalMoney = total;
            StrQNo = string.Join(",", numbers);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
