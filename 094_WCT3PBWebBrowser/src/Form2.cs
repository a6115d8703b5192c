using System;
using System.Drawing;
using System.Windows.Forms;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// 扫码点单确认窗口：显示本桌待确认的订单，可确认下单、修改或取消。
    /// 参数取自Content（BootUp.Open设置），结果放在ReturnData。
    /// </summary>
    public class Form2 : Form
    {
        private PBWebBrowserProxy m_proxy = new PBWebBrowserProxy();
        private ListView m_list;
        private Label m_lblInfo;

        /// <summary>
        /// 最后一次操作的结果（APIResult）
        /// </summary>
        public object ReturnData { get; set; }

        public Form2()
        {
            this.Text = "扫码点单";
            this.Size = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;

            m_lblInfo = new Label() { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
            m_list = new ListView() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            m_list.Columns.Add("菜品", 260);
            m_list.Columns.Add("数量", 100);
            m_list.Columns.Add("单价", 100);

            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 48, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(CreateButton("关闭", (s, e) => this.Close()));
            buttons.Controls.Add(CreateButton("取消订单", (s, e) => Finish(m_proxy.CancelCacheConfimOrder(Content.baseUrl, Content.websocketurl, TenantId, BranchId, Content.tableno))));
            buttons.Controls.Add(CreateButton("修改", (s, e) => { m_proxy.EditCacheConfimOrder(Content.baseUrl, Content.websocketurl, TenantId, BranchId, Content.tableno, Content.empno); LoadOrder(); }));
            buttons.Controls.Add(CreateButton("确认下单", (s, e) => Finish(m_proxy.ConfimOrder(Content.baseUrl, Content.websocketurl, TenantId, BranchId, Content.tableno, Content.empno))));

            this.Controls.Add(m_list);
            this.Controls.Add(m_lblInfo);
            this.Controls.Add(buttons);
            this.Load += (s, e) => LoadOrder();
        }

        private long TenantId { get { return Convert.ToInt64(Content.shopid); } }

        private long BranchId { get { return Convert.ToInt64(Content.branchno); } }

        private Button CreateButton(string text, EventHandler click)
        {
            Button button = new Button() { Text = text, Width = 110, Height = 36 };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 读取本桌待确认的订单
        /// </summary>
        private void LoadOrder()
        {
            m_list.Items.Clear();
            APIResult result = m_proxy.GetCacheConfimOrder(Content.baseUrl, TenantId, BranchId, Content.tableno);
            ScanCodeOrderMasterModel order = result.Data as ScanCodeOrderMasterModel;
            if (order == null)
            {
                m_lblInfo.Text = string.IsNullOrEmpty(result.Msg) ? string.Format("桌台[{0}]没有待确认的订单", Content.tableno) : result.Msg;
                return;
            }
            m_lblInfo.Text = string.Format("桌台:{0}  单号:{1}  人数:{2}  金额:{3}", order.tableno, order.orderno, order.personnum, order.total_cost);
            if (order.Details == null)
                return;
            foreach (ScanCodeOrderDetailModel detail in order.Details)
            {
                m_list.Items.Add(new ListViewItem(new string[] { detail.item_name, Convert.ToString(detail.ordernum), Convert.ToString(detail.saleprice) }));
            }
        }

        /// <summary>
        /// 确认或取消后记下结果；成功则关闭窗口
        /// </summary>
        private void Finish(APIResult result)
        {
            ReturnData = result;
            if (!string.IsNullOrEmpty(result.Msg))
            {
                MessageBox.Show(result.Msg);
            }
            if (result.State)
            {
                this.Close();
            }
        }
    }
}
