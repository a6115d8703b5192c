/*
 * Lists held pre-sale orders as cards in a grid, with paging, keyboard navigation and deletion,
 * inside the select-order form. SelectData asks the form's SaleOrderProxy for the tenant's PreSale
 * orders and locks the items of external orders. ShowData then binds the list and updates the
 * order count. SetGridStyle builds one fill column of three rich label items, whose text
 * GetCellItemContent supplies row by row. A row change refreshes the form's detail panel.
 * DeleteOrder checks permission, asks for confirmation, deletes through the proxy, then adjusts
 * item quantities and the grid. Every UI action ends in SetEnabled, which refreshes the empty
 * prompt, the page buttons and grid focus.
 */
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    public partial class OrderList : UserControl
    {
        /// <summary>
        /// Owning form, set once in the constructor. Its detail panel, orderList and SaleOrderProxy
        /// are used without null checks, so it must be a fully built form.
        /// </summary>
        FrmSelectOrder mainForm;

        public OrderList(FrmSelectOrder _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
        }

        /// <summary>
        /// Set to true in DeleteOrder before the confirmation prompt. It is reset to false only
        /// through a delayed asynchronous set, so it stays true for about 200 ms after the method
        /// returns.
        /// </summary>
        public bool IsDeleting { get; set; }

        /// <summary>
        /// 获取当前的行高
        /// </summary>
        int ItemHeight
        {
            get
            {
                // Fixed at 100 pixels. SetGridStyle also uses it as MinRowHeight and the row
                // template height, so changing it changes both the row size and the page size.
                return 100;
            }
        }

        /// <summary>
        /// 根据当前数据区可用的高度获取可显示的行数
        /// </summary>
        /// <returns></returns>
        private int GetRowCount()
        {
            // Integer division truncates. A grid 468 pixels high gives 468 / 100 = 4 rows, and a
            // grid under 100 pixels gives 0.
            return this.dg.Height / ItemHeight;
        }

        /// <summary>
        /// 根据当前数据区可用的高度获取可翻页的行数
        /// </summary>
        /// <returns></returns>
        private int GetPageSize()
        {
            // The page step equals the number of whole visible rows, so one page moves by one
            // screenful, for example 4 rows.
            return GetRowCount();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The columns are rebuilt on every load, and this happens before SetEnabled reads the
            // paging state of the grid.
            InitFace();
            SetEnabled();
        }


        #region ---------------功能
        //显示选中订单的明细
        private void dg_currentRowChanged(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid is empty or has no selection. The detail panel is
            // then not refreshed.
            if (dg.CurrentCell == null)
            {
                return;
            }
            int columnIndex = dg.CurrentCell.ColumnIndex;
            int rowIndex = dg.CurrentCell.RowIndex;
            if (this.dg.CurrentRow == null)
            {
                return;
            }

            // The detail panel reloads for the newly current order, and SetEnabled then updates
            // the page buttons for the new position.
            mainForm.detail.SeleteDetail();
            SetEnabled();
        }


        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        private void dg_dataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;  // 过滤VirtualMode=true显示不现实错误
        }


        private void buttons_click(object sender, EventArgs e)
        {
            // In the format string, {1} is the control name, {2} its text and {0} the module name.
            // The sender is cast to Label, which holds for both page buttons wired in the
            // designer.
            SmartLog.GLog.Instance.WriteLog(
     string.Format("点击[{1}]按钮[{2}]:{0}", "SelectOrder.OrderList"
                    , (sender as Label).Name, (sender as Label).Text), GLogEnum.UserWork);
            // Dispatch is by control Name, so renaming either designer label makes its click do
            // nothing except refresh the buttons.
            switch ((sender as Label).Name)
            {
                case "btnPageUp":
                    ScrollPage("up");
                    break;
                case "btnPageDown":
                    ScrollPage("down");
                    break;
            }
            SetEnabled();
        }


        //对按键进行处理
        public void ProcessKey(Keys _keyCode)
        {
            switch (_keyCode)
            {
                case Keys.Up:
                    // Up and Down move through the grid by its height with SkipUp and SkipDown.
                    // PageUp and PageDown go through ScrollPage, which also checks whether the
                    // page buttons are enabled.
                    dg.SkipUp(dg.Height);
                    break;
                case Keys.Down:
                    dg.SkipDown(dg.Height);
                    break;
                case Keys.PageUp:
                    ScrollPage("up");
                    break;
                case Keys.PageDown:
                    ScrollPage("down");
                    break;
            }
            // Any other key changes nothing, but the button state and focus are still refreshed.
            SetEnabled();
        }
        #endregion

        #region -------------------UI处理

        /// <summary>
        /// 显示资料
        /// </summary>
        public void ShowData(List<SaleOrderData> _list)
        {
            // The list must not be null, because Count is read right after binding. The count
            // label reads "共N单", for example "共3单" for three orders.
            dg.DataSource = _list;
            this.lblRecNum.Text = "共" + _list.Count.ToString() + "单";
            dg.ResetVisibleRange(dg.Height, -1);
            SetEnabled();
        }

        /// <summary>
        /// 设置功能的启用状态
        /// </summary>
        public void SetEnabled()
        {
            // The "no held orders" prompt appears only after a list is bound and found empty.
            // Before the first ShowData, DataSource is null and the prompt stays hidden.
            lblPrompt.Visible = (dg.DataSource != null && dg.Rows.Count == 0);
            btnPageUp.Enabled = dg.IsCanPageUp();
            btnPageDown.Enabled = dg.IsCanPageDown();
            // A disabled label is greyed to RGB 225,225,225. ScrollPage reads the same Enabled
            // flags, so paging depends on SetEnabled having run after the last grid change.
            btnPageUp.ForeColor = btnPageUp.Enabled ? Color.Black : Color.FromArgb(225, 225, 225);
            btnPageDown.ForeColor = btnPageDown.Enabled ? Color.Black : Color.FromArgb(225, 225, 225);
            // Because SetEnabled ends here, every caller hands focus back to the grid.
            SetFocus();
        }
        #endregion UI处理

        #region -------------------UI处理

        //初始化界面内容
        private void InitFace()
        {
            SetGridStyle();
        }
        private void SetGridStyle()
        {
            #region  表格样式定义

            int itmHight = ItemHeight;
            DataGridViewEx grid = this.dg;
            // Both column sets are cleared first, so repeated loads do not add duplicate columns.
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            grid.ViewMode = GridViewMode.GridListView;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AutoGenerateColumns = false;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.IsDrawCellOutBorder = false;//保证内边框不留空白
            // With no scrollbars, the only ways to move are the page labels and ProcessKey.
            grid.ScrollBars = ScrollBars.None;
            grid.SuppressKeyPress = true;  //禁止处理通过Key事件自动处理
            // The minimum row height and the template height both equal ItemHeight, which keeps
            // GetRowCount in step with the rows actually drawn.
            grid.MinRowHeight = itmHight;
            grid.ColumnHeadersVisible = false;
            grid.IsIgnoreHalfRow = true; //注意：取消显示半截行，动态计算行高末尾的空余行消失，造成界面跳动
            grid.TextQuality = TextRenderingHint.AntiAlias;
            grid.Font = new Font("微软雅黑", 11F);
            grid.MultiSelect = false;
            grid.HideSelection = false;  //失去焦点和任然显示当前焦点行
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.BackgroundColor = Color.White;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //表头样式
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = itmHight;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font(grid.Font.FontFamily, 10F);//层级字体变小
            grid.ColumnHeadersHeight = 25;
            grid.ColumnHeadersVisible = false;
            grid.ColumnHeaderRowCount = 1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            //线条样式
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.HeaderHorizontalBorderColor = grid.HeaderVerticalBorderColor = grid.CellBorderColor = grid.GridColor = Color.Silver;
            grid.RowsDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            grid.RowsDefaultCellStyle.SelectionBackColor = grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 244, 235);


            grid.ListViewItemParameters.Space = 0;
            #endregion

            #region  定义列内容
            // The current-row handler is attached here, not in the designer, so it exists only
            // after SetGridStyle has run.
            grid.CustomCurrentRowChanged = new EventHandler(this.dg_currentRowChanged);//单元格设置
            // The text of every rich label item comes from GetCellItemContent, matched by item
            // Name.
            grid.GetCellItemContentHandler = GetCellItemContent;
            
            DataGridViewRichLabelColumnEx colItem = new DataGridViewRichLabelColumnEx();
            colItem.HeaderText = "";
            colItem.Name = "ItemName";
            colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colItem.MinimumWidth = 100;
            colItem.CellPadding = new System.Windows.Forms.Padding(5, 0, 5, 2);
            colItem.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            colItem.DataPropertyName = "";
            colItem.ReadOnly = true;
            SetCellItems(colItem);
            // The single column goes into CrossColumns, and CreateStyleColumns is called once all
            // columns are added.
            grid.CrossColumns.Add(colItem);

            #endregion
            grid.CreateStyleColumns();
        }


        /// <summary>
        /// 设置列的 项
        /// </summary>
        /// <param name="_col"></param>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            // Three items are stacked in each card. FlowCardNo is docked at the top in 14pt bold,
            // and OrderNo and BillDate are docked left in 11pt with vertical offsets of 15 and 17.
            // Their Names must match the cases in GetCellItemContent.
            RichLabelItem area = new RichLabelItem();
            area.Name = "FlowCardNo";
            area.Dock = ContentItemDockStyle.Top;
            area.Quality = TextRenderingHint.AntiAlias;
            area.Font = new System.Drawing.Font(dg.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            area.ForeColor = Color.FromArgb(50, 50, 50);
            area.DisplayMember = "FlowCardNo";
            area.IsFillLine = true;
            area.OffsetY = 5;
            area.IsDefaultContent = false;
            _col.Items.Add(area);

            area = new RichLabelItem();
            area.Name = "OrderNo";
            area.Dock = ContentItemDockStyle.Left;
            area.LabelType = RichLabelType.LogicalConent;
            area.Quality = TextRenderingHint.AntiAlias;
            area.Font = new System.Drawing.Font(dg.Font.FontFamily, 11F);
            area.ForeColor = area.SelectedForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            area.BackColor = area.SelectedBackColor = Color.Transparent;
            area.DisplayMember = "OrderNo";
            area.IsFillLine = true;
            area.OffsetY = 15;
            area.IsDefaultContent = false;
            _col.Items.Add(area);

            // BillDate has no case in GetCellItemContent, so it falls to the default branch and
            // shows _defaultData as text.
            area = new RichLabelItem();
            area.Name = "BillDate";
            area.Dock = ContentItemDockStyle.Left;
            area.LabelType = RichLabelType.LogicalConent;
            area.Quality = TextRenderingHint.AntiAlias;
            area.Font = new System.Drawing.Font(dg.Font.FontFamily, 11F);
            area.ForeColor = area.SelectedForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            area.BackColor = area.SelectedBackColor = Color.Transparent;
            area.DisplayMember = "BillDate";
            area.IsFillLine = true;
            area.OffsetY = 17;
            area.IsDefaultContent = false;
            _col.Items.Add(area);
        }

        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item,
                                          object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Every bound row is expected to be a SaleOrderData, because the first two cases read
            // data without a null check.
            SaleOrderData data = _rowData as SaleOrderData;

            string result = "";
            switch (_item.Name)
            {
                case "FlowCardNo":
                    // A null or empty card number is shown as "桌牌号：无". Otherwise the number is
                    // appended, for example "桌牌号：A12".
                    if (string.IsNullOrEmpty(data.CardNo))
                        result = "桌牌号：无";
                    else
                        result = "桌牌号：" + data.CardNo;
                    break;
                case "OrderNo":
                    result = "订单号:" + data.OrderNo;
                    break;
                default:
                    // _defaultData must not be null here, because ToString is called on it
                    // directly.
                    result = _defaultData.ToString();
                    break;

            }
            return result;
        }
        #endregion UI处理

        /// <summary>
        /// 整理好数据，填充明细
        /// </summary>
        public void LoadData()
        {
            // Loading is a full requery, so anything shown before is replaced by what the proxy
            // returns.
            SelectData();
        }
        /// <summary>
        /// 设置焦点
        /// </summary>
        public void SetFocus()
        {
            dg.Focus();
        }
        /// <summary>
        /// 删除暂存单
        /// </summary>
        public void DeleteOrder()
        {
            #region 判断是否有删除的权限
            // An operator without the DeleteBill grant must pass the authority dialog with OK. Any
            // other result ends the method before IsDeleting is set.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DeleteBill)
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(SmartPosPro.LocalMode.BizCom.PosOperatorGrant.Delete), false, null, true) != DialogResult.OK)
                {
                    return;
                }
            }
            #endregion

            // The flag is raised before the confirmation, and every return path below still
            // reaches the finally block that resets it.
            IsDeleting = true;
            try
            {
                if (SysUIAssistor.ShowConfirmWithOffset("真的删除吗(Y/N)?", "", 30) != DialogResult.OK)
                {
                    return;
                }

                // With no current row, nothing is deleted, and the finally block still schedules
                // the reset.
                if (this.dg.CurrentRow == null)
                {
                    return;
                }
                int rowIndex = dg.CurrentCell.RowIndex;
                // The order is read through mainForm.orderList, which is expected to be this same
                // control, from the current row's bound item.
                SaleOrderData delData = (mainForm.orderList.dg.CurrentCell.OwningRow.DataBoundItem as SaleOrderData);

                // The stored order must be deleted before quantities or the grid change. When the
                // proxy returns an error message, the method logs and shows it and returns, and the
                // grid and quantities are left as they were.
                var delResult = mainForm.SaleOrderProxy.Delete(delData);
                if (!string.IsNullOrEmpty(delResult.ErrMessage))
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("OrderList:[{0}]", delResult.ErrMessage), GLogEnum.Error);
                    SysUIAssistor.ShowConfirm("删除错误：" + delResult.ErrMessage);
                    return;
                }

                // Each item with a positive CategoryId is passed to UpdateQuantity with -1. Items
                // with a zero or negative CategoryId are skipped.
                delData.ItemList.ForEach(f =>
                {
                    if (f.ItemData.CategoryId > 0)
                        SellAssistor.UpdateQuantity(f.ItemData, -1);
                });

                // The current row is removed from the grid. If it was the last one, the detail
                // panel is refreshed so it no longer shows the deleted order.
                dg.RemoveItem(dg.CurrentCell.RowIndex);
                if (dg.Rows.Count == 0)
                {
                    mainForm.detail.SeleteDetail();
                }
                // The count is recomputed from the rows that remain, so deleting one of three
                // orders shows "共2单".
                this.lblRecNum.Text = "共" + dg.Rows.Count + "单";
                // After the buttons are refreshed, the deletion goes to the special operation log
                // with the amount formatted as 0.##. For example, 12.50 is logged as 12.5 and
                // 12.00 as 12.
                SetEnabled();

                //删除挂单
                SpecialOperLogService.WriteSpecialOperLog(string.Format("进行删除挂单操作，单号：{0},订单金额：{1}元", delData.OrderNo, delData.SaleAmount.ToString("0.##")),
                    delData?.OrderNo, SmartLog.LogAction.Dele, "", SmartLog.BillLogType.订单销售, SmartLog.LogType.WorkBench);
            }
            catch (Exception ex)
            {
                // Any exception, including one from the proxy or the quantity update, is shown to
                // the user but not logged here. Steps already completed are not undone.
                SysUIAssistor.ShowConfirm("删除错误：" + ex.Message);
                return;
            }
            finally
            {
                // The reset runs after a 200 ms delay instead of at once, so IsDeleting stays true
                // briefly after the method returns.
                UIAssistor.AsyncSetObjectValue(this, "IsDeleting", false, 200);
            }
        }
        #region ------------翻页
        private void ScrollPage(string _action)
        {
            // The page size is computed from the grid's height at call time, so resizing the
            // control changes the step.
            int pageSize = GetPageSize();
            switch (_action)
            {
                case "up":
                    // A disabled page label blocks scrolling, but the current cell is still reset
                    // and the state is refreshed below.
                    if (!this.btnPageUp.Enabled)
                        break;
                    dg.FixPageUp(pageSize);
                    break;
                case "down":
                    if (!this.btnPageDown.Enabled)
                        break;

                    dg.FixPageDown(pageSize);
                    break;

            }

            this.dg.CurrentCell = dg.FirstDisplayedCell;  //一定要是显示的，如果不是，滚动条无法定位到正确位置

            SetEnabled();

            this.dg.Focus();
        }
        #endregion

        /// <summary>
        /// 按条件查询资料
        /// </summary>
        public void SelectData()
        {
            try
            {
                // The query asks for the logged-in tenant's orders in the PreSale state, with
                // desks, member info and items attached.
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.IsAttachDesks = "1";
                query.IsAttachMemberInfo = "1";
                query.IsAttachItems = "1";
                query.State = OrderState.PreSale;
                SQLResult<List<SaleOrderData>> sr = mainForm.SaleOrderProxy.Select(query);

                // If the proxy reports an error, it is logged and shown, and the grid keeps its
                // previous data.
                if (!string.IsNullOrEmpty(sr.ErrMessage))
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("OrderList:[{0}]", sr.ErrMessage), GLogEnum.Error);
                    MessageBox.Show(sr.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Before display, every item of an external order gets ActionType NoAllow.
                sr.Data.ForEach(f =>
                {
                    if (f.SaleType == OrderType.External)
                    {
                        f.ItemList.ForEach(m => { m.ActionType = SeleItemActionType.NoAllow; });
                    }
                });
                ShowData(sr.Data);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the prefix "OrderList1" to tell them apart from the
                // proxy error message above.
                SmartLog.GLog.Instance.WriteLog(string.Format("OrderList1:[{0}]", ex.Message), GLogEnum.Error);
                MessageBox.Show("OrderList1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
