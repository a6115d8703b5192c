using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 上传订单：列出本机未上传的离线订单，点上传交给 DataExchangeProxy 上传到云端
    /// </summary>
    public class FrmUploadOrders : Form
    {
        public Label lblTitle = new Label();
        public ListView lvOrders = new ListView();
        public Label lblMessage = new Label();
        public Button btnUpload = new Button();
        public Button btnClose = new Button();

        public FrmUploadOrders()
        {
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(560, 460);

            lblTitle.Font = new Font("微软雅黑", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(20, 10, 520, 40);

            lvOrders.Font = font;
            lvOrders.View = View.Details;
            lvOrders.FullRowSelect = true;
            lvOrders.Columns.Add("单号", 220);
            lvOrders.Columns.Add("日期", 180);
            lvOrders.Columns.Add("金额", 100);
            lvOrders.SetBounds(20, 60, 520, 260);

            lblMessage.ForeColor = Color.Red;
            lblMessage.SetBounds(20, 330, 520, 40);

            btnUpload.Font = font;
            btnUpload.Text = "上传";
            btnUpload.FlatStyle = FlatStyle.Flat;
            btnUpload.SetBounds(140, 390, 120, 46);
            btnUpload.Click += new EventHandler(this.btnUpload_Click);

            btnClose.Font = font;
            btnClose.Text = "关闭";
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.SetBounds(300, 390, 120, 46);
            btnClose.Click += (s, e) => this.Close();

            this.Controls.Add(lblTitle);
            this.Controls.Add(lvOrders);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnUpload);
            this.Controls.Add(btnClose);

            LoadOrders();
        }

        /// <summary>
        /// 本机未上传的离线订单
        /// </summary>
        public List<OfflineOrderData> Orders { get; private set; } = new List<OfflineOrderData>();

        /// <summary>
        /// 读取未上传的离线订单
        /// </summary>
        public void LoadOrders()
        {
            var query = new OfflineOrderQuery
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                Status = (int)UploadState.None,
                IsAscOrderBy = "1"
            };
            var result = new OfflineOrderProxy().Select(query);
            Orders = result.Data ?? new List<OfflineOrderData>();
            lvOrders.Items.Clear();
            foreach (var order in Orders)
            {
                lvOrders.Items.Add(new ListViewItem(new[] { order.OrderNo, order.BillDate, order.SaleAmount.ToString("0.00") }));
            }
            lblTitle.Text = string.Format("上传订单（未上传 {0} 单）", Orders.Count);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                lblMessage.Text = result.ErrMessage;
            }
        }

        /// <summary>
        /// 上传全部未上传的订单，返回出错信息（空表示成功）
        /// </summary>
        public string Upload()
        {
            return new DataExchangeProxy().UploadOrderByBillNo(string.Empty).ErrMessage;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            btnUpload.Enabled = btnClose.Enabled = false;
            lblMessage.Text = "正在上传...";
            Task.Factory.StartNew(() => Upload()).ContinueWith(t =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    btnUpload.Enabled = btnClose.Enabled = true;
                    LoadOrders();
                    lblMessage.Text = string.IsNullOrEmpty(t.Result) ? "上传完成" : t.Result;
                }));
            });
        }
    }
}
