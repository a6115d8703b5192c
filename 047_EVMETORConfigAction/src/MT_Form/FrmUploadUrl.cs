using System.Data;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using EVMETOR.DeliveryService;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 设置订单接收地址:显示本机外卖服务接收推单/退单的地址,供在外卖平台填写;
    /// 门店表有elm_branchno列时为饿了么地址,否则为美团地址
    /// </summary>
    public class FrmUploadUrl : Form
    {
        /// <summary>
        /// 主窗口的线上门店表
        /// </summary>
        public DataTable _dt;

        private readonly TextBox txtUrl = new TextBox();

        public FrmUploadUrl()
        {
            Text = "设置订单接收地址";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 200);
            txtUrl.Multiline = true;
            txtUrl.ReadOnly = true;
            txtUrl.Dock = DockStyle.Fill;
            Controls.Add(txtUrl);
            Load += (s, e) => txtUrl.Text = GetUrls();
        }

        public FrmUploadUrl(DataTable dt)
            : this()
        {
            _dt = dt;
        }

        private string GetUrls()
        {
            string host = "http://" + Dns.GetHostName() + ":" + AppSetting.ServerPort + "/";
            string[] actions = _dt != null && _dt.Columns.Contains("elm_branchno")
                ? new[] { "ElemOrderPushCallback", "ElemOrderCancelCallback", "ElemReturnOrderPushCallback", "ElmOrderStatusChange" }
                : new[] { "OrderPushCallback", "OrderCancelCallback", "OrderRefundCallback", "OrderPartRefundCallback", "MTOrderStatusChange" };
            return host + string.Join("\r\n" + host, actions);
        }
    }
}
