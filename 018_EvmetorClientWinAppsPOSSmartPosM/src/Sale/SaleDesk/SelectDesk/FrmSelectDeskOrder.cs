using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk
{
    /// <summary>
    /// 选桌时一桌多单的订单下拉：列出 OrderList，点选一单后以该订单为 sender 触发 AfterSelect 并收起
    /// </summary>
    public class FrmSelectDeskOrder : Form
    {
        public EventHandler AfterSelect;

        public ListBox lstOrders = new ListBox();

        public FrmSelectDeskOrder()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(260, 240);
            lstOrders.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lstOrders.Dock = DockStyle.Fill;
            lstOrders.ItemHeight = 30;
            lstOrders.DisplayMember = "OrderNo";
            lstOrders.Click += new EventHandler(this.lstOrders_Click);
            this.Controls.Add(lstOrders);
        }

        /// <summary>
        /// 可选的订单
        /// </summary>
        public List<SaleOrderData> OrderList { get; set; } = new List<SaleOrderData>();

        /// <summary>
        /// 按 OrderList 重新列出订单
        /// </summary>
        public void RefreshData()
        {
            lstOrders.Items.Clear();
            foreach (var order in OrderList)
            {
                lstOrders.Items.Add(order);
            }
        }

        private void lstOrders_Click(object sender, EventArgs e)
        {
            var order = lstOrders.SelectedItem as SaleOrderData;
            if (order == null)
                return;
            AfterSelect?.Invoke(order, e);
            this.Visible = false;
        }
    }
}
