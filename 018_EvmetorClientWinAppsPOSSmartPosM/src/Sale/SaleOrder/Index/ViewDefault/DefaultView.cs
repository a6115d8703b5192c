/*
 * Lays out the sale-order screen as a detail panel on the left and an order list on the right, and
 * passes the form's calls on to them. Data loading and refresh go to the order list, and key
 * navigation goes to the detail panel. RefreshOrder stores a chosen order in the form's bean
 * before the detail redraws from it. InitFace must run before any of these calls, because the
 * child panels are null until then.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault
{
    public partial class DefaultView : UserControl
    {
        private FrmMain mainForm;
        public OrderList orderList;
        public Detail.Detail detail;
        private long m_lastIndex = -1L;

        public DefaultView(FrmMain _mainForm)
        {
            this.mainForm = _mainForm;
            InitializeComponent();
        }

        public void InitFace()
        {
            //load orders
            OrderList orderList = this.orderList = new OrderList(this.mainForm, this);
            orderList.Dock = DockStyle.Top;
            this.areaBrowser.Controls.Add(orderList);
            orderList.InitFace();

            //load detail
            Detail.Detail detail = this.detail = new Detail.Detail(this.mainForm, this);
            detail.Dock = DockStyle.Top;
            this.areaDetail.Controls.Add(detail);
            detail.InitFace();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Children docked Top keep their own height, so each resize copies the area's height
            // to them to fill it.
            if (this.detail != null && this.detail.Height != this.areaDetail.Height)
            {
                this.detail.Height = this.areaDetail.Height;
            }

            if (this.orderList != null && this.orderList.Height != this.areaBrowser.Height)
            {
                this.orderList.Height = this.areaBrowser.Height;
            }
        }

        public void InitData()
        {
            this.orderList.InitData();
        }

        public void LoadData()
        {
            this.orderList.LoadData();
        }

        public void StartRefresh()
        {
            this.orderList.StartRefresh();
        }

        public void StopRefresh()
        {
            this.orderList.StopRefresh();
        }

        public void ProcessKey(KeyEventArgs e)
        {
            this.detail.ProcessKey(e);
        }

        public void RefreshOrder(SaleOrderData _orderData)
        {
            // The bean must hold the new order first, because detail.RefreshOrder takes no
            // argument and reads it from there.
            this.mainForm.Bean.OrderData = _orderData;
            this.detail.RefreshOrder();
        }

        public void SetFocus()
        {
        }
    }
}
