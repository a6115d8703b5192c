/*
 * Shows a dialog where the operator picks a desk area, then one or more desks, and optionally an
 * order already on a desk. It returns ResultDeskList and ResultOrder when the dialog closes with
 * OK. OnLoad first builds the area list, desk list and order popup, then applies any preset order
 * or desk data, and loads the areas last. Picking an area reloads the desk list, and an order
 * picked in the popup is stored in txtOrder.Tag. On confirm, GetDeskOrder reuses that order or
 * builds a new one with a number fetched from the proxy. Callers must set BeforeLoadDesk, DateNow
 * and Timetype before the form loads, because they are copied into the desk list only at that
 * point.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DropDownIcon;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk
{
    /// <summary>
    /// 选定桌台与订单
    /// </summary>
    public partial class FrmSelectDesk : FrmBase
    {
        #region 字段

        /// <summary>
        /// Used only by GetDeskOrder, to fetch the next order number when a new order has to be
        /// created.
        /// </summary>
        SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// 桌台区域列表
        /// </summary>
        public AreaList areaList;
        /// <summary>
        /// 桌台列表
        /// </summary>
        public SelectDeskList deskList;
        /// <summary>
        /// 选择订单
        /// </summary>
        public FrmSelectDeskOrder frmSelectOrder;
        /// <summary>
        /// 营业日期  开台用
        /// </summary>
        private string dateNow;
        /// <summary>
        /// 计算时点
        /// </summary>
        private string m_timetype;
        /// <summary>
        /// 选择桌台前执行
        /// </summary>
        public LoadDataHandler BeforeLoadDesk;
        #endregion

        #region 构造方法
        /// <summary>
        ///  选定桌台与订单
        /// </summary>
        public FrmSelectDesk()
        {
            InitializeComponent();
            Bean = new FrmSelectBean();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 营业日期  开台用
        /// </summary>
        public string DateNow
        {
            get { return dateNow; }
            set { dateNow = value; }
        }
        /// <summary>
        /// 计算时点
        /// </summary>
        public string Timetype
        {
            get { return m_timetype; }
            set { m_timetype = value; }
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        public FrmSelectBean Bean { get; set; }
        /// <summary>
        /// 调用者
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// 要显示的桌台列表(默认显示当前区域的所有引用)
        /// </summary>
        public List<DeskData> InitDeskList { get; set; }
        /// <summary>
        /// 选择桌台的方式
        /// </summary>
        public SelecteMode SelectMode { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public string WorkDate { get; set; }
        /// <summary>
        /// 营业时段
        /// </summary>
        public string TimeSegment { get; set; }
        /// <summary>
        /// 要设置的选择元素的名称
        /// </summary>
        public string SelectedDeskTitle
        {
            get
            {
                return lblSelectedDesk.Text;
            }
            set
            {
                this.lblSelectedDesk.Text = value;
                // Resizes the label to the measured text width plus 15 px of slack. The Graphics
                // object is disposed by the using block. Setting an empty title makes SetEnabled
                // hide the whole desk group on the next activation.
                using (Graphics g = this.CreateGraphics())
                {
                    this.lblSelectedDesk.Width = (int)g.MeasureString(value, this.lblSelectedDesk.Font).Width + 15;
                }
            }
        }
        /// <summary>
        /// 要设置的订单的名称
        /// </summary>
        public string SourceOrderTitle
        {
            get
            {
                return this.lblSourceOrder.Text;
            }
            set
            {
                this.lblSourceOrder.Text = value;
                using (Graphics g = this.CreateGraphics())
                {
                    this.lblSourceOrder.Width = (int)g.MeasureString(value, this.lblSourceOrder.Font).Width + 15;
                }
            }
        }
        /// <summary>
        /// 订单选择名称
        /// </summary>
        public string SelectedOrderTitle
        {
            get
            {
                return this.lblSelectedOrder.Text;
            }
            set
            {
                this.lblSelectedOrder.Text = value;
                using (Graphics g = this.CreateGraphics())
                {
                    this.lblSelectedOrder.Width = (int)g.MeasureString(value, this.lblSelectedOrder.Font).Width + 15;
                }
            }
        }
        /// <summary>
        /// 订单数据
        /// </summary>
        public SaleOrderData OrderData { get; set; }
        /// <summary>
        /// 选择订单列表中要隐藏的订单编号
        /// </summary>
        public string RemoveOrderNoWhenSelected { get; set; }
        /// <summary>
        /// 选定的桌台数据
        /// </summary>
        public List<DeskData> ResultDeskList { get; set; }
        /// <summary>
        /// 选定的订单数据
        /// </summary>
        public SaleOrderData ResultOrder { get; set; }
        #endregion

        #region 事件
        /// <summary>
        /// The order matters: InitFace creates areaList and deskList, and InitData uses both of
        /// them. Loading the areas last lets the area selection handler reach an existing desk
        /// list.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.InitFace();
            this.InitData();

            this.areaList.LoadData();

        }

        protected override void OnActivated(EventArgs e)
        {
            // Visibility is reapplied on every activation because the title properties may be
            // changed after the form has loaded.
            base.OnActivated(e);
            Refresh();
            this.SetEnabled();
        }

        /// <summary>
        ///  界面级快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_keyDown(object sender, KeyEventArgs e)
        {

            // These keys reach the form before child controls only because InitFace sets
            // KeyPreview. Enter runs the same Save path as the confirm button.
            switch (e.KeyCode)
            {
                case Keys.Enter: this.Save(); break;
                case Keys.Escape: this.DialogResult = DialogResult.Cancel; break;
            }

        }
        /// <summary>
        /// 选择桌台车区域后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void areaList_afterSelect(object sender, EventArgs e)
        {
            // The sender is the area data object rather than a control. A sender of any other type
            // gives null here, and the next line then throws.
            DeskAreaData area = sender as DeskAreaData;
            this.deskList.LoadData(area.AreaId);
        }
        /// <summary>
        ///  选择订单后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deskList_afterSelect(object sender, EventArgs e)
        {

            // This handler is wired to the order popup's AfterSelect. Storing the order in Tag is
            // what GetDeskOrder reads later, so the picked order is reused instead of a new one
            // being created.
            var _order = sender as SaleOrderData;
            this.txtOrder.Text = _order.OrderNo;
            this.txtOrder.Tag = _order;
        }

        /// <summary>
        /// 筛选订单按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            // Every dispatched button click is logged with the control's name and text.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]:{2}", (sender as Control).Name, (sender as Control).Text, "FrmSelectDesk"), GLogEnum.InterfaceEvent);

            // Dispatch uses the control's Name string, so renaming a control in the designer
            // silently stops its action. The paging buttons are wired to MouseClick; the others
            // are wired to MouseDown.
            switch ((sender as Control).Name)
            {
                case "btnConfirm":
                    this.Save();
                    break;

                case "btnClose":
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    break;

                case "btnPrevious":
                case "btnNext":
                    this.deskList.ScrollPage((sender as Control).Name == "btnPrevious" ? "previous" : "next");

                    break;
                case "btnOrder":
                    // Reloads the popup's data before it opens.
                    this.frmSelectOrder.RefreshData();
                    break;


            }


        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 为选择桌台订单设置列表数据
        /// </summary>
        /// <param name="_desk"></param>
        public void SetSelectOrderButtonSource(DeskData _desk)
        {
            // The list is recomputed from the desk only once InitFace has attached the popup.
            // Before that, the popup's existing list is used.
            if (btnOrder.PopupForm != null)
            {
                frmSelectOrder.OrderList = this.GetOrderSelectSource(_desk);
            }
            List<SaleOrderData> ls = frmSelectOrder.OrderList;
            // With 0 orders the text shows "无" and the drop-down is hidden. With 1 order the
            // desk's order number shows and no drop-down appears. With 2 or more the drop-down
            // appears so the operator can switch orders.
            if (ls.Count == 0)
            {
                this.txtOrder.Text = "无";
                this.btnOrder.Visible = false;
            }
            else if (ls.Count == 1)
            {
                this.btnOrder.Visible = false;
                txtOrder.Text = _desk.OrderData.OrderNo;
            }
            else
            {
                this.btnOrder.Visible = true;
                txtOrder.Text = _desk.OrderData.OrderNo;
            }
            if (ls.Count > 0)
            {
                // The first entry is the earliest by BillDate, because GetOrderSelectSource sorts
                // ascending. When the list is empty, Tag keeps whatever it held before.
                txtOrder.Tag = ls[0];
            }
            // This can hide btnOrder again when the selected-order title is empty, overriding the
            // visibility set above.
            this.SetEnabled();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {

            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.frm_keyDown);

            {
                //区域列表
                AreaList frm = areaList = new AreaList(this);
                // The area list is hosted in the top banner. Its AfterSelect callback drives the
                // desk list reload.
                frm.Caller = "select_desk";
                frm.Dock = DockStyle.Fill;
                frm.AfterSelect = new EventHandler(this.areaList_afterSelect);
                 bannerTop.Controls.Add(frm);
                frm.InitFace();
            }
            {
                //桌台列表
                SelectDeskList frm = deskList = new SelectDeskList(this);
                frm.Dock = DockStyle.Fill;
                // These values are copied at load time. Changing BeforeLoadDesk, DateNow or
                // Timetype afterwards does not reach the desk list.
                frm.BeforeLoadDesk = BeforeLoadDesk;
                frm.DateNow = dateNow;
                frm.Timetype = Timetype;
                bannerWork.Controls.Add(frm);
                frm.InitFace();
            }
            {
                // After this block, btnOrder.PopupForm is non-null. SetSelectOrderButtonSource
                // relies on that before it recomputes the order list.
                frmSelectOrder = new FrmSelectDeskOrder();
                this.frmSelectOrder.AfterSelect = new EventHandler(this.deskList_afterSelect);
                this.btnOrder.PopupForm = frmSelectOrder;
                this.btnOrder.PopupExtensionData.BackColor = Color.White;
                this.SetEnabled();
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // A preset order shows its number and is preselected in Tag. Save therefore returns it
            // unless the operator picks another one.
            if (this.OrderData != null)
            {
                this.txtSourceOrder.Text = OrderData.OrderNo;
                this.txtOrder.Tag = OrderData;
            }
            // The desk list and area list are reinitialised only when the caller supplied a
            // starting desk list.
            if (this.InitDeskList != null)
            {
                deskList.InitData();
                areaList.Refresh();
            }
        }

        /// <summary>
        /// 保存  点确定
        /// </summary>
        private void Save()
        {

            // With desks selected but no order obtained (for example, the order number fetch
            // failed), the dialog stays open. With no desks selected, ResultOrder is null and the
            // dialog still closes with OK and an empty list.
            ResultDeskList = deskList.GetData();
            ResultOrder = this.GetDeskOrder();
            if (ResultOrder == null && ResultDeskList.Count > 0)
            {
                return;
            }

            this.DialogResult = DialogResult.OK;
            return;
        }
        /// <summary>
        /// 由选择的桌台获取选择订单
        /// </summary>
        /// <returns></returns>
        private SaleOrderData GetDeskOrder()
        {
            // With no desks selected the result is null. Otherwise only the first selected desk is
            // used, both for a new order's DeskId and as its master desk.
            if (ResultDeskList.Count == 0)
            {
                return null;
            }
            DeskData deskData = ResultDeskList[0];
            SaleOrderData order = this.txtOrder.Tag as SaleOrderData;
            // A new order is built only when Tag holds no SaleOrderData. Its tenant and branch
            // come from the logged-in operator, and its date and time segment come from WorkDate
            // and TimeSegment.
            if (order == null)
            {
                order = new SaleOrderData();
                order.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                order.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                order.DeskId = deskData.DeskId;
                SQLResult<string> SQLOrdeNo = this.orderProxy.SelectNextOrderNo();
                // A non-empty error message means the order number could not be obtained. The
                // message is shown and null is returned, which keeps the dialog open in Save.
                if (!string.IsNullOrEmpty(SQLOrdeNo.ErrMessage))
                {
                    System.Windows.Forms.MessageBox.Show(SQLOrdeNo.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                order.OrderNo = SQLOrdeNo.Data;
                order.BillDate = this.WorkDate;
                order.TimeSegment = this.TimeSegment;
                order.State = OrderState.Order;
                deskData.IsMaster = "1";
                order.DeskList.Add(deskData);
                order.CreateTime= DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // This runs for both reused and new orders. It mutates the object held in Tag by
            // replacing the salesman with an empty one, setting the current operator and stamping
            // UpdateTime.
            order.SaleManData = new SaleManData();
            order.OperatorData = SysEnvironment.LoginData.OperatorData;
            order.UpdateTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return order;
        }
        /// <summary>
        /// 根据订单编号设置相关标题的显示
        /// </summary>
        private void SetEnabled()
        {
            // An empty source-order title hides both the label and its value. A non-empty one
            // gives the desk label 40 px of left padding, to separate it from the order group.
            if (lblSourceOrder.Text == "")
            {
                this.lblSourceOrder.Visible = false;
                this.txtSourceOrder.Visible = false;
            }
            else
            {
                this.lblSelectedDesk.Padding = new Padding(40, 8, 0, 0);
            }
            // The selected-order group, including the drop-down button, is hidden when its title
            // is empty. Otherwise it gets the same 40 px separation.
            if (this.lblSelectedOrder.Text == "")
            {
                this.lblSelectedOrder.Visible = false;
                this.txtOrder.Visible = false;
                this.btnOrder.Visible = false;
            }
            else
            {
                this.lblSelectedOrder.Padding = new Padding(40, 8, 0, 0);
            }
        }

        /// <summary>
        /// 根据桌台获取订单选择列表
        /// </summary>
        /// <param name="_desk"></param>
        public List<SaleOrderData> GetOrderSelectSource(DeskData _desk)
        {
            // A null desk yields an empty list, which SetSelectOrderButtonSource then shows as
            // "无".
            if (_desk == null)
            {
                return new List<SaleOrderData>();
            }
            // The desk's orders are filtered through GetChildList on OrderNo against
            // RemoveOrderNoWhenSelected with "!=". They are then sorted by BillDate in ascending
            // order, so index 0 is the earliest.
            return _desk.OrderList.GetChildList<SaleOrderData>("OrderNo", RemoveOrderNoWhenSelected, "!=").OrderBy(f => f.BillDate).ToList();
        }
        #endregion
    }
}
