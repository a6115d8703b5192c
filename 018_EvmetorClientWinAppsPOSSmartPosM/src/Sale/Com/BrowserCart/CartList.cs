/*
 * Shows one sale order's items in a custom list grid, with a paging footer and an amount summary,
 * and lets the operator act on the current item: serve-now and hurry kitchen requests, returns,
 * discounts, gifts and undoing gifts, changing a weighed quantity, and moving an item to another
 * order. ShowData is the entry point. It stores the order in m_orderData, binds its ItemList to
 * dg, and refreshes the summary, the second screen and the customer display. Clicks in the grid go
 * through dg_afterCellMouseDownClick, which shows or hides the button strip under the current row,
 * and through dg_buttonClick, which dispatches by button name to the item actions. Each action
 * edits m_orderData or a copy of it, sends the result through SaleOrderProxy, prints kitchen
 * tickets through PrintItem, then raises AfterDataSourceChanged and redraws. The actions read
 * their item from the grid's current row or cell, so one must exist when they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Microsoft.WinControls.Default.FlashPanel;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.BrowserCart
{
    /// <summary>
    /// User control built from the grid dg, a footer holding the paging labels, summaryPanel and
    /// the flash panel, and an empty-cart label. The designer layout comes from
    /// InitializeComponent, and the runtime grid styling is applied in OnLoad.
    /// </summary>
    public class CartList : UserControl
    {
        /// <summary>
        /// The order last passed to ShowData. Every item action reads it. When it is null or has no
        /// items, the cart shows as empty.
        /// </summary>
        private SaleOrderData m_orderData;

        public EventHandler AfterCurrentRowChanged;
        /// <summary>
        /// Raised after each successful item change, with the order as sender. After a return or
        /// delete, the sender is the edited copy rather than m_orderData.
        /// </summary>
        public EventHandler AfterDataSourceChanged;
        /// <summary>
        /// BeforeButtonClick and AfterButtonClick surround the dispatch in dg_buttonClick, with the
        /// clicked Button as sender and null arguments. AfterButtonClick is skipped when the action
        /// throws.
        /// </summary>
        public EventHandler BeforeButtonClick;
        public EventHandler AfterButtonClick;
        /// <summary>
        /// Forwards the grid's CurrentRowOffsetVisibleChanged, which fires when the strip under the
        /// current row is shown or hidden.
        /// </summary>
        public EventHandler AfterCurrentRowEc;

        /// <summary>
        /// Shared proxy used by SetDiscount's order update, SetQuantity, UpdateProgressState and
        /// the transfer. Several other actions create their own SaleOrderProxy instead.
        /// </summary>
        SaleOrderProxy orderProxy = new SaleOrderProxy();
        /// <summary>
        /// Row index of the last click handled by SetGridOffsetHeightVisible. The value -1 means no
        /// row is remembered, so the next click opens the strip instead of toggling it. ShowData
        /// and ClearStatus reset it.
        /// </summary>
        int m_lastRowIndex = -1;
        /// <summary>
        /// Default header text: 7 spaces, the dish label, 40 spaces, the quantity label, 6 spaces
        /// and the amount label. The spacing lines the three labels up over the name, quantity and
        /// amount, which are all drawn inside the single ItemName column.
        /// </summary>
        string m_columnHeader = "".PadLeft(7) + "菜品" + "".PadLeft(40) + "数量" + "".PadLeft(6) + "金额";

        public CartList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value "saleOrder" changes behaviour in four places. ProcessKey ignores keys unless
        /// dg has focus, ShowData does not take focus, SetGridStyle leaves SuppressKeyPress unset,
        /// and SetCellItems does not create the serve-now button. Set it before OnLoad so that the
        /// column setup sees it.
        /// </summary>
        public string Caller { get; set; }

        public SaleOrderData CurrentOrder { get { return m_orderData; } }

        public object CallObject { get; set; }

        public string WorkDate { get; set; }

        public string TimeSegment { get; set; }

        /// <summary>
        /// The item bound to the current grid row. dg.CurrentRow must not be null when this is
        /// read. The transfer helpers use it to pick the item being moved.
        /// </summary>
        public SaleItemData SaleItemData { get { return dg.CurrentRow.DataBoundItem as SaleItemData; } }

        /// <summary>
        /// Header text for the ItemName column. SetGridStyle reads it at load, and an empty value
        /// hides the header row there. A value assigned after load does not reach the grid until
        /// SetGridStyle runs again.
        /// </summary>
        public string ColumnHeader
        {
            get { return m_columnHeader; }
            set { m_columnHeader = value; }
        }

        #region 界面事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace rebuilds the columns and styles first, so SetEnabled then reads row counts
            // and the visible range from the configured grid.
            InitFace();
            SetEnabled();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Centres lblEmpty vertically, then raises it by 60 pixels. At the designer height of
            // 382 with a 33-pixel label: (382 - 33) / 2 - 60 = 174 - 60 = 114.
            lblEmpty.Top = ((this.Height - lblEmpty.Height) / 2)-60;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // dg is docked to the top of bannerWork, so its height has to be set to match the work
            // area by hand. The equality check avoids reassigning a height that has not changed.
            if (dg.Height == bannerWork.Height)
                return;
            dg.Height = bannerWork.Height;
        }

        // 点击单元格图标事件
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Header clicks arrive with a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;

            string action = "";
            int index = e.RowIndex;
            bool isAlwaysVisible = false;
            // A click on any button other than return keeps the strip open when the same row is
            // clicked again. For return, SetGridOffsetHeightVisible closes the strip.
            if (_button != null)
            {
                action = _button.Name;
                isAlwaysVisible = _button.Name != "return";
            }

            if (e.ColumnIndex >= 0)
            {
                // A click on the name column opens the quantity editor. SetQuantity returns at
                // once unless the order comes from a weighing machine and the item is a weight
                // item.
                if (dg.Columns[e.ColumnIndex].Name == "ItemName")
                    SetQuantity();

            }

            // Runs for every body click, after any quantity edit, so the strip and the current
            // cell are updated even when no button was hit.
            SetGridOffsetHeightVisible(action, index, isAlwaysVisible);
        }

        // 点击按钮事件
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // Logs the caller, the button name and the button text before any checks run.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "CartList.dg_buttonClick", _button.Name, _button.Text), GLogEnum.cltAction);

            try
            {
                // The action runs only if the current row is still the one that was current when
                // the press began. A press that moved the selection to another row only selects
                // that row.
                if (dg.CurrentCell.RowIndex != _lastCurrentIndex)
                    return;

                //连接主收银失败时阻止操作
                if (!DataSyncProxy.TryConnect())
                {
                    SysUIAssistor.ShowPromptWithOffset("连接主收银失败");
                    return;
                }

                if (BeforeButtonClick != null)
                    BeforeButtonClick(_button, null);

                // The names handled here are the same strings passed as the action to
                // CreateCellButtonItem. An unmatched name still raises both surrounding events.
                switch (_button.Name)
                {
                    case "wakeup":
                        WakeUp();
                        break;
                    case "urge":
                        Urge();
                        break;
                    case "discount":
                        Discount();
                        break;
                    case "reward":
                        RewardItem();
                        break;
                    case "cancelReward":
                        CancelRewardItem();
                        break;
                    case "return":
                        ReturnItem();
                        break;
                }

                if (AfterButtonClick != null)
                    AfterButtonClick(_button, null);
            }
            catch (Exception ex)
            {
                // Any exception from an action ends the click with its message shown, and
                // AfterButtonClick is not raised.
                SysUIAssistor.ShowMessage(ex.Message, true);
            }
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void dg_currentRowOffsetVisibleChanged(object sender, EventArgs e)
        {
            if (AfterCurrentRowEc != null)
                AfterCurrentRowEc(sender, e);
        }

        private void dg_dataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancels every grid data error here, so a bad cell value never reaches the operator
            // as an error.
            e.Cancel = true;
        }

        // 加载所有桌台前
        private void frmSelectDeskList_beforeLoadDesks(object _sender, string _action, object _data)
        {
            (_data as DeskQuery).BillDate = this.WorkDate;
            (_data as DeskQuery).TimeSegment = this.TimeSegment;
            (_data as DeskQuery).State = DeskState.Undefined;
        }


        //按键事件
        private void buttons_click(object sender, EventArgs e)
        {
            // After a page move, SetEnabled recomputes which paging labels are enabled from the
            // new visible range.
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    dg.PageUp();
                    break;
                case "btnNext":
                    dg.PageDown();
                    break;
            }
            SetEnabled();
        }
        #endregion
        #region 控制键盘

        // 键盘事件导航
        public void ProcessKey(KeyEventArgs e)
        {
            // With the saleOrder host, keys reach the grid only while it has focus. Other hosts
            // forward keys unconditionally.
            if (Caller == "saleOrder" && !dg.Focused)
                return;

            // Hides the button strip before moving, so it does not appear under the newly selected
            // row.
            dg.CurrentRowOffsetHeightVisible = false;

            switch (e.KeyCode)
            {
                case Keys.Up:
                    dg.SkipUp(); break;

                case Keys.Down:
                    dg.SkipDown(); break;

                case Keys.PageUp:
                    dg.PageUp(); break;

                case Keys.PageDown:
                    dg.PageDown(); break;
            }
            // Moves the second screen's highlight to the new current row when that screen is open.
            // The index check skips a row that is out of range.
            if (FrmSecondScreen.Frm != null)
            {
                if (dg.CurrentRow.Index < 0 || dg.CurrentRow.Index >= dg.RowCount)
                    return;

                var sid = dg.CurrentRow.DataBoundItem as SaleItemData;
                FrmSecondScreen.Frm.ItemFocus(sid, dg.CurrentRow.Index);
            }
            SetEnabled();
        }
        #endregion
        #region 数据处理

        // 加载订单明细数据
        public void ShowData(SaleOrderData _orderData)
        {
            // State is reset before the empty check, so an empty order also forgets the last
            // clicked row and hides the strip.
            m_orderData = _orderData;
            m_lastRowIndex = -1;
            dg.CurrentRowOffsetHeightVisible = false;

            // A null order, a null list and an empty list all unbind the grid and clear the
            // summary. SetEnabled then shows lblEmpty because no rows remain.
            if (_orderData == null || _orderData.ItemList == null || _orderData.ItemList.Count == 0)
            {
                dg.DataSource = null;
                summaryPanel.ShowData((SaleOrderData)null, dg);
                SetEnabled();
                return;
            }

            // Recomputes the items' assist data before binding. RefreshSummary does the same after
            // in-place edits.
            SaleOrderTool.ResetAssistData(_orderData.ItemList);

            dg.SetBindSource(_orderData.ItemList);

            dg.Refresh();
            CalculateSummary();

            // Selects the first cell of the first displayed row, so the actions have a current row
            // right after loading.
            if (dg.Rows.Count > 0)
                dg.CurrentCell = dg.Rows[dg.FirstDisplayedCell.RowIndex].Cells[0];

            if (Caller != "saleOrder")
                dg.Focus();

            SetEnabled();

            if (FrmSecondScreen.Frm != null)
                FrmSecondScreen.Frm.RefreshUI(_orderData, false);
            // Sends the order total to the customer display formatted as "0.##", so 12.50 is shown
            // as "12.5" and 12.00 as "12".
            CustDisplayProxy.ShowToCustDisppay(0, "", "", "", _orderData.SaleAmount.ToString("0.##"));
        }
        #endregion
        #region 交互功能

        // 汇总已点菜
        private void CalculateSummary()
        {
            // The summary panel reads both the order and the grid.
            summaryPanel.ShowData(m_orderData, dg);
        }

        // 设置菜品备注
        public void SetDescription()
        {
            string des = "";

            if (SysUIAssistor.ShowInputDescription("请输入单品备注信息：", ref des, 521, 335) != DialogResult.OK)
                return;

            SetEnabled();
        }

        // 打折
        public void SetDiscount(DiscountMode _discountMode, decimal _value)
        {
            // The item comes from the current row and must be non-null. Callers outside this class
            // have to make sure a row is selected.
            var order = m_orderData;
            var item = dg.CurrentRow.DataBoundItem as SaleItemData;
            var orderProxy = new SaleOrderProxy();

            // Gift items, and items whose default option does not have IsAllowDiscount "Y", are
            // rejected before any price change.
            if (item.DiscountReason == DiscountReason.Reward)
            {
                SysUIAssistor.ShowPrompt("提示", "赠送菜品不允许折扣");
                return;
            }

            if (item.ItemData.DefaultOptionData.IsAllowDiscount != "Y")
            {
                SysUIAssistor.ShowPrompt("提示", "菜品不允许手工折扣");
                return;
            }
            var r = new SQLResult<bool>();
            // With the single-item discount grant, SetSaleItemDiscountPrice applies the discount
            // within the operator's DiscountLimitAmount. Without the grant, r is marked with
            // ErrKey "nogrant" and carries the requested value in Tag, which sends the flow into
            // the authorization branch below.
            if (SysEnvironment.LoginData.OperatorData.GrantOption.DiscountOne)
            {
                r = SaleOrderTool.SetSaleItemDiscountPrice(item, _discountMode, _value, SysEnvironment.LoginData.OperatorData.DiscountLimitAmount);
            }
            else
            {
                r.ErrKey = "nogrant";
                r.Tag = _value;
            }
            if (!string.IsNullOrEmpty(r.ErrMessage))
            {
                MessageBox.Show(r.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string operCode = "";

            // Authorization branch, used when the grant is missing or the limit check returns
            // "nogrant". A supervisor confirms through FrmGaveAuthority, the discount is reapplied
            // with the requested value as its limit, and the supervisor's code is kept for the
            // log.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DiscountOne || r.ErrKey == "nogrant")
            {
                // Tag is cut at the decimal point before short.Parse, so a Tag of 85.5 gives "85"
                // and a limit of 85.
                string lsvalue = r.Tag + "";

                if (lsvalue.IndexOf('.') > 0)
                    lsvalue = lsvalue.Split('.')[0];

                FrmGaveAuthority fr = new FrmGaveAuthority(PosOperatorGrant.DishDiscount, short.Parse(lsvalue));
                if (SysUIAssistor.ShowMaskFlatDialog(fr) != DialogResult.OK)
                    return;

                operCode = fr.OperCode;

                r = SaleOrderTool.SetSaleItemDiscountPrice(item, _discountMode, _value, short.Parse(lsvalue));

                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    MessageBox.Show(r.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // Mobile orders go through DiscountItem, where an error is shown and the method
            // carries on to the log and the redraw. Other orders are saved with Update, and an
            // error there ends the method.
            if (order.FromType == OrderFromType.Mobile)
            {
                // 调用折扣手机接口
                var r1 = orderProxy.DiscountItem(order, item);
                if (!string.IsNullOrEmpty(r1.ErrMessage))
                {
                    MessageBox.Show(r1.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // 更新订单

                var r1 = orderProxy.Update(order);
                if (!string.IsNullOrEmpty(r1.ErrMessage))
                {
                    MessageBox.Show(r1.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The log line records the item, the mode (amount, or ratio with its percentage), the
            // discounted SaleRealAmount and the authorizing code if there was one.
            SpecialOperLogService.WriteSpecialOperLog(
             $"扫码点餐-订单-菜品：“{item.ItemName}”,{($"{(_discountMode == DiscountMode.DiscountAmount ? "按金额折让" : $"按比例折让，折让比例：{ _value}%")}")},折让后金额：{item.SaleRealAmount.ToString("#.##")}元",
             order?.OrderNo, LogAction.Discount, operCode);

            // Listeners are told first. Then the grid redraws, and RefreshSummary recomputes the
            // assist data and the totals.
            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(order, null);
            dg.Refresh();
            RefreshSummary();
        }
        #endregion

        // 根据连接设置表格按钮状态
        public void SetEnabled()
        {
            // The local dg shadows the field. The method reads only the grid's current state.
            var dg = this.dg;

            // The paging labels follow the visible range. With 10 rows and rows 0 to 5 visible,
            // previous is disabled (the first visible row is 0) and next is enabled (5 < 9).
            btnPrevious.Enabled = dg.FirstVisibleRowIndex > 0;
            btnNext.Enabled = dg.EndVisibleRowIndex < dg.Rows.Count - 1;

            lblEmpty.Visible = dg.Rows.Count == 0;

            // 关闭按钮操作栏
            if (m_orderData != null)
            {
                // Only mobile orders change the strip here. Initial, Ordered, Invalid and Update
                // hide the buttons and set the strip height to 0. Committed shows them at height
                // 40. Other states, and orders from other sources, leave the current setting.
                if (m_orderData.FromType == OrderFromType.Mobile)
                {
                    if (m_orderData.State == OrderState.Initial || m_orderData.State == OrderState.Ordered || m_orderData.State == OrderState.Invalid || m_orderData.State == OrderState.Update)
                    {
                        SetCellItemEnable(false);
                    }
                    else if (m_orderData.State == OrderState.Committed)
                    {
                        SetCellItemEnable(true);
                    }
                }

            }
        }

        /// <summary>
        /// 控制cell显示按钮是否可用
        /// </summary>
        /// <param name="_value">true:可用 false:不可用</param>
        public void SetCellItemEnable(bool _value)
        {
            //设置dataGrid 行数据高度
            if (_value)
            {
                dg.CurrentRowOffsetHeight = 40;
            }
            else
            {
                dg.CurrentRowOffsetHeight = 0;
            }

            // Column 0 is expected to be the rich-label column, and if it has another type nothing
            // is toggled. Every cell button has the Name "buttons", so all of them are shown or
            // hidden together.
            var column = dg.Columns[0] as DataGridViewRichLabelColumnEx;
            if (column == null)
                return;

            foreach (var item in column.Items)
            {
                //设置按钮使用状态
                if (item.Name == "buttons")
                {
                    item.Visible = _value;
                }
            }
        }


        // 清除显示状态
        public void ClearStatus()
        {
            // Hides the strip and forgets the last row, so the next click on any row opens the
            // strip.
            dg.CurrentRowOffsetHeightVisible = false;
            m_lastRowIndex = -1;
        }

        #region 单元格设置

        // 设置表格样式
        private void InitFace()
        {
            SetGridStyle();
        }

        // 设置表格样式
        private void SetGridStyle()
        {
            // Rebuilds the grid on load. Several designer values from InitializeComponent are
            // replaced here, including the 40-pixel row height, the two header rows and the
            // absence of cell borders.
            int rowHeight = 50; // 菜品行高

            var dg = this.dg;

            // Clearing both column lists first means repeated calls do not add duplicate columns.
            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            // In this mode the columns are added to CrossColumns, and CreateStyleColumns is called
            // once both are in place.
            dg.ViewMode = GridViewMode.CrossSheetList;

            dg.VirtualMode = true;
            dg.ScrollBars = ScrollBars.None;

            if (Caller != "saleOrder")
            dg.SuppressKeyPress = true;

            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;

            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.IsIgnoreHalfRow = true;

            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dg.ClickSpeedSpan = 0;

            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dg.TextQuality = TextRenderingHint.AntiAlias;
            dg.Font = new Font("微软雅黑", 11);

            dg.BackgroundColor = Color.White;

            dg.CurrentRowOffsetHeightVisible = false;
            // Height of the button strip under the current row. SetCellItemEnable later switches
            // it between 0 and 40.
            dg.CurrentRowOffsetHeight = 40;

            // The header row is shown only when ColumnHeader has text.
            dg.ColumnHeadersVisible = !string.IsNullOrEmpty(ColumnHeader); ;
            dg.ColumnHeadersHeight = 25;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dg.ColumnHeadersDefaultCellStyle.Font = new Font(dg.Font.FontFamily, 10);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, System.Drawing.Color.Black);
            dg.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;
            dg.CellBorderPattern = new float[] { 2, 2 };
            dg.CellBorderIndent = 0;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = dg.GridColor = dg.CellBorderColor = Color.FromArgb(210, 210, 210);
            dg.DefaultCellStyle.ForeColor = dg.RowsDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dg.DefaultCellStyle.SelectionForeColor = dg.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);
            // The selection background is the button yellow at alpha 40, which gives a light tint
            // under the current row.
            dg.DefaultCellStyle.SelectionBackColor = dg.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(40, 255, 195, 0);

            dg.MinRowHeight = rowHeight;
            dg.RowTemplate.Height = rowHeight;
            dg.ListViewItemParameters.Space = 0;

            // Tree settings for parent and child items. Owner and ChildItems link the items,
            // IsCollapsed holds each item's state, and RecNo drives both the expand icon and row
            // spanning. A collapsed state is stored as false and an expanded one as true.
            dg.TreeConfig.ParentPropertyName = "Owner";
            dg.TreeConfig.ChildListName = "ChildItems";
            dg.TreeConfig.StatusPropertyName = "IsCollapsed";
            dg.TreeConfig.EcIconPropertyName = "RecNo";
            dg.TreeConfig.RowSpanPropertyName = "RecNo";
            dg.TreeConfig.CollapsedValue = false;
            dg.TreeConfig.ExpandedValue = true;
            dg.TreeConfig.Indent = 0;

            // 表格事件
            dg.CurrentRowOffsetVisibleChanged += dg_currentRowOffsetVisibleChanged;
            // The button and content callbacks are assigned rather than added, so they replace any
            // delegate set earlier on the grid.
            dg.AfterCellMouseDownClick += dg_afterCellMouseDownClick;
            dg.BeforeButtonClick = dg_buttonClick;
            dg.GetCellItemContentHandler = GetCellItemContent;

            // 菜品编号
            var col = new DataGridViewTextBoxColumn();
            // Fixed 45-pixel column bound to RecNo. It is also the column the tree's expand icon
            // and row spans are keyed to.
            col.HeaderText = "行";
            col.Name = "RecNo";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            col.Width = 45;
            col.MinimumWidth = 45;
            col.DefaultCellStyle.Font = new Font(dg.Font.FontFamily, 9);
            col.ValueType = typeof(string);
            col.DataPropertyName = "RecNo";
            col.ReadOnly = true;
            col.SetOffset(15, 12);
            col.SetEcIconOffset(-1, 10);
            dg.CrossColumns.Add(col);

            // 菜品名称(自动撑满后面剩余空间）
            var col2 = new DataGridViewRichLabelColumnEx();
            col2.HeaderText = ColumnHeader;
            col2.Name = "ItemName";
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col2.MinimumWidth = 70;
            col2.CellPadding = new Padding(0, 0, 0, 2);
            col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The DataPropertyName is empty, so the cell has no single bound value. Each
            // RichLabelItem supplies its own text through GetCellItemContent.
            col2.DataPropertyName = "";
            col2.ReadOnly = true;

            // 可用的Item
            SetCellItems(col2);
            dg.CrossColumns.Add(col2);

            dg.CreateStyleColumns();
        }

        // 设置菜品单元格的控件项
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // Adds, in order, the progress badge, the name, the price-reason badge, the quantity,
            // the amount, the struck original amount, the attachment text and the action buttons.
            // GetCellItemContent fills each item's text at paint time, chosen by its Name.
            int fontSize1 = 12;
            int fontSize2 = 10;

            // 制作进度文本
            var item = new RichLabelItem()
            {
                LabelType = RichLabelType.CenterLabel,
                Name = "ProgressState",
                DisplayMember = "ProgressState",
                Dock = ContentItemDockStyle.TopRight,
                BorderWidth = 1,
                BorderColor = Color.FromArgb(255, 102, 0),
                ForeColor = Color.White,
                BackColor = Color.FromArgb(255, 102, 0),
                SelectedForeColor = Color.White,
                SelectedBorderColor = System.Drawing.Color.Gray,
                SelectedBackColor = Color.FromArgb(255, 102, 0),
                Font = new Font(dg.Font.FontFamily, 10, FontStyle.Bold),
                Quality = TextRenderingHint.AntiAlias,
                TextHorizontalAlign = TextHorizontalAlign.Center,
                TextVerticalAlign = TextVerticalAlign.Center,
                Width = 16,
                Height = 16,
                OffsetX = 4,
                OffsetY = 14,
                TextOffsetX = 0,
                TextOffsetY = -1,
                Radius = 4,
                IsDefaultContent = false,
                IsDrawWhenEmpty = true,
            };
            // The progress badge is drawn even when its text is empty (IsDrawWhenEmpty), so each
            // row shows its square.
            _col.Items.Add(item);

            // 菜品名称
            item = new RichLabelItem()
            {
                Name = "ItemName",
                DisplayMember = "ItemData.ItemName",
                Dock = ContentItemDockStyle.Fill,
                Quality = TextRenderingHint.SystemDefault,
                Font = new Font(dg.Font.FontFamily, fontSize1),
                Width = 0,
                OffsetX = 25,
                OffsetY = fontSize2 - 2,
                IsFillLine = true,
                IsDefaultContent = false,
            };
            // The selected colour is copied from the normal colour so that selection does not
            // recolour the text. GetCellItemContent overwrites both for each row anyway.
            item.SelectedForeColor = item.ForeColor;
            _col.Items.Add(item);

            // 调价原因
            item = new RichLabelItem()
            {
                Name = "AdjustPriceReson",
                Dock = ContentItemDockStyle.TopRight,
                LabelType = RichLabelType.CenterLabel,
                Quality = TextRenderingHint.AntiAlias,
                Font = new Font(dg.Font.FontFamily, 10, FontStyle.Bold),
                BorderColor = Color.Red,
                SelectedBorderColor = Color.Red,
                Radius = 6,
                ForeColor = Color.White,
                SelectedForeColor = Color.White,
                BackColor = Color.Red,
                SelectedBackColor = Color.Red,
                DisplayMember = "AdjustPriceReson",
                IsFillLine = false,
                Width = 17,
                Height = 17,
                OffsetX = 190,
                OffsetY = 0 + ((25 / 2) - (17 / 2)), //4,
                OffsetWidth = 0,
                TextOffsetX = 0,
                IsDefaultContent = false,
            };
            // OffsetY uses integer division: 0 + (25 / 2 - 17 / 2) = 12 - 8 = 4, which centres the
            // 17-pixel badge in a 25-pixel band.
            _col.Items.Add(item);

            // 菜品数量
            item = new RichLabelItem()
            {
                LabelType = RichLabelType.CenterLabel,
                Name = "SaleQuantity",
                DisplayMember = "SaleQuantity",
                Dock = ContentItemDockStyle.BottomRight,
                Quality = TextRenderingHint.SystemDefault,
                Font = new Font(dg.Font.FontFamily, fontSize1 - 1),
                ForeColor = Color.FromArgb(75, 75, 75),
                Width = 50,
                OffsetX = -70,
                OffsetY = fontSize2,
                IsFillLine = false,
                IsDefaultContent = false,
            };
            item.SelectedForeColor = item.ForeColor;
            // Quantity and amount both dock bottom-right at OffsetY 10. The quantity at -70 sits
            // to the left of the amount at -5.
            _col.Items.Add(item);

            // 销售金额
            item = new RichLabelItem()
            {
                LabelType = RichLabelType.CenterLabel,
                Name = "SaleAmount",
                DisplayMember = "SaleAmount",
                Dock = ContentItemDockStyle.BottomRight,
                Quality = TextRenderingHint.SystemDefault,
                Font = new Font(dg.Font.FontFamily, fontSize1 - 1),
                ForeColor = Color.FromArgb(255, 100, 89),
                Width = 55,
                OffsetX = -5,
                OffsetY = fontSize2,
                IsFillLine = false,
                IsDefaultContent = false,
            };
            item.SelectedForeColor = item.ForeColor;
            _col.Items.Add(item);

            // 总金额（底层行）
            item = new RichLabelItem()
            {
                LabelType = RichLabelType.CenterLabel,
                Name = "OrginalAmount",
                DisplayMember = "OrginalAmount",
                Dock = ContentItemDockStyle.BottomRight,
                Quality = TextRenderingHint.SystemDefault,
                Font = new Font(dg.Font.FontFamily, fontSize1 - 1, FontStyle.Strikeout),
                ForeColor = Color.Red,
                Width = 50,
                OffsetX = -5,
                OffsetY = fontSize2 + 18,
                IsFillLine = false,
                IsDefaultContent = false,
            };
            item.SelectedForeColor = item.ForeColor;
            // Drawn at OffsetY 10 + 18 = 28, one line under the current amount, in a
            // struck-through font.
            _col.Items.Add(item);

            // 附件菜
            item = new RichLabelItem()
            {
                Name = "AttachItems",
                Dock = ContentItemDockStyle.None,
                LabelType = RichLabelType.RectWrapLabel,
                Quality = TextRenderingHint.AntiAlias,
                Font = new Font(dg.Font.FontFamily, 10),
                ForeColor = Color.Gray,
                DisplayMember = "AttachItems",
                IsFillLine = true,
                OffsetX = 0,
                OffsetY = fontSize2 + 0,
                OffsetHeight = fontSize2 + 0,
                IsDefaultContent = false,
            };
            item.SelectedForeColor = item.ForeColor;
            // Gray wrapping text for attached properties and the memo. GetCellItemContent adds 12
            // pixels of height to rows that have attachments.
            _col.Items.Add(item);

            // 按钮公共参数
            int index = 0;

            // 即
            if (Caller != "saleOrder")
            {
                // index advances only for the buttons actually created, so in the saleOrder host
                // the hurry button takes slot 0.
                item = CreateCellButtonItem("wakeup", "即起", index++);
                _col.Items.Add(item);
            }

            // 催
            item = CreateCellButtonItem("urge", "催菜", index++);
            _col.Items.Add(item);

            // 退
            item = CreateCellButtonItem("return", "退菜", index++);
            _col.Items.Add(item);
           
            // 折
            item = CreateCellButtonItem("discount", "折扣", index++);
            _col.Items.Add(item);

            // 赠
            item = CreateCellButtonItem("reward", "赠送", index++);
            _col.Items.Add(item);

            // 撤
            item = CreateCellButtonItem("cancelReward", "撤赠", index++);
            _col.Items.Add(item);
        }

        // 创建单元格按钮项
        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            // Each button is 42 pixels wide with 5-pixel gaps: OffsetX = 47 × index + 5, so slots
            // 0, 1 and 2 start at 5, 52 and 99. All buttons share the Name "buttons" and are told
            // apart by Action. Only the return button is filled yellow.
            var button = new RichLabelItem()
            {
                Name = "buttons",
                Action = _action,
                Dock = ContentItemDockStyle.TopLeft,
                LabelType = RichLabelType.CenterLabel,
                ParentColor = Color.White,
                BorderColor = Color.FromArgb(255, 195, 0),
                SelectedBorderColor = Color.FromArgb(255, 195, 0),
                Radius = 8,
                ForeColor = Color.FromArgb(40, 40, 40),
                SelectedForeColor = Color.FromArgb(40, 40, 40),
                MouseOverForeColor = Color.FromArgb(40, 40, 40),
                BackColor = _action.Equals("return") ? Color.FromArgb(255, 195, 0) : Color.White,
                SelectedBackColor = _action.Equals("return") ? Color.FromArgb(255, 195, 0) : Color.White,
                DisplayMember = "",
                Font = new Font("微软雅黑", 10, FontStyle.Bold),
                Text = _text,
                Width = 42,
                Height = 33,
                OffsetX = (42 + 5) * _index + 5,
                OffsetY = -21,
                TextHorizontalAlign = TextHorizontalAlign.Center,
                IsFillLine = false,
                ClickOffsetX = 0,
                ClickOffsetY = 0,
                IsDefaultContent = false,
                IsHotArea = true,
            };

            return button;
        }

        // 获取单元格项的内容
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell,
            RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Paint callback called for each item of each row. It sets colours on the
            // RichLabelItem, which is shared by all rows, and returns the text to draw. Any branch
            // that changes colours therefore has to set the normal colours again for ordinary
            // rows, as the ProgressState branch does. _rowData must be a SaleItemData.
            var item = _rowData as SaleItemData;
            // Cancelled items and the row whose memo is "Premium" are drawn in gray.
            var isPremuim = item.ProgressState == SaleItemProgressStatus.Cancelled || item.Memo == "Premium";
            var grayColor = Color.FromArgb(180, 180, 180);

            bool isSelected = dg.CurrentRow != null && dg.CurrentRow.Index == _cell.RowIndex;
            _item.ForeColor = _item.SelectedForeColor = isPremuim ? grayColor : Color.FromArgb(40, 40, 40);
            // Rows with attached properties get 12 extra pixels for the attachment line.
            if (item.AttachPropertyItemList.Count > 0)
            {
                _cell.SetOffsetHeight(12);
            }

            string content = "";

            switch (_item.Name)
            {
                case "ProgressState": // 制作进度
                    content = SaleOrderTool.GetItemProgressStateText(item.ProgressState);

                    // The "Premium" row shows a fixed badge character instead of a progress state.
                    if (item.Memo == "Premium")
                    {
                        content = "费";
                    }

                    if (isPremuim)
                    {
                        _item.BorderColor = _item.SelectedBorderColor = grayColor;
                        _item.ForeColor = _item.SelectedForeColor = Color.White;
                        _item.BackColor = _item.SelectedBackColor = grayColor;
                    }
                    else
                    {
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(255, 102, 0);
                        _item.ForeColor = _item.SelectedForeColor = Color.White;
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 102, 0);
                    }

                    break;

                case "AdjustPriceReson": // 改价原因代码文本
                    if (item.ProgressState != SaleItemProgressStatus.Cancelled)
                    {
                        content = GetDiscountText(_item, _rowData);
                    }
                    else
                        content = "";

                    _item.ForeColor = _item.SelectedForeColor = Color.White;
                    break;

                case "ItemName": // 菜品名称
                    content = _defaultData.ToString();

                    // The name moves up to offset 1 when the cell has more than one default row,
                    // and sits at 10 otherwise.
                    if (_defaultRowCount > 1)
                    {
                        _item.OffsetY = 1;
                    }
                    else
                    {
                        _item.OffsetY = 10;
                    }

                    // Names longer than 11 characters are cut to 11 characters plus an ellipsis,
                    // so a 14-character name shows as 12 characters.
                    if (content.Length > 11)
                    {
                        content = content.Substring(0, 11) + "…";
                    }
                    break;

                case "SaleQuantity": // 数量
                    content = _defaultData.ToString();
                    break;

                case "SaleAmount": // 销售金额
                    // The amount adds the item's attachment and child amounts to its own.
                    // Cancelled rows use OriginalRealAmount in place of SaleRealAmount.
                    if (item.ProgressState != SaleItemProgressStatus.Cancelled)
                        content = (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount).ToString("0.##");
                    else
                        content = (item.OriginalRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount).ToString("0.##");
                    break;

                case "OrginalAmount": // 原销售单价
                    // The struck original total appears only when the price was changed and the
                    // item is not cancelled. Otherwise the item draws nothing.
                    if (item.OriginalRealAmount != item.SaleRealAmount && item.ProgressState != SaleItemProgressStatus.Cancelled)
                    {
                        content = (item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount).ToString("0.##");
                    }
                    else
                        content = "";

                    _item.ForeColor = _item.SelectedForeColor = isPremuim ? grayColor : Color.Red;
                    break;

                case "AttachItems": // 附加属性文本
                    content = SaleOrderTool.GetAttachPropertySummary(item.AttachPropertyItemList);
                    // The memo is appended in parentheses unless it is "Premium". A summary "A"
                    // with memo "B" gives "A,(B)", and an empty summary gives "(B)".
                    if (!string.IsNullOrEmpty(item.Memo) && item.Memo != "Premium")
                    {
                        if (string.IsNullOrEmpty(content))
                            content = "(" + item.Memo + ")";
                        else
                            content += ",(" + item.Memo + ")";
                    }
                    break;

                case "buttons":
                    // Button text is returned only when the row is current, the strip is visible,
                    // the row is not gray, the category is not 0 and the reference bounds' Y is
                    // above 20. Otherwise the empty text keeps the button hidden for that row.
                    if (isSelected && dg.CurrentRowOffsetHeightVisible && !isPremuim && item.ItemData.CategoryId != 0 && _referBounds.Y > 20)
                        content = _item.Text;
                    else
                        content = "";

                    // Serve-now is enabled according to IsCanWakeUp, and discount only when the
                    // item allows discounts.
                    if (_item.Action == "wakeup") // 即起
                    {
                        _item.Enabled = SaleOrderTool.IsCanWakeUp(item);
                    }
                    if (_item.Action == "discount") // 折扣
                    {
                        _item.Enabled = item.ItemData.DefaultOptionData.IsAllowDiscount == "Y";
                    }
                    break;
            }

            return content;
        }

        // 获取默认单元格内容
        private object GetDefaultCellContent(object _rowData, DataGridViewCellPaintingEventArgs _e, object _defaultValue)
        {
            var row = _rowData as SaleItemData;
            var col = dg.Columns[_e.ColumnIndex];
            var value = _defaultValue;

            switch (col.Name)
            {
                case "SaleAmount": // 菜品金额
                    value = (row.SaleRealAmount + row.AttachAmount + row.ChildAttachAmount + row.ChildddPriceAmount).ToString("0.##");
                    break;
            }

            return value;
        }

        // 获取单元格底层内容
        private string GetCellFooterContent(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e)
        {
            var item = _data as SaleItemData;
            if (item.OriginalRealAmount != item.SaleRealAmount)
            {
                return (item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount).ToString("0.##");
            }
            else
                return "";
        }

        #endregion

        #region 菜品操作，打折、赠送、撤赠

        // 更新摘要处数量表示的区域
        private void RefreshSummary()
        {
            // Recomputes the assist data before the summary reads it, because the actions change
            // quantities and prices in place.
            SaleOrderTool.ResetAssistData(m_orderData.ItemList);
            summaryPanel.ShowData(m_orderData, dg);
        }

        // 获取打折文本
        private string GetDiscountText(RichLabelItem _item, object _rowData)
        {
            return SaleOrderTool.GetDisocuntText(_rowData as SaleItemData);
        }

        // 在厨房点餐列上点击即起按钮
        private void WakeUp()
        {
            // 更新销售明细状态
            var newProgressState = SaleItemProgressStatus.Serving;
            // Stores Serving on the item first, then prints the serve-now ticket for the same item
            // through PrintItem.
            UpdateProgressState(newProgressState);
            var currSelectedItemData = dg.CurrentRow.DataBoundItem as SaleItemData;
            // 打即起菜品标签
            PrintItem(newProgressState, m_orderData, currSelectedItemData);

            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(m_orderData, null);
        }

        // 在厨房点餐列上点击催菜按钮
        private void Urge()
        {
            // The item is the current row's. Its ProgressTime must parse as a date, or
            // DateTime.Parse throws and dg_buttonClick shows the message.
            var saleItem = dg.CurrentRow.DataBoundItem as SaleItemData;
            var progressState = SaleItemProgressStatus.Hurry;

            // A hurry request is refused when the last progress change was at most 1 minute ago.
            // If it was stamped 12:00:00, a click at 12:00:50 is refused and one at 12:01:05 goes
            // through.
            if ((DateTime.Now - DateTime.Parse(saleItem.ProgressTime)).TotalMinutes <= 1)
            {
                SysUIAssistor.ShowPrompt("1分钟之前刚催过！", "注意：连续【催菜】必须大于1分钟");
                return;
            }
            // The hurry ticket and the flash message follow only when the new state was saved.
            if (!UpdateProgressState(progressState))
                return;
            // 打催单
            PrintItem(progressState, m_orderData, saleItem);

            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(m_orderData, null);
            flash.ShowMessage("催菜成功!", 3000);
        }

        // 点击退菜按钮
        private void ReturnItem()
        {
            // Without the DeleteBill grant, and unless the UserCode matches the value compared
            // here, a supervisor has to authorize the return.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DeleteBill && !SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001"))
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.DishRefund)) != DialogResult.OK)
                    return;
            }

            // 已经用餐/结账/结算的订单不能退菜
            var order = m_orderData;
            // An order with any payment entry cannot have items returned.
            if (order != null && order.PayList != null && order.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行退菜！", order.OrderNo));
                return;
            }

            var item = dg.CurrentRow.DataBoundItem as SaleItemData;

            // 记录退菜数量
            var lastSaleQuantity = item.SaleQuantity;
            var returnQuantity = item.SaleQuantity;

            // 输入退菜数量
            if (lastSaleQuantity > 1)
            {
                // The quantity is asked for only when more than 1 was ordered, between 0.00001 and
                // the full quantity with 4 decimals. Otherwise the whole quantity is returned.
                var frm = new FrmInputNumeric();
                frm.IsDynamicShowPrompt = false;
                frm.Prompt = "请输入退菜数量";
                frm.MustPrompt = string.Format("说明：必须输入0-{0}之间的值", item.SaleQuantity);
                frm.MinValue = 0.00001M;
                frm.MaxValue = item.SaleQuantity;
                frm.DecimalPlace = 4;

                if (SysUIAssistor.ShowMaskFlatDialog(frm) != DialogResult.OK)
                    return;

                returnQuantity = frm.Value;
            }

            // Returning everything deletes the row, so a yes/no confirmation comes first.
            var isCancelled = lastSaleQuantity - returnQuantity == 0;
            // 如果退的是全部份数，则将其整单退掉
            if (isCancelled)
            {
                if (SysUIAssistor.ShowYesNo("该菜品将会删除！真的要退吗？") != DialogResult.OK)
                    return;
            }

            // 更新剩余份数（为0代表菜品已退）
            item.SaleQuantity = lastSaleQuantity - returnQuantity;

            // 更新明细
            var newOrderData = Serial.Copy(m_orderData) as SaleOrderData;
            // The remaining quantity is written to the bound item before the copy is taken. The
            // row to drop is found by reference in m_orderData, and the entry at that same index
            // is removed from newOrderData.
            var rmvIndex = 0;

            // 如果退的是全部份数，则将其从列表中去除
            if (isCancelled)
            {
                rmvIndex = GetRemoveItemIndex(item);
                newOrderData.ItemList.RemoveAt(rmvIndex);
            }

            // 处理时价特卖菜品
            bool needDeleted = false;
            // If only the "Premium" row would remain, it is removed as well, and needDeleted later
            // removes grid row 0.
            if (newOrderData.ItemList.Count == 1 && newOrderData.ItemList[0].Memo == "Premium")
            {
                newOrderData.ItemList.RemoveAt(0); // 删除时价菜明细
                needDeleted = true;
            }

            // The server receives the edited copy, the item and the returned quantity. On error
            // nothing is printed and the grid is not changed.
            var r = new SaleOrderProxy().ReturnItem(newOrderData, item, returnQuantity);
            if (!string.IsNullOrEmpty(r.ErrMessage))
            {
                MessageBox.Show(r.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 退菜单
            var saleItemCopy = Serial.Copy(item) as SaleItemData;
            // The cancel ticket carries only the returned quantity: with 3 ordered and 2 returned,
            // it prints 2 while the row keeps 1. For categorized items, the sales count then drops
            // by the returned quantity cast to int, so returning 1.5 lowers it by 1.
            saleItemCopy.SaleQuantity = returnQuantity;
            PrintItem(SaleItemProgressStatus.Cancelled, m_orderData, saleItemCopy);

            // 更新销量
            if (item.ItemData.CategoryId > 0)
                SellAssistor.UpdateQuantity(item.ItemData, 0 - (int)returnQuantity);

            // 如果要退的菜已经没有可退的剩下了
            if (isCancelled)
            {
                // 将其从列表中移除
                dg.RemoveItem(rmvIndex);
            }

            if (needDeleted)
                dg.RemoveItem(0);
            // Rebinds m_orderData rather than the copy, which resets the selection and the totals.
            // Listeners receive the copy below.
            ShowData(m_orderData);
            dg.Refresh();

            //desk操作日志记录
            SpecialOperLogService.WriteSpecialOperLog($"扫码点餐-订单-退菜：“{item.ItemName}”，数量：{returnQuantity}，金额：{(item.SalePrice * returnQuantity).ToString("#.##")}元",
                        order?.OrderNo, LogAction.Reversed, "");

            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(newOrderData, null);
        }

        // 打折
        private void Discount()
        {
            // An order with any payment entry cannot be discounted.
            var order = m_orderData;
            if (order != null && order.PayList != null && order.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行打折！", order.OrderNo));
                return;
            }

            var discountData = new FrmInputDiscount();
            discountData.IsShowCloseButton = true;
            // The mode and value from FrmInputDiscount go to SetDiscount, which performs the grant
            // checks and saves the order.
            if (discountData.ShowDialog() != DialogResult.OK)
                return;
            
            SetDiscount(discountData.DiscountMode, discountData.Value);
        }

        // 赠送
        private void RewardItem()
        {
            // Gift flow: check payment, skip items already typed ggje, authorize if needed, then
            // gift either the whole line or a split-off part.
            if (dg.CurrentRow == null)
                return;

            var progress = new SaleOrderProxy();
            var order = m_orderData;
            if (order != null && order.PayList != null && order.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行赠送！", order.OrderNo));
                return;
            }
            var item = dg.CurrentRow.DataBoundItem as SaleItemData;
            // Items that already have the ggje type that gifts receive below are skipped without a
            // message.
            if (item.DiscountType == DiscountType.ggje)
            {
                return;
            }
            string operCode = "";
            // Without the ItemSalePresent grant, and unless the UserCode matches the value
            // compared here, a supervisor authorizes the gift and their code goes into the log.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ItemSalePresent && !SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001"))
            {
                var fr = new FrmGaveAuthority(PosOperatorGrant.ItemSalePresent);
                if (SysUIAssistor.ShowMaskFlatDialog(fr, false) != DialogResult.OK)
                    return;

                operCode = fr.OperCode;
            }

            // 如果单行，则直接赠送
            decimal lastSaleQuantity = item.SaleQuantity;
            decimal rewardQuantity = item.SaleQuantity;

            // The quantity is asked for only when more than 1 was ordered, with the same bounds as
            // a return.
            if (lastSaleQuantity > 1)
            {
                var frm = new FrmInputNumeric();
                frm.IsDynamicShowPrompt = false;
                frm.Prompt = "请输入赠送数量";
                frm.MustPrompt = string.Format("说明：必须输入0-{0}之间的值", item.SaleQuantity);
                frm.MinValue = 0.00001M;
                frm.MaxValue = item.SaleQuantity;
                frm.DecimalPlace = 4;
                if (SysUIAssistor.ShowMaskFlatDialog(frm) != DialogResult.OK)
                    return;
                rewardQuantity = frm.Value;
            }
            // Gifting the whole quantity changes the item itself: its type becomes ggje and its
            // price 0. The old amount is captured before that for the log.
            if (rewardQuantity == lastSaleQuantity)
            {
                var oldAmount = item.OriginalRealAmount.ToString("0.##");
                // 调用折扣接口
                item.DiscountType = DiscountType.ggje;// 优惠金额
                item.SalePrice = 0;
                var r = progress.RewardItem(order, item);
                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(r.ErrMessage);
                    return;
                }
                SpecialOperLogService.WriteSpecialOperLog(
                    $"扫码点餐-订单-赠送菜品“{item.ItemName}”，金额：{oldAmount}元",
                    order?.OrderNo,
                    LogAction.WebData,
                    operCode);
            }
            else
            {
                // Partial gift: the copy is taken before the item changes, and both parts are
                // scaled from the same original amount. With quantity 3, amount 90 and 1 gifted,
                // the item becomes 2 at round(90 × 2 / 3, 2) = 60, and the gift row becomes 1 at
                // round(90 × 1 / 3, 2) = 30 with price 0.
                SaleItemData rewardItem = Serial.Copy(item) as SaleItemData;
                if (rewardItem == null)
                    return;

                item.SaleQuantity = item.SaleQuantity - rewardQuantity;
                item.SaleAmount = System.Math.Round(item.SaleAmount * (item.SaleQuantity / lastSaleQuantity), 2);
                rewardItem.SaleQuantity = rewardQuantity;
                rewardItem.SaleAmount = System.Math.Round(rewardItem.SaleAmount * (rewardItem.SaleQuantity / lastSaleQuantity), 2);
                rewardItem.DiscountType = DiscountType.ggje;
                rewardItem.SalePrice = 0;
                // Each number is one past the current maximum, so RowNo values 1, 2 and 3 give the
                // gift row 4. The same applies to RowIndex and ServerRowNo. Max needs a non-empty
                // list, which holds because the item is in it.
                rewardItem.RowNo = order.ItemList.Max(a => a.RowNo) + 1;
                rewardItem.RowIndex = order.ItemList.Max(a => a.RowIndex) + 1;
                rewardItem.ServerRowNo = order.ItemList.Max(a => a.ServerRowNo) + 1;
                // The gift row joins the order before the proxy call, so it is part of what
                // RewardItem sends.
                order.ItemList.Add(rewardItem);
                // 调用折扣接口
                var r = progress.RewardItem(order, rewardItem);
                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(r.ErrMessage);
                    return;
                }

                SpecialOperLogService.WriteSpecialOperLog(
                    $"扫码点餐-订单-赠送菜品“{item.ItemName}”，赠送数量：{rewardQuantity}，金额：{rewardItem.OriginalRealAmount.ToString("0.##")}元",
                    order?.OrderNo,
                    LogAction.WebData,
                    operCode);
            }

            // Rebinds after either path so that the new row or the zero price is shown.
            ShowData(order);

            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(order, null);
        }

        // 撤赠
        private void CancelRewardItem()
        {
            if (dg.CurrentRow == null)
                return;

            var progress = new SaleOrderProxy();
            var order = m_orderData;
            if (order != null && order.PayList != null && order.PayList.Count > 0)
            {
                SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行取消赠送！", order.OrderNo));
                return;
            }
            var item = dg.CurrentRow.DataBoundItem as SaleItemData;
            // Only zero-price items can be undone. The price returns to OriginalPrice, the rate to
            // 100, the reason to None and the type to kztjbl before the server call.
            if (item.SalePrice > 0)
                return;

            // 将其调回正常价格
            item.DiscountReason = DiscountReason.None;
            item.DiscountType = DiscountType.kztjbl;// 标准金额
            item.SalePrice = item.OriginalPrice;
            item.DiscountRate = 100; // 折扣比例为100%
            // 调用折扣接口
            var r = progress.CancelRewardItem(order, item);
            if (!string.IsNullOrEmpty(r.ErrMessage))
            {
                MessageBox.Show(r.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowData(order);

            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(order, null);
            //desk操作日志记录
            SpecialOperLogService.WriteSpecialOperLog(
                $"扫码点餐-订单-撤赠菜品“{item.ItemName}”，金额：{item.SaleRealAmount.ToString("#.##")}元",
                order?.OrderNo,
                LogAction.CancelPresent,
                "");
        }
        #endregion
        #region 修改数量

        // 修改菜品数量
        private void SetQuantity()
        {
            // 必须是已点菜才允许修改数量
            if (dg.CurrentCell == null)
                return;

            // The row comes from the current cell. Rows whose RecNo is null or contains "-" are
            // skipped, and so is any order not from a weighing machine or any item that is not a
            // weight item.
            var order = m_orderData;
            var item = dg.Rows[dg.CurrentCell.RowIndex].DataBoundItem as SaleItemData;
            var oldQuantity = item.SaleQuantity;
            if (item == null || item.RecNo == null || item.RecNo.Contains("-"))
                return;

            // 只有称斤的商品可修改销量
            if (order == null || order.FromType != OrderFromType.WeighingMachine
                || item.ItemData == null || item.ItemData.DefaultOptionData == null || item.ItemData.DefaultOptionData.IsWeight != "Y")
                return;

            // 已经用餐/结账/结算的订单不能修改销量
            if (order.PayList != null && order.PayList.Count > 0)
            {
                // For a paid order, the operator is asked to confirm instead of being blocked.
                if (SysUIAssistor.ShowConfirmWithOffset(string.Format("订单[{0}]已支付,真的要继续修改数量吗！", order.OrderNo)) != DialogResult.OK)
                    return;
            }

            var qty = item.SaleQuantity;
            decimal newQty = 1;

            // The dialog accepts 0 to 999 with 2 decimals and starts at the current quantity. A
            // value of 0 is accepted and leads to deletion.
            var frm = new FrmInputNumeric();
            frm.Prompt = "请输入销量数量";
            frm.MinValue = 0M;
            frm.MaxValue = 999M;
            frm.DecimalPlace = 2;
            frm.Value = item.SaleQuantity;
            frm.IsShowZero = true;

            if (frm.ShowDialog() != DialogResult.OK)
                return;
            newQty = frm.Value;

            // 如果是加数量则进行库存检查
            if (newQty > qty)
            {
                // Only an increase is checked against saleability, for the added amount: going
                // from 1.2 to 2.0 checks 0.8.
                var pr = SellAssistor.SelectSaleStatus(item.ItemData, newQty - qty, false);
                if (!pr.Data)
                {
                    SetEnabled();
                    return;
                }
            }

            // 输入新销量为0时确认
            if (newQty == 0)
            {
                if (SysUIAssistor.ShowConfirmWithOffset("菜品将被删除，真的要继续吗？") != DialogResult.OK)
                    return;
            }

            // 数量为0时删除菜品
            if (newQty <= 0)
            {
                // Delete handles authorization, the cancel ticket, the sales count and rebinding.
                Delete();
            }
            // 其他数量则直接修改
            else
            {
                decimal incrementQty =0M;
                incrementQty = newQty;
                // incQty = new - old. For a gift at price zero it is doubled for the stock update,
                // so going from 1.5 to 2.0 gives 0.5, counted as 1.0.
                var incQty = incrementQty - (decimal)oldQuantity;
                var realIncQty = item.DiscountReason == DiscountReason.Gift && item.SalePrice == 0 ? 2M * incQty : incQty;
                // 应用调整
                foreach (var child in item.ChildItems)
                {
                    // Children are scaled by new / old before the item's quantity changes. With
                    // item 2, child 4 and new quantity 3, the child becomes 4 × 3 / 2 = 6. An item
                    // quantity of 0 uses a rate of 1.
                    decimal rate = 1;
                    if (item.SaleQuantity!=0)
                    {
                        rate = item.SaleQuantity;

                    }
                    child.SaleQuantity = child.SaleQuantity * incrementQty / rate;
                }

                item.SaleQuantity = incrementQty;
                item.WeightState = SaleItemWeightStatus.Weight;

                // 递减库存
                SellAssistor.UpdateQuantity(item.ItemData, realIncQty);

                // 更新订单
                var r = orderProxy.Update(order);
                // The item is already changed and the stock adjusted when the order is sent. An
                // error only shows a message.
                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(r.ErrMessage);
                    return;
                }

                if (AfterDataSourceChanged != null)
                    AfterDataSourceChanged(order, null);

                dg.Refresh();
                
                RefreshSummary();
            }
        }

        // 删除
        private void Delete()
        {
            // Same authorization rule as a return. Deletion always removes the whole row.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DeleteBill && !SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001"))
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.DishRefund)) != DialogResult.OK)
                    return;
            }

            // 更新明细
            var newOrderData = Serial.Copy(m_orderData) as SaleOrderData;
            // The row is located by reference in m_orderData, and the same index is removed from
            // the copy.
            var item = dg.CurrentRow.DataBoundItem as SaleItemData;
            int rmvIndex=0;


            // 将其从列表中移除
                rmvIndex = GetRemoveItemIndex(item);
                newOrderData.ItemList.RemoveAt(rmvIndex);
           
            // 处理时价特卖菜品
            bool needDeleted = false;
            if (newOrderData.ItemList.Count == 1 && newOrderData.ItemList[0].Memo == "Premium")
            {
                newOrderData.ItemList.RemoveAt(0); // 删除时价菜明细
                needDeleted = true;
            }

            // ReturnItem is called without a quantity here, unlike in a full return from the
            // return button.
            var r = new SaleOrderProxy().ReturnItem(newOrderData, item);
            if (!string.IsNullOrEmpty(r.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(r.ErrMessage);
                return;
            }

            // 退菜单
            var saleItemCopy = Serial.Copy(item) as SaleItemData;
            // The cancel ticket prints the full quantity. The sales count then drops by that
            // quantity cast to int.
            PrintItem(SaleItemProgressStatus.Cancelled, m_orderData, saleItemCopy);

            // 更新销量
            if (item.ItemData.CategoryId > 0)
                SellAssistor.UpdateQuantity(item.ItemData, 0 - (int)item.SaleQuantity);

            
                // 将其从列表中移除
                dg.RemoveItem(rmvIndex);
           

            if (needDeleted)
                dg.RemoveItem(0);

            ShowData(m_orderData);
            dg.Refresh();


            if (AfterDataSourceChanged != null)
                AfterDataSourceChanged(newOrderData, null);
        }
        #endregion

        #region 催菜 即起 (厨房场景)
        // 更新菜品的做菜进度
        private bool UpdateProgressState(SaleItemProgressStatus _state)
        {
            // Stores the new state on the bound item first. Mobile orders are converted and pushed
            // with MobileBillUpdateItem, and other orders are updated through
            // UpdateItemProgressState. On failure the method shows a message and returns false.
            var proxy = orderProxy;
            var item = dg.CurrentRow.DataBoundItem as SaleItemData;
            item.ProgressState = _state;

            if (m_orderData != null && m_orderData.FromType == OrderFromType.Mobile)
            {
                // 更新到手机上
                var mProxy = new MobileProxy();

                var order = mProxy.DeConvertSaleOrderData(m_orderData);
                var itemData = mProxy.DeConvertSaleItemData(item);
                if (!mProxy.MobileBillUpdateItem(order, itemData, false))
                {
                    MessageBox.Show("更新手机订单制作进度到服务器失败1！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                var r = proxy.UpdateItemProgressState(item);
                if (!string.IsNullOrEmpty(r.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("CartList:[{0}]", r.ErrMessage), GLogEnum.cltError);
                    MessageBox.Show("CartList:" +r.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);        
                    return false;
                }
            }
            // Stamped only on success, in "yyyy-MM-dd HH:mm:ss", which is the value Urge parses to
            // enforce its one-minute gap.
            item.ProgressTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return true;
        }

        // 打印（只涉及后厨单，不判断类型）
        private void PrintItem(SaleItemProgressStatus _status, SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            // Returns early only when both the order and the item are null.
            if (_saleOrderData == null && _saleItemData == null)
                return;
            var itemList = new List<SaleItemData>() { _saleItemData };
            var kpType = KitPrintType.normal;
            switch (_status)
            {
                case SaleItemProgressStatus.Serving://(即起)
                    {
                        // Serve-now records a dish-out entry for the item and selects the
                        // presstarted ticket type.
                        kpType = KitPrintType.presstarted;
                        DishOutProxy dishOutProxy = new DishOutProxy();
                        // 厨师从下单到出菜一共有3个状态：“未出菜-已出菜-已上菜”，对应的日志类型为“不出菜(0)-已出餐(1)-服务员传菜(2)”
                        // 故此处的即起(三联状态则为已出餐)
                        dishOutProxy.DishoutSave(_saleOrderData, itemList);
                    }
                    break;

                case SaleItemProgressStatus.Hurry://(催菜)
                    // Hurry records a dish-out entry with "C" and selects the hurry ticket type.
                    kpType = KitPrintType.hurry;
                    new DishOutProxy().DishoutSave(_saleOrderData, itemList, "C");
                    break;

                case SaleItemProgressStatus.Cancelled://(取消)
                    // Cancel records a dish-out entry with "T" and prints a customer receipt on a
                    // background task. A receipt error containing the text checked here is not
                    // shown.
                    kpType = KitPrintType.cancel;
                    new DishOutProxy().DishoutSave(_saleOrderData, itemList, "", "T");// 退菜
                    //退菜打印客户单
                    Task.Factory.StartNew(() =>
                    {
                        var lsRes = new PrintTemplate().TotalReceipt(_saleOrderData, itemList, false, true, tryagain: 1);
                        if (!string.IsNullOrEmpty(lsRes.ErrMessage) && !lsRes.ErrMessage.Contains("未开启"))
                            SysUIAssistor.ShowErrorMessage(lsRes.ErrMessage);
                    });
                    break;
            }

            // 本地模式点餐的菜品状态推送
            var kitPrintProxy = new KitchenPrintProxy();
            // The kitchen print runs for every status, with the normal type when none of the cases
            // matched.
            kitPrintProxy.KitPrint(_saleOrderData, itemList, kpType);

        }
        #endregion

        /// <summary>
        /// 获取要删除的菜品索引
        /// </summary>
        /// <param name="_saLeItemData"></param>
        /// <returns></returns>
        private int GetRemoveItemIndex(SaleItemData _saLeItemData)
        {
            // Matches by reference, not by value. Returns -1 when the item is not in m_orderData.
            for (int i = 0; i < m_orderData.ItemList.Count; i++)
            {
                if (m_orderData.ItemList[i] == _saLeItemData)
                {
                    return i;
                }
            }

            return -1;

        }

        /// <summary>
        /// 设置表格行数据区域的高度及是否有显示
        /// </summary>
        private void SetGridOffsetHeightVisible(string _action, int _rowIndex,bool _alwaysVisible=false)
        {

            // Needs a current row with a bound item, and returns otherwise.
            var dg = this.dg;
            if (dg == null || dg.CurrentRow == null || dg.CurrentRow.DataBoundItem == null)
                return;

            var item = dg.CurrentRow.DataBoundItem as SaleItemData;

            // The strip is forced closed for the return action, for category 0, for cancelled
            // items and for child rows (ParentNo > 0).
            if (_action == "return" || item.ItemData.CategoryId == 0 || item.ProgressState == SaleItemProgressStatus.Cancelled || item.ParentNo > 0)
                dg.CurrentRowOffsetHeightVisible = false;
            else if (_rowIndex == m_lastRowIndex)
            {
                // A second click on the same row toggles the strip, unless _alwaysVisible keeps it
                // open.
                dg.CurrentRowOffsetHeightVisible = _alwaysVisible || !dg.CurrentRowOffsetHeightVisible;
            }
            else
                dg.CurrentRowOffsetHeightVisible = true;
            m_lastRowIndex = _rowIndex;

            // Moves the current cell to the clicked row, or to the last row when the index is at
            // or past it.
            if (_rowIndex < dg.Rows.Count - 1)
                dg.CurrentCell = dg.Rows[_rowIndex].Cells[0];
            else
                dg.CurrentCell = dg.Rows[dg.Rows.Count - 1].Cells[0];

            dg.ResetVisibleRange();
            SetEnabled();

            // Tells the second screen, when it is open, which item is now focused.
            if (FrmSecondScreen.Frm != null)
                FrmSecondScreen.Frm.ItemFocus(item, _rowIndex);
            dg.Focus();
        }

        
        /// <summary>
        /// 转单得菜从订单集合删除，添加到目标订单中
        /// </summary>
        public void UpdateTransferSaleItems(SaleOrderData _selectedOrder)
        {
            // The target is built first and the source copy second, and both go to
            // TransferOrderItems. GetToOrder changes _selectedOrder itself, whether or not the
            // transfer succeeds.
            try
            {
                var toOrder = GetToOrder(_selectedOrder);

                var fromOrder = GetFromOrder();

                var result = orderProxy.TransferOrderItems(fromOrder,toOrder);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                    return;
                }

                // 处理时价特卖菜品
                if (fromOrder.ItemList.Count == 1 && fromOrder.ItemList[0].Memo == "Premium")
                {
                    // If only the "Premium" row remains after the move, grid row 0 is removed as
                    // well.
                    dg.Rows.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowTopErrorMessage(ex.Message);
            }
        }
        //获取菜品集合中 转单得菜品移除后的订单对象
        private SaleOrderData GetFromOrder()
        {
            // Removes the current row's index from a copy of the order and subtracts its real
            // amount. A SaleAmount of 100 with an item of 30 gives 70.
            var fromOrder = Serial.Copy(m_orderData) as SaleOrderData;

            var item = SaleItemData;

            fromOrder.ItemList.RemoveAt(dg.CurrentCell.RowIndex);

            fromOrder.SaleAmount = fromOrder.SaleAmount - item.SaleRealAmount;

            return fromOrder;
        }
        //获取目标菜品集合中 转单得菜品添加后的订单对象
        private SaleOrderData GetToOrder(SaleOrderData _selectedOrder)
        {
            // A copy of the current item, and each of its children, takes the target order number.
            // It is then appended to _selectedOrder, whose total grows by the item's real amount
            // and whose UpdateTime is stamped.
            var item = Serial.Copy(SaleItemData) as SaleItemData;

            // 带走订单号
            var toOrder = _selectedOrder;

            item.OrderNo = _selectedOrder.OrderNo;

            foreach (var child in item.ChildItems)
            {
                child.OrderNo = _selectedOrder.OrderNo;
            }

            toOrder.ItemList.Add(item);

            toOrder.SaleAmount += item.SaleRealAmount;

            toOrder.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            return toOrder;
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Label btnNext;
        private System.Windows.Forms.Label btnPrevious;
        /// <summary>
        /// Public so that hosts can reach the grid directly.
        /// </summary>
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary.OrderAmountSummaryPanel summaryPanel;
        private System.Windows.Forms.Label lblEmpty;
        private Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel flash;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: bannerFooter, 45 pixels high and docked to the bottom, holds flash, the
        /// paging labels and summaryPanel, and bannerWork fills the rest with dg and lblEmpty. Many
        /// of the dg values set here are replaced by SetGridStyle when the control loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.flash = new Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel();
            this.btnNext = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Label();
            this.summaryPanel = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary.OrderAmountSummaryPanel();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.lblEmpty = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerFooter.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.White;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dg.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(301, 337);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.None;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.CrossSheetList;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            this.dg.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_dataError);
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.White;
            this.bannerFooter.Controls.Add(this.flash);
            this.bannerFooter.Controls.Add(this.btnNext);
            this.bannerFooter.Controls.Add(this.btnPrevious);
            this.bannerFooter.Controls.Add(this.summaryPanel);
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 337);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(301, 45);
            this.bannerFooter.TabIndex = 3;
            // 
            // flash
            // 
            this.flash.BackColor = System.Drawing.Color.White;
            this.flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flash.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flash.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flash.IsApplyArcStyle = false;
            this.flash.IsAutoSize = false;
            this.flash.IsDynamicShow = true;
            this.flash.IsShowClose = false;
            this.flash.IsShowIcon = false;
            this.flash.Location = new System.Drawing.Point(0, 10);
            this.flash.Margin = new System.Windows.Forms.Padding(7);
            this.flash.Name = "flash";
            this.flash.Size = new System.Drawing.Size(301, 35);
            this.flash.TabIndex = 42;
            this.flash.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnNext.Location = new System.Drawing.Point(64, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnNext.Size = new System.Drawing.Size(63, 45);
            this.btnNext.TabIndex = 40;
            this.btnNext.Text = "下一页";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPrevious.Location = new System.Drawing.Point(0, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(63, 45);
            this.btnPrevious.TabIndex = 39;
            this.btnPrevious.Text = "上一页";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // summaryPanel
            // 
            this.summaryPanel.BackColor = System.Drawing.Color.White;
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryPanel.Location = new System.Drawing.Point(0, 0);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new System.Drawing.Size(301, 45);
            this.summaryPanel.TabIndex = 41;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Controls.Add(this.lblEmpty);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(301, 337);
            this.bannerWork.TabIndex = 4;
            // 
            // lblEmpty
            // 
            this.lblEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEmpty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmpty.ForeColor = System.Drawing.Color.DarkGray;
            this.lblEmpty.Location = new System.Drawing.Point(56, 79);
            this.lblEmpty.Name = "lblEmpty";
            this.lblEmpty.Size = new System.Drawing.Size(160, 33);
            this.lblEmpty.TabIndex = 3;
            this.lblEmpty.Text = " 还没有点菜！";
            this.lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmpty.Visible = false;
            // 
            // CartList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CartList";
            this.Size = new System.Drawing.Size(301, 382);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerFooter.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
