using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 订货 (taking an order for the lines on the screen): the customer, the pick-up date, a note
    /// and the deposit (at most the order's amount). OK hands them back as RetSaleflow; Esc leaves
    /// IsCancel true.
    /// </summary>
    public class FrmInputOrder : FrmChild
    {
        private readonly decimal _saleAmt;
        private TextBox txtCustNo, txtCustName, txtTel, txtAddr, txtMemo, txtOrderAmt;
        private DateTimePicker dtpOutDate;

        public t_rm_order_saleflow RetSaleflow { get; private set; }

        public FrmInputOrder(decimal saleAmt)
        {
            _saleAmt = saleAmt;
            lbTitle.Text = Text = string.Format("订货 (金额 {0})", saleAmt.ToString("0.00"));
            ClientSize = new Size(420, 330);
            txtCustNo = AddField("客户编号：", 0);
            txtCustName = AddField("客户名称：", 1);
            txtTel = AddField("电话：", 2);
            txtAddr = AddField("地址：", 3);
            plMain.Controls.Add(new Label { Text = "取货日期：", Location = new Point(20, 15 + 4 * 32), AutoSize = true });
            dtpOutDate = new DateTimePicker { Location = new Point(110, 12 + 4 * 32), Width = 260, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Value = DateTime.Now.AddDays(1) };
            plMain.Controls.Add(dtpOutDate);
            txtMemo = AddField("备注：", 5);
            txtOrderAmt = AddField("订金：", 6);
            txtOrderAmt.Text = "0.00";
        }

        private TextBox AddField(string caption, int row)
        {
            plMain.Controls.Add(new Label { Text = caption, Location = new Point(20, 15 + row * 32), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(110, 12 + row * 32), Width = 260 };
            plMain.Controls.Add(txt);
            return txt;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            decimal orderAmt = SIString.TryDec(txtOrderAmt.Text);
            if (orderAmt < 0 || orderAmt > _saleAmt)
            {
                MessageBox.Show("订金不能小于0，也不能大于订货金额！", Text);
                return;
            }
            if (txtCustName.Text.Trim().Length == 0 || txtTel.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入客户名称和电话！", Text);
                return;
            }
            RetSaleflow = new t_rm_order_saleflow
            {
                cust_no = txtCustNo.Text.Trim(),
                cust_name = txtCustName.Text.Trim(),
                cust_tel = txtTel.Text.Trim(),
                cust_addr = txtAddr.Text.Trim(),
                out_date = dtpOutDate.Value,
                memo = txtMemo.Text.Trim(),
                order_amt = orderAmt
            };
            base.btnOK_Click(sender, e);
        }
    }
}
