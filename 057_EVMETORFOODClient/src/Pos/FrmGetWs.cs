using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 外送 (delivery): the customer, contact, address, phone, three notes and the change the
    /// courier takes, filled from the online order (WddCus*) or the member (VipInfo) when given.
    /// OK hands them back as RetSaleCust; Esc leaves IsCancel true.
    /// </summary>
    public class FrmGetWs : FrmChild
    {
        private TextBox txtName, txtMan, txtAddr, txtTel, txtOther1, txtOther2, txtOther3, txtChange;

        public t_rm_vip_info VipInfo { get; set; }
        public string WddCusName { get; set; }
        public string WddCusTel { get; set; }
        public string WddCusAddr { get; set; }
        public t_rm_salecust_send RetSaleCust { get; private set; }

        public FrmGetWs()
        {
            lbTitle.Text = Text = "外送";
            ClientSize = new Size(420, 400);
            txtName = AddField("客户名称：", 0);
            txtMan = AddField("联系人：", 1);
            txtAddr = AddField("地址：", 2);
            txtTel = AddField("电话：", 3);
            txtOther1 = AddField("备注1：", 4);
            txtOther2 = AddField("备注2：", 5);
            txtOther3 = AddField("备注3：", 6);
            txtChange = AddField("找零：", 7);
            Load += FrmGetWs_Load;
        }

        private TextBox AddField(string caption, int row)
        {
            plMain.Controls.Add(new Label { Text = caption, Location = new Point(20, 15 + row * 32), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(110, 12 + row * 32), Width = 260 };
            plMain.Controls.Add(txt);
            return txt;
        }

        private void FrmGetWs_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(WddCusName))
            {
                txtName.Text = txtMan.Text = WddCusName;
                txtTel.Text = WddCusTel;
                txtAddr.Text = WddCusAddr;
            }
            else if (VipInfo != null)
            {
                txtName.Text = txtMan.Text = VipInfo.vip_name;
                txtTel.Text = string.IsNullOrEmpty(VipInfo.mobile) ? VipInfo.vip_tel : VipInfo.mobile;
                txtAddr.Text = VipInfo.vip_add;
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (txtAddr.Text.Trim().Length == 0 || txtTel.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入地址和电话！", Text);
                return;
            }
            RetSaleCust = new t_rm_salecust_send
            {
                cust_name = txtName.Text.Trim(),
                cust_man = txtMan.Text.Trim(),
                cust_addr = txtAddr.Text.Trim(),
                cust_tel = txtTel.Text.Trim(),
                cust_other1 = txtOther1.Text.Trim(),
                cust_other2 = txtOther2.Text.Trim(),
                cust_other3 = txtOther3.Text.Trim(),
                take_change = SIString.TryDec(txtChange.Text)
            };
            base.btnOK_Click(sender, e);
        }
    }
}
