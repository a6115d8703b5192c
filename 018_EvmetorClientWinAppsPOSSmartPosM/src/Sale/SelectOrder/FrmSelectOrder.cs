/*
 * Shows a dialog for picking a sale order to take: an order list fills the left pane and a detail
 * view fills the right, both created during load, with data loaded once the form is shown. Keys
 * drive it: Return confirms the selected row, F1 deletes through the detail view, Escape cancels,
 * and any other key goes to the order list. Confirming marks the order LockCheckOut and stores it
 * as Result. It then deletes the first LockCheckOut order the query returns for the tenant and
 * saves the selected order. OK is returned only when every step reports no error.
 */
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Linq;
using System.Windows.Forms;
using SysUIAssistor = Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.Common;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    public partial class FrmSelectOrder : FlatDialogBase
    {
        /// <summary>
        /// Shared with the processor, which takes this same instance as its proxy; UpdateTakeOrder
        /// uses it to select, delete and update.
        /// </summary>
        public SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy SaleOrderProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy();

        /// <summary>
        /// Set only in InitFace during OnLoad.
        /// </summary>
        public OrderList orderList;

        public Detail detail;
        public FrmSelectOrder()
        {
            InitializeComponent();

            processor = new FrmSelectOrderProcessor(this);

            // Lets the form's KeyUp see keys before the focused child control, so Return, F1 and
            // Escape work while the grid has focus.
            this.KeyPreview = true;

        }

        private FrmSelectOrderProcessor processor;


        /// <summary>
        /// Set by Confirm before the update runs, so it keeps the chosen order even when the update
        /// fails and the dialog stays open.
        /// </summary>
        public SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData Result { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Init();

        }

        private void form_keyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    //若没有订单，不允许执行后续操作
                    if (orderList.dg.Rows.Count == 0)
                    {
                        return;
                    }
                    this.Confirm();
                    break;
                case Keys.F1:
                    //若没有订单，不允许执行后续操作
                    if (orderList.dg.Rows.Count == 0)
                    {
                        return;
                    }
                    detail.Delete();
                    break;
                case Keys.Escape:
                    this.CloseWindow();
                    break;
                default:
                    if (this.orderList == null)
                    {
                        return;
                    }

                    this.orderList.ProcessKey(e.KeyCode);

                    break;
            }
            // Every key except Escape hands focus back to the order list; the empty-list returns
            // above skip this.
            if (e.KeyCode != Keys.Escape)
            {
                orderList.SetFocus();
            }
        }


        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED paints the form and its children double-buffered, reducing
                // flicker while the panels redraw.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        /// <summary>
        /// 激活窗体前激活控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            this.InitFace();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            OrderList orderList = this.orderList = new OrderList(this);
            orderList.Dock = DockStyle.Fill;
            this.areaLeft.Controls.Add(orderList);

            Detail detail = this.detail = new Detail(this);
            detail.Dock = DockStyle.Fill;
            this.areaRight.Controls.Add(detail);

            // Lets the newly added panes handle pending layout and paint messages before loading
            // continues.
            Application.DoEvents();

        }

        public void Confirm()
        {
            DataGridViewEx dg = orderList.dg;
            // The bound item of the current row; with no current cell, or an item that is not
            // SaleOrderData, nothing happens.
            var orderData = dg.CurrentCell != null ? dg.CurrentCell.OwningRow.DataBoundItem as SaleOrderData : null;
            if (orderData == null)
            {
                return;
            }

            //防止预解锁的单据
            orderData.State = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderState.LockCheckOut;
            Result = orderData;
            //更改取单
            var result = UpdateTakeOrder(orderData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage($"取单失败:{result.ErrMessage}");
                return;
            }

            // Closes the dialog with OK only after the update reported no error.
            DialogResult = DialogResult.OK;
        }
        public void CloseWindow()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void FrmSelectOrder_Shown(object sender, EventArgs e)
        {
            // Loading is deferred to Shown, so the empty dialog appears first.
            this.orderList.LoadData();
        }

        /// <summary>
        /// 更新取单
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        private Microsoft.Common.SQLResult<SaleOrderData> UpdateTakeOrder(SaleOrderData saleOrderData)
        {
            Microsoft.Common.SQLResult<SaleOrderData> result = new Microsoft.Common.SQLResult<SaleOrderData>();
            try
            {
                SaleOrderQuery saleOrderQuery = new SaleOrderQuery();
                saleOrderQuery.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                saleOrderQuery.State = SmartPosPro.LocalMode.BizCom.OrderState.LockCheckOut;
                // Looks up orders for the logged-in tenant that are already in LockCheckOut state.
                var data = SaleOrderProxy.Select(saleOrderQuery);
                if (!string.IsNullOrEmpty(data.ErrMessage))
                {
                    result.ErrMessage = data.ErrMessage;
                    return result;
                }
                if (data.Data != null && data.Data.Count > 0)
                {
                    // Only the first match is deleted; if the delete reports an error, the
                    // selected order is not saved.
                    result = SaleOrderProxy.Delete(data.Data.First());
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        return result;
                    }
                }
                // Saves the chosen order, which Confirm has already set to LockCheckOut.
                result = SaleOrderProxy.UpdateSaleOrderData(saleOrderData);
            }
            catch (Exception ex)
            {
                // Exceptions become ErrMessage, which Confirm shows as a failed take.
                result.ErrMessage = ex.Message;
            }

            return result;
        }
    }
}
