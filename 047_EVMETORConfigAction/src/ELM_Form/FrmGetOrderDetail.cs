using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.DeliveryService.Services;
using Newtonsoft.Json;

namespace EVMETOR.ConfigAction.ELM_Form
{
    /// <summary>
    /// 获取饿了么餐厅订单:按订单编号经ElmOrderService.QueryElmOrder查询并显示订单明细
    /// </summary>
    public class FrmGetOrderDetail : Form
    {
        private readonly TextBox txtOrderNo = new TextBox();
        private readonly TextBox txtDetail = new TextBox();

        public string ElmBranchNo { get; private set; }

        public FrmGetOrderDetail(string elmBranchNo)
        {
            ElmBranchNo = elmBranchNo;
            Text = "订单明细";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            Controls.Add(new Label { Text = "订单编号", Location = new Point(12, 16), AutoSize = true });
            txtOrderNo.Location = new Point(80, 12);
            txtOrderNo.Width = 360;
            Controls.Add(txtOrderNo);
            var btnQuery = new Button { Text = "查询", Location = new Point(450, 10) };
            btnQuery.Click += btnQuery_Click;
            Controls.Add(btnQuery);
            txtDetail.Multiline = true;
            txtDetail.ReadOnly = true;
            txtDetail.ScrollBars = ScrollBars.Both;
            txtDetail.Location = new Point(12, 44);
            txtDetail.Size = new Size(616, 364);
            txtDetail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(txtDetail);
            AcceptButton = btnQuery;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string orderNo = txtOrderNo.Text.Trim();
            if (orderNo == "")
            {
                MessageBox.Show("订单编号不能为空！");
                return;
            }
            try
            {
                var order = new ElmOrderService().QueryElmOrder(ElmBranchNo, orderNo);
                txtDetail.Text = order == null ? "未查询到订单" : JsonConvert.SerializeObject(order, Formatting.Indented);
            }
            catch (Exception ex)
            {
                txtDetail.Text = ex.Message;
            }
        }
    }
}
