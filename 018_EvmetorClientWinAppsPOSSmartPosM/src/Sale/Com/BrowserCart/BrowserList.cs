/*
 * Shows the current order's dish lines in a virtual-mode grid and carries out single-dish actions
 * on the selected row: wake-up, reprint, urge, discount, gift and ungift, memo, return and
 * quantity edit. ShowData stores the order in m_orderData and binds its ItemList, and
 * GetCellItemContent supplies the text and colours of every rich-label item that SetGridStyle and
 * SetCellItems built into the item column. A mouse click on a row goes to
 * SetGridOffsetHeightVisible, which opens or closes that row's button strip; a click on a strip
 * button goes to dg_buttonClick, which can reload the order first and then dispatches on the
 * action name. Most actions save through SaleOrderProxy, send kitchen tickets through PrintItem,
 * redisplay the order and raise AfterDataSourceChanged. Caller has to be set before OnLoad,
 * because the columns and the wake-up button are built there according to its value.
 */
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CustDisplay;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro;



namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.BrowserCart
{
	/// <summary>
	///  描 述：当前单据的菜品列表
	/// </summary> 
	public partial class BrowserList : System.Windows.Forms.UserControl
	{

        /// <summary>
        /// Row index of the last click handled by SetGridOffsetHeightVisible; -1 means no row yet.
        /// ShowData and ClearStatus reset it, so the next click on any row counts as a new row and
        /// opens the strip according to the always-visible flag instead of toggling it.
        /// </summary>
        int m_lastRowIndex = -1;

        #region private variable
        /// <summary>
        /// 主窗体
        /// </summary>
        FrmMain mainForm;
        /// <summary>
        /// 视图
        /// </summary>
        DefaultView view;
        /// <summary>
        /// 商品和合计信息
        /// </summary>
        Detail detail;
        /// <summary>
        /// 订单数据
        /// </summary>
        SaleOrderData m_orderData;

        /// <summary>
        /// Shared proxy used by dg_buttonClick, SetQuantity, SetDiscount's save step, ReturnItem,
        /// Delete, Description, UpdateProgressState and the transfer code; SetDiscount, RewardItem
        /// and CancelRewardItem create their own local instance instead.
        /// </summary>
        SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// Default caption for the item column, made of runs of spaces so the three captions sit
        /// over the name, quantity and amount areas of the row; if ColumnHeader is set to null or
        /// empty, SetGridStyle hides the column headers altogether.
        /// </summary>
        string m_columnHeader = "".PadLeft(7) + "菜品" + "".PadLeft(30) + "数量" + "".PadLeft(6) + "金额";

        /// <summary>
        /// 操作前是否重新获取订单
        /// </summary>
        private bool m_isReTakeOrder = (EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.IsReTakeOrder ?? "1") == "1";

        #endregion

        /// <summary>
        /// Only stores the three collaborators; the grid columns are built later in OnLoad, so
        /// Caller and ColumnHeader can still be assigned after construction and still take effect.
        /// </summary>
        public BrowserList(FrmMain _mainForm, DefaultView _view, Detail _detail)
		{
			InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            detail = _detail;
        }

        /// <summary>
        /// Compared with "saleOrder" in ProcessKey, ShowData, SetGridStyle and SetCellItems; in
        /// that mode keys act only while the grid has focus, the grid isn't focused on display, and
        /// the wake-up button isn't created.
        /// </summary>
        public string Caller { get; set; }//dinein/saleOrder

        /// <summary>
        /// Number of whole 50-pixel rows the grid was sized for by OnSizeChanged; written only
        /// there.
        /// </summary>
        private decimal _cnt;//行数

        /// <summary>
        /// Returns the same instance ShowData stored, so Description edits memos directly on the
        /// order the grid displays.
        /// </summary>
        public SaleOrderData CurrentOrder
        {
            get { return this.m_orderData; }
        }

        public object CallObject { get; set; }//调用者 Page对象
        /// <summary>
        /// Copied into DeskQuery.BillDate by frmSelectDeskList_beforeLoadDesks.
        /// </summary>
        public string WorkDate //营业日期
        {
            get; set;
        }

        /// <summary>
        /// Copied into DeskQuery.TimeSegment by frmSelectDeskList_beforeLoadDesks.
        /// </summary>
        public string TimeSegment
        {
            get; set;
        }
        /// <summary>
        /// Needs a current row, since CurrentRow is dereferenced without a check; gives null when
        /// the row is bound to something other than a SaleItemData.
        /// </summary>
        public SaleItemData SaleItemData
        {
            get
            {
                return this.dg.CurrentRow.DataBoundItem as SaleItemData;
            }
        }

        /// <summary>
        /// 第一列列名
        /// </summary>
        public string ColumnHeader { get { return m_columnHeader; } set { m_columnHeader = value; } }

        #region Func 窗体事件
        /// <summary>
        /// Builds the columns and binds the grid events before the first SetEnabled; SetEnabled
        /// reads mainForm.Bean.DeskData, so the main form's bean has to exist by the time the
        /// control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {            
            base.OnLoad(e);
            this.InitFace();
            this.SetEnabled();
        }

        /// <summary>
        /// Centres the empty-order label about 60 pixels above the middle, and once the control is
        /// taller than 390 pixels while the grid is still under 400, resizes the grid to a whole
        /// number of 50-pixel rows plus 65 pixels.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.lblEmpty.Top = (this.Height - this.lblEmpty.Height) / 2 - 60;
            if (this.dg.Height < 400 && this.Height > 390)
            {
                // Worked example: bannerWork 400 high gives workHeight 375 and 7 rows; 375 minus
                // 350 leaves 25, less than 40, so the grid becomes 6*50+65 = 365 and _cnt becomes
                // 6. With workHeight 395 the leftover is 45, so the grid becomes 7*50+65 = 415.
                int workHeight = this.bannerWork.Height - 25;
                // workHeight / 50 is integer division, so the value is already truncated before
                // the cast and Math.Truncate leaves it unchanged.
                decimal rowCount = (decimal)(workHeight / 50);
                _cnt = Math.Truncate(rowCount);
                // A leftover of at least 40 pixels keeps all counted rows; otherwise one row is
                // dropped so the last row isn't cut off.
                if (workHeight - _cnt * 50 >= 40)
                {
                    this.dg.Height = Convert.ToInt16(_cnt) * 50 + 65;
                    return;
                }
                this.dg.Height = Convert.ToInt16(_cnt - 1) * 50 + 65;
                _cnt -= 1;
            }
        }
        #endregion

        #region public

        public event EventHandler AfterCurrentRowChanged;
        /// <summary>
        /// Raised after an action has changed the order, with the order as sender and null
        /// arguments; ReturnItem and Delete pass their working copy rather than m_orderData.
        /// </summary>
        public event EventHandler AfterDataSourceChanged;
        /// <summary>
        /// Raised by dg_buttonClick with the strip Button as sender, only after the connection and
        /// reload checks have passed.
        /// </summary>
        public event EventHandler BeforeButtonClick;
        /// <summary>
        /// Raised after the action's switch returns normally; not raised when the action throws,
        /// when the connection fails or when a reloaded order aborts the click.
        /// </summary>
        public event EventHandler AfterButtonClick;
        /// <summary>
        /// Relays the grid's CurrentRowOffsetVisibleChanged, i.e. the button strip of the current
        /// row opening or closing.
        /// </summary>
        public event EventHandler AfterCurrentRowEc;

        #endregion

        #region Func Event

        /// <summary>
        /// Bound to AfterCellMouseDownClick in SetGridStyle; clicks on header rows (negative index)
        /// are ignored, and CurDg is set to "2" before that check, so even those mark this grid as
        /// the active one.
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e,Button _button)
        {
            this.mainForm.CurDg = "2";
            if (e.RowIndex < 0)
            {
                return;
            }
            string buttonAction = "";
            //解决手动折扣按钮快速点击，导致当前行获取异常的问题(在高端机器上仍然存在)//缓存行号
            int rowsIndex = e.RowIndex;
            // The strip stays open on a click unless the clicked button is "return", which sets
            // the flag to false so the strip closes.
            bool isAlwaysShow = true;
            if (_button != null)
            {
                buttonAction = _button.Name;
                isAlwaysShow = buttonAction == "return" ? false : true;
            }
            //修改数量
            if(e.ColumnIndex >=0 && e.X>=184 && this.dg.Columns[e.ColumnIndex].Name=="ItemName")
            {
                // A click 184 pixels or more into the ItemName cell opens the quantity editor;
                // SetQuantity itself returns early for rows that aren't weighed items.
                SetQuantity();
            }
            // Runs after SetQuantity, so the strip state, the enabled state and the second screen
            // follow the row as it stands after any quantity change.
            this.SetGridOffsetHeightVisible(buttonAction, rowsIndex, isAlwaysShow);
        }

        /// <summary>
        /// Entry point for every strip button: checks that the clicked row is still current, that
        /// the main till is reachable and, if configured, that the order hasn't changed elsewhere,
        /// then runs the action between BeforeButtonClick and AfterButtonClick.
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            GLog.Instance.WriteLog(String.Format("点击[{1}]按钮[{2}]:{0}", "BrowserList.dg_buttonClick", _button.Name, _button.Text), GLogEnum.TraceLog);
            try
            {
                mainForm.CurDg = "2";
                //当前的按钮发生变化则不执行
                if (this.dg.CurrentCell.RowIndex != _lastCurrentIndex)
                {
                    return;
                }

                // Every action needs a connection to the main till; when TryConnect fails only a
                // prompt is shown and no event is raised.
                if (DataSyncProxy.TryConnect())
                {
                    // With re-take enabled the order is fetched again before acting; a differing
                    // UpdateTime means another till changed it, so the fresh copy replaces
                    // m_orderData, is redisplayed, and the click is dropped so the user repeats it
                    // on current data.
                    if (m_orderData != null && m_isReTakeOrder)
                    {
                        //重新获取订单
                        var result_reTakeOrder = orderProxy.ReTakeOrder(m_orderData);
                        if (!string.IsNullOrEmpty(result_reTakeOrder.ErrMessage))
                        {
                            SysUIAssistor.ShowPrompt(result_reTakeOrder.ErrMessage);
                            return;
                        }
                        else
                        {
                            if (!result_reTakeOrder.Data.UpdateTime.Equals(m_orderData.UpdateTime))
                            {
                                m_orderData = result_reTakeOrder.Data;
                                ShowData(m_orderData);
                                SysUIAssistor.ShowPrompt("原订单已被修改，现已加载最新订单，请重新操作");
                                return;
                            }
                        }
                    }
                    if (this.BeforeButtonClick != null)
                    {
                        this.BeforeButtonClick(_button, null);
                    }

                    // The names matched here are the action strings passed to
                    // CreateCellButtonItem; an unmatched name runs no action but still raises both
                    // events.
                    switch (_button.Name)
                    {
                        case "wakeup":
                            this.WakeUp();
                            break;
                        case "reprint":
                            this.RePrint();
                            break;
                        case "urge":
                            this.Urge();
                            break;
                        case "discount":
                            this.Discount();
                            break;
                        case "reward":
                            // The gift button toggles: a row already of DiscountType.Reward is
                            // ungifted, any other row is gifted; GetCellItemContent changes the
                            // caption to match.
                            if (this.dg.CurrentRow.DataBoundItem is SaleItemData selectedItem && selectedItem.DiscountType == DiscountType.Reward)
                            {
                                CancelRewardItem();
                            }
                            else
                            {
                                this.RewardItem();
                            }
                            break;
                        case "description":
                            this.Description();
                            break;
                        case "return":
                            this.ReturnItem();
                            break;
                    }

                    if (this.AfterButtonClick != null)
                    {
                        this.AfterButtonClick(_button, null);
                    }
                }
                else
                {
                    SysUIAssistor.ShowPromptWithOffset("连接主收银失败");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the reload or an action ends up here as a message box;
                // AfterButtonClick isn't raised in that case.
                SysUIAssistor.ShowMessage(ex.Message, true);
            }
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            
        }

        private void dg_currentRowOffsetVisibleChanged(object sender, EventArgs e)
        {
            if (this.AfterCurrentRowEc != null)
            {
                this.AfterCurrentRowEc(sender, e);
            }
        }

        /// <summary>
        /// Handling DataError and setting Cancel keeps the grid's binding and formatting errors
        /// from reaching the user as the default error dialog.
        /// </summary>
        private void dg_dataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Fills the desk query with this control's business date and time segment before desks are
        /// loaded; _data has to be a DeskQuery, otherwise the cast gives null and the assignments
        /// throw.
        /// </summary>
        private void frmSelectDeskList_beforeLoadDesks(object _sender, string _action, object _data)
        {
            //指定当前营业日期、班次
            (_data as DeskQuery).BillDate = this.WorkDate;
            (_data as DeskQuery).TimeSegment = this.TimeSegment;
            (_data as DeskQuery).State = (DeskState)(-99);//加载台位信息
        }
        #endregion

        #region Func Button事件

        /// <summary>
        /// One handler for the paging labels (Click) and the cookbook buttons (MouseDown),
        /// dispatched by control Name; cases that return skip the closing SetEnabled.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    if (this.dg.FirstVisibleRowIndex > 0)
                    {
                        // Page size is the number of MinRowHeight rows that fit minus one, so one
                        // row overlaps between pages; for a 365-pixel grid with the 50-pixel rows
                        // set in SetGridStyle that is 7 - 1 = 6 rows.
                        this.dg.FixPageUp(this.dg.Height / this.dg.MinRowHeight - 1);
                    }
                    break;
                case "btnNext":
                    // Pages down only when the last visible row isn't already the last row.
                    if (this.dg.EndVisibleRowIndex < this.dg.Rows.Count - 1)
                    {
                        this.dg.FixPageDown(this.dg.Height / this.dg.MinRowHeight - 1);
                    }
                    break;
                case "btnOpenCookBook"://单台点菜
                    // Opening the cookbook is bracketed by two Locked calls with the two lock
                    // types swapped; the second call runs only when the first returned true, and a
                    // false first result leaves the handler without SetEnabled.
                    if (mainForm.Bean.Locked(TableLockType.CookBook, TableLockType.CookBookAll, "", "单台点菜"))
                    {
                        view.detail.footer.OpenCookBook();
                        mainForm.Bean.Locked(TableLockType.CookBookAll, TableLockType.CookBook, "", "单台点菜");
                    }
                    else
                    {
                        return;
                    }
                    break;
                case "btnOpenCookBookAll"://多台点菜/多台加菜
                    if (mainForm.Bean.Locked(TableLockType.CookBook, TableLockType.CookBookAll, "", "多台点菜"))
                    {
                        // Same bracket as the single-desk case, but OpenCookBook receives true as
                        // its third argument.
                        view.detail.footer.OpenCookBook(null, null, true);
                        mainForm.Bean.Locked(TableLockType.CookBookAll, TableLockType.CookBook, "", "多台点菜");
                    }
                    else
                    {
                        return;
                    }
                    break;
                case "reorder"://整单补打

                    // Asks for confirmation, then reprints the kitchen tickets of every item of
                    // mainForm.Bean.OrderData, which may be a different object from m_orderData.
                    if (SysUIAssistor.ShowConfirmWithOffset("确定进行整单补打厨打单吗？", "", 30, null, false) == DialogResult.OK)
                    {
                        PrintOrder(mainForm.Bean.OrderData, mainForm.Bean.OrderData.ItemList);
                    }
                    else
                    {
                        return;
                    }
                    break;
            }
            // Refreshes button states and captions after paging or after a cookbook or reprint
            // action has finished.
            SetEnabled();
        }
        #endregion

        #region Func 基本操作
        /// <summary>
        /// 上下键
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            // In saleOrder mode the keys belong to this grid only while it has focus, which keeps
            // arrow keys from moving the selection while another control is being used.
            if (this.Caller == "saleOrder" && !this.dg.Focused)
            {
                return;
            }
            // The button strip is closed before moving, so the newly selected row starts with its
            // strip hidden.
            this.dg.CurrentRowOffsetHeightVisible = false;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    this.dg.SkipUp();
                    break;
                case Keys.Down:
                    this.dg.SkipDown();
                    break;
                case Keys.PageUp:
                    this.dg.PageUp();
                    break;
                case Keys.PageDown:
                    this.dg.PageDown();
                    break;
            }
            // When the second screen is open, it is told which item is now current; the index
            // check returns before SetEnabled when there is no valid current row.
            if (FrmSecondScreen.Frm != null)
            {
                if (dg.CurrentRow == null || dg.CurrentRow.Index < 0 || dg.CurrentRow.Index >= dg.RowCount)
                {
                    return;
                }
                var saleItemData = dg.CurrentRow.DataBoundItem as SaleItemData;
                FrmSecondScreen.Frm.ItemFocus(saleItemData, dg.CurrentRow.Index);
            }
            SetEnabled();
        }
        #endregion

        #region Func 显示数据
        /// <summary>
        /// 显示点菜结果
        /// </summary>
        /// <param name="_orderData"></param>
        public void ShowData(SaleOrderData _orderData)
        {
            // Storing the order and resetting m_lastRowIndex and the strip first means even the
            // empty case below leaves no strip open for a stale row.
            m_orderData = _orderData;
            m_lastRowIndex = -1;
            dg.CurrentRowOffsetHeightVisible = false;
            // A null order, null item list or empty list unbinds the grid and clears the summary;
            // the second screen and the customer display aren't updated in this case.
            if (_orderData == null || _orderData.ItemList == null || _orderData.ItemList.Count == 0)
            {
                this.dg.DataSource = null;
                this.summaryPanel.ShowData(null, this.dg);
                this.SetEnabled();
                return;
            }
            // Assist data is reset on the item list before binding, so the rows are drawn from
            // refreshed values.
            SaleOrderTool.ResetAssistData(_orderData.ItemList);
            this.dg.SetBindSource(_orderData.ItemList);
            this.dg.Refresh();
            this.CalculateSummary();


            //刷新第二屏
            if (FrmSecondScreen.Frm != null)
            {
                FrmSecondScreen.Frm.RefreshUI(_orderData, false);
            }
            if (this.dg.Rows.Count > 0)
            {
                // Selects the first row that is displayed rather than row 0, so the view doesn't
                // scroll when the grid was already scrolled.
                this.dg.CurrentCell = dg.Rows[dg.FirstDisplayedCell.RowIndex].Cells[0];
            }
            if (this.Caller != "saleOrder")
            {
                // Outside saleOrder mode the grid takes focus so the arrow keys in ProcessKey act
                // on it at once.
                this.dg.Focus();
            }
            this.SetEnabled();
            //刷新显示器
            CustDisplayProxy.ShowToCustDisppay(0, "", "", "", _orderData.SaleAmount.ToString("0.##"));

        }


        /// <summary>
        /// 计算汇总信息
        /// </summary>
        private void CalculateSummary()
        {
            // Unlike RefreshSummary, this doesn't reset the assist data, since ShowData has just
            // done so.
            this.summaryPanel.ShowData(m_orderData, this.dg);
        }
        #endregion

        #region Func 单品备注
        /// <summary>
        /// Prompts for a memo starting from empty text; on OK only the enabled state is refreshed.
        /// </summary>
        public void SetDescription()
        {
            string orgDescription = "";
            if (SysUIAssistor.ShowInputDescription("请输入单品备注信息：", ref orgDescription, 521, 335) != DialogResult.OK)
            {
                return;
            }
            this.SetEnabled();
        }
        #endregion

        #region Func 单品折扣
        /// <summary>
        /// 设置单品折扣
        /// </summary>
        public void SetDiscount(DiscountMode _discountMode, decimal _value)
        {
            // Works on m_orderData and the current row's item; the item is changed in place and
            // the whole order is then saved.
            SaleOrderData orderData = this.m_orderData;
            SaleItemData itemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;
            SaleOrderProxy orderProxy = new SaleOrderProxy();
            // Gifted items and items whose option data doesn't allow discount (IsAllowDiscount
            // other than "Y") are refused before any permission check.
            if (itemData.DiscountReason == DiscountReason.Give)
            {
                SysUIAssistor.ShowPrompt("提示", "赠送菜品不允许折扣");
                return;
            }

            if (itemData.ItemData.DefaultOptionData.IsAllowDiscount != "Y")
            {
                SysUIAssistor.ShowPrompt("提示", "菜品不允许手工折扣");
                return;
            }


            SQLResult<bool> resultWrong = new SQLResult<bool>();
            // An operator with the single-item discount grant applies the discount directly within
            // their own DiscountLimitAmount; otherwise the result is pre-marked "nogrant" with the
            // requested value in Tag so the authorisation path below takes over.
            if (SysEnvironment.LoginData.OperatorData.GrantOption.DiscountOne)//直接具有折扣
            {
                resultWrong = SaleOrderTool.SetSaleItemDiscountPrice(itemData, _discountMode, _value, SysEnvironment.LoginData.OperatorData.DiscountLimitAmount);
            }
            else
            {
                resultWrong.ErrKey = "nogrant";
                resultWrong.Tag = _value;
            }

            // An error message from the helper ends the operation; an ErrKey without a message
            // falls through to the authorisation check.
            if (!string.IsNullOrEmpty(resultWrong.ErrMessage))
            {
                MessageBox.Show(resultWrong.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string tempOperCode = "";
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DiscountOne || resultWrong.ErrKey == "nogrant")//如果没有折扣权限，或者弹出了折扣不合适，则验证授权权限
            {
                // Tag is cut at the first '.' so it parses as a short: a request of 85.5 becomes
                // "85" and is passed to the authority form and later used as the discount limit.
                string discountRate = resultWrong.Tag.ToString();
                if (discountRate.IndexOf('.') > 0)
                {
                    discountRate = discountRate.Split('.')[0];
                }
                // A second operator has to authorise the discount; on OK their code is kept for
                // the special-operation log and the discount is applied again with the parsed rate
                // as the limit.
                FrmGaveAuthority frmGaveAuthority = new FrmGaveAuthority(PosOperatorGrant.DiscountAuth, short.Parse(discountRate));
                if (SysUIAssistor.ShowMaskFlatDialog(frmGaveAuthority, false, null, true) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    tempOperCode = frmGaveAuthority.OperCode;//赋值操作用户
                }
                //调用授权折扣方法
                resultWrong = SaleOrderTool.SetSaleItemDiscountPrice(itemData, _discountMode, _value, short.Parse(discountRate));

                if (!string.IsNullOrEmpty(resultWrong.ErrMessage))
                {
                    MessageBox.Show(resultWrong.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // WeChat orders send only the changed item through DiscountItem; on an error the
            // message is shown and the method still goes on to refresh and log. Other orders are
            // saved whole through Update and stop on error.
            if (orderData.FromType == OrderFromType.WeChat)
            {
                SQLResult<SaleOrderData> result = orderProxy.DiscountItem(orderData, itemData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                SQLResult<SaleOrderData> result = orderProxy.Update(orderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(orderData, null);
            }

            // Both this grid and the desk list grid are redrawn, and the summary is recalculated
            // from the changed item.
            this.dg.Refresh();
            view.deskList.dg.Refresh();
            this.RefreshSummary();
            // Log text names the discount mode; percentage mode includes the entered value, e.g.
            // 80 gives "折让比例：80%".
            string char2 = _discountMode == DiscountMode.ValueMode ? "按金额折让" : string.Format("按比例折让，折让比例：{0}%", _value);

            // The amount uses the "#.##" format, so a zero amount is written as an empty string.
            SpecialOperLogService.WriteSpecialOperLog(string.Format("菜品：“{0}”,{1},折让后金额：{2}元", itemData.ItemName, char2, itemData.SaleRealAmount.ToString("#.##")), orderData?.OrderNo, LogAction.Discount, tempOperCode);
        }
        #endregion

        #region Func 权限控制


        /// <summary>
        /// Recomputes the empty label, the strip buttons for WeChat orders, and the enabled state
        /// and captions of the two cookbook buttons from the current order and
        /// mainForm.Bean.DeskData.
        /// </summary>
        public void SetEnabled()
        {
            var grid = this.dg;
            var orderData = this.m_orderData;
            DeskData deskData = mainForm.Bean.DeskData;
            int rows = grid.Rows.Count;

            // The "no dishes" label shows exactly when the grid has no rows.
            this.lblEmpty.Visible = this.dg.Rows.Count == 0;
            if (this.m_orderData != null && this.m_orderData.FromType == OrderFromType.WeChat)
            {
                // WeChat orders in the New, Userpaylock, UserpayNeverPlace or CustomerSubmit state
                // hide the row buttons and drop the strip height to 0; in the Wait state they are
                // restored; any other state leaves them as they were.
                if (this.m_orderData.State == OrderState.New || this.m_orderData.State == OrderState.Userpaylock
                    || this.m_orderData.State == OrderState.UserpayNeverPlace || this.m_orderData.State == OrderState.CustomerSubmit)
                {
                    this.SetCellItemEnable(false);
                }
                else if (this.m_orderData.State == OrderState.Wait)
                {
                    this.SetCellItemEnable(true);
                }
            }
            //如果是加菜则灰色
            if (deskData == null || deskData.UseState == DeskState.Idle || (int)deskData.UseState == (int)DeskState.ReserveUnHappend || deskData.UseState == DeskState.Reserve)
            {

                //如果台位信息为null或空闲，则灰
                this.btnOpenCookBook.Enabled = false;
            }
            else
            {
                // Single-desk ordering is enabled for every desk that exists and isn't idle,
                // reserved or in the ReserveUnHappend state.
                this.btnOpenCookBook.Enabled = true;
            }

            // Multi-desk ordering needs a desk that either belongs to a master desk or has child
            // desks; a lone desk or no desk disables it.
            if (deskData == null)
            {
                this.btnOpenCookBookAll.Enabled = false;
            }
            else if (IsChildDesk() || deskData.IsExistChildDesk)//子台不实时更新，直接通过主真台位操作，解决数据不一致问题
            {
                this.btnOpenCookBookAll.Enabled = true;
            }
            else
            {
                this.btnOpenCookBookAll.Enabled = false;
            }


            // The captions read "add dishes" once the cart list holds at least one non-fee row and
            // "order dishes" otherwise; IsExistItems reads view.detail.cartList, not this grid.
            bool isCookBook = IsExistItems();
            this.btnOpenCookBook.Text = isCookBook ? "单台加菜" : "单台点菜";
            this.btnOpenCookBookAll.Text = isCookBook ? "多台加菜" : "多台点菜";
        }
        /// <summary>
        /// Switches the row button strip between 40 pixels with visible buttons and 0 pixels with
        /// hidden ones; it expects Columns[0] to be the DataGridViewRichLabelColumnEx holding the
        /// "buttons" items.
        /// </summary>
        public void SetCellItemEnable(bool _value)
        {
            if (_value)
            {
                this.dg.CurrentRowOffsetHeight = 40;
            }
            else
            {
                this.dg.CurrentRowOffsetHeight = 0;
            }

            foreach (RichLabelItem item in (this.dg.Columns[0] as DataGridViewRichLabelColumnEx).Items)
            {
                if (item.Name == "buttons")
                {
                    item.Visible = _value;
                }
            }
        }

        #endregion

        #region Func SetQuantity 设置数量
        /// <summary>
        /// Closes the strip and forgets the last clicked row, so the next click opens the strip as
        /// on a new row.
        /// </summary>
        public void ClearStatus()
        {
            dg.CurrentRowOffsetHeightVisible = false;
            this.m_lastRowIndex = -1;
        }
        /// <summary>
        /// Edits the quantity of a weighed item on the current row, scaling child items and amount,
        /// updating the sale-status count and saving; a quantity of 0 deletes the item after
        /// confirmation.
        /// </summary>
        public void SetQuantity()
        {
            if (this.dg.CurrentCell == null)
            {
                return;
            }
            var orderData = this.m_orderData;
            SaleItemData saleItemData = this.dg.Rows[this.dg.CurrentCell.RowIndex].DataBoundItem as SaleItemData;        //当前菜品
            decimal oldQuantity = saleItemData.SaleQuantity;
            // Rows without a RecNo, or whose RecNo contains "-", are left untouched.
            if (saleItemData == null || saleItemData.RecNo == null || saleItemData.RecNo.Contains("-"))
            {
                return;
            }
            //不是称重菜品时，不允许修改产量
            if (orderData == null || saleItemData.ItemData == null || saleItemData.ItemData.DefaultOptionData == null || saleItemData.ItemData.DefaultOptionData.IsWeight != "Y")
                return;

            //如果是已经支付过的订单，则不允许修改产量
            if (orderData.PayList != null && orderData.PayList.Count > 0)
            {
                // On a paid order only orders from the SaleOrder source can be changed, and only
                // after the user confirms.
                if (orderData.FromType != OrderFromType.SaleOrder) return;
                //弹窗确定修改吗？
                if (SysUIAssistor.ShowConfirmWithOffset($"订单[{orderData.OrderNo}]已支付,真的要继续修改数量吗！", "", 30, null, true) !=DialogResult.OK)
                    return;
            }



            // inputQuantity and oldQuantity hold the same starting value; the delta below is
            // measured against it.
            decimal inputQuantity = saleItemData.SaleQuantity;
            decimal quantity = 1;
            var frmInputNm = new FrmInputNumeric();
            frmInputNm.Prompt = "请输入销量数量";
            frmInputNm.MinValue = 0;
            // Accepts 0 to 999 with two decimal places, pre-filled with the current quantity;
            // cancelling leaves the item unchanged.
            frmInputNm.MaxValue = 999;
            frmInputNm.DecimalPlace = 2;
            frmInputNm.Value = saleItemData.SaleQuantity;
            frmInputNm.IsShowZero = true;
            if (frmInputNm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            quantity = frmInputNm.Value;
            var addQuantity = quantity - inputQuantity;
            // Only increases are checked through SelectSaleStatus for the added amount; a refusal
            // refreshes the button states and stops.
            if (quantity > oldQuantity)
            {
                var res = SellAssistor.SelectSaleStatus(saleItemData.ItemData, addQuantity, false);
                if (!res.Data)
                {
                    SetEnabled();
                    return;
                }
            }

            if (quantity == 0)
            {
                if (SysUIAssistor.ShowConfirmWithOffset("菜品将被删除，真的要继续吗？", "", 30, null, true) !=DialogResult.OK)
                    return;
            }

            // Zero goes to Delete, which has its own permission check, so the item is removed
            // rather than saved with quantity 0.
            if (quantity <= 0)
            {
                Delete();
                return;
            }

            //更新赠送数量
            decimal addGiveQuantity = addQuantity;
            // A present row with price 0 counts the change twice in the give-quantity update:
            // going from 2 to 3 gives addQuantity 1 and addGiveQuantity 2.
            if (saleItemData.DiscountReason == DiscountReason.Present && saleItemData.SalePrice == 0)
            {
                addGiveQuantity = 2 * addQuantity;
            }

            // Child quantities are scaled by new/old parent quantity before the parent is
            // overwritten: parent 2 with a child of 4 changed to 3 gives 4*3/2 = 6; an old parent
            // quantity of 0 divides by 1 instead.
            foreach (var item in saleItemData.ChildItems)
            {
                decimal childQuantity = 1;
                if (saleItemData.SaleQuantity != 0)
                {
                    childQuantity = saleItemData.SaleQuantity;
                }
                item.SaleQuantity = item.SaleQuantity * quantity / (childQuantity);
            }
            saleItemData.SaleQuantity = quantity;
            // The amount is recomputed from price, e.g. 1.5 at 20 gives 30, and the row is marked
            // as weighed.
            saleItemData.SaleAmount = saleItemData.SaleQuantity * saleItemData.SalePrice;
            saleItemData.WeightState = SaleItemWeightStatus.IsWeight;
            SellAssistor.UpdateQuantity(saleItemData.ItemData,addGiveQuantity);

            // The whole order is saved; on error the message is shown and no event or refresh
            // follows, though the in-memory item already holds the new values.
            SQLResult<SaleOrderData> result = orderProxy.Update(orderData);

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                return;
            }
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(orderData, null);
            }
            this.dg.Refresh();
            this.RefreshSummary();
        }

        #endregion

        #region Func 菜品进度状态

        /// <summary>
        /// Reprints the kitchen tickets of the given items: items in the Kiting state are first
        /// switched to Submit in memory, the ticket is printed, then the server update moves them
        /// back to Kiting.
        /// </summary>
        public void PrintOrder(SaleOrderData _Order, List<SaleItemData> _itemDatas)
        {
            // The Submit branch of UpdateProgressState always returns true, so the early return is
            // reached only when it returns false.
            if (!UpdateProgressState(_Order, SaleItemProgressStatus.Submit)) return;//状态变更为  厨打中
            try
            {
                KitchenPrintProxy printProxy = new KitchenPrintProxy();
                printProxy.KitPrint(_Order, _itemDatas, KitPrintType.KitPrint);
            }
            catch (Exception ex)
            {
                // A print failure is only logged; the state is still restored below, so items
                // don't stay in Submit.
                GLog.Instance.WriteLog(string.Format("厨打失败：{0}", ex), GLogEnum.FunctionLog);
            }
            UpdateProgressState(_Order, SaleItemProgressStatus.Kiting);//状态变更回 厨打状态
        }


        /// <summary>
        /// 更新数据库菜品的制作状态
        /// </summary>
        /// <param name="_state"></param>
        private bool UpdateProgressState(SaleOrderData _Order, SaleItemProgressStatus _ProcessStatus)
        {
            // For Submit only the in-memory items change, each Kiting item becoming Submit;
            // nothing is saved.
            if (_ProcessStatus == SaleItemProgressStatus.Submit)
            {
                foreach (var _saleItem in _Order.ItemList)
                {
                    if (_saleItem.ProgressState == SaleItemProgressStatus.Kiting)
                    {
                        _saleItem.ProgressState = SaleItemProgressStatus.Submit;
                    }
                }
            }
            else
            {
                SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
                // Any other status goes to the server with Deliver and the requested status for
                // the whole order; on error it is logged, shown, and false is returned with the
                // in-memory states left unchanged.
                SQLResult<SaleItemData> result = saleOrderProxy.UpdateItemListProgressState(_Order.OrderNo, SaleItemProgressStatus.Deliver, _ProcessStatus);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("BrowserList:[{0}]", result.ErrMessage), GLogEnum.FunctionLog);
                    MessageBox.Show("BrowserList" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // After a successful server update, items still in Submit are set back to Kiting
                // in memory to match.
                foreach (var _saleOrder in _Order.ItemList)
                {
                    if (_saleOrder.ProgressState == SaleItemProgressStatus.Submit)
                    {
                        _saleOrder.ProgressState = SaleItemProgressStatus.Kiting;
                    }
                }
            }
            return true;
        }
        #endregion

        #region Func 表格样式
        /// <summary>
        /// Called once from OnLoad; the only step is building the grid style and columns.
        /// </summary>
        private void InitFace()
        {
            SetGridStyle();
        }
        /// <summary>
        /// 设置显示格样式为类似记事本模式
        /// </summary>
        private void SetGridStyle()
        {
            // 50 pixels serves as MinRowHeight and row height; the paging in buttons_click divides
            // by MinRowHeight, so it relies on this value having been set.
            int minHeihgt = 50;
            DataGridViewEx dg = this.dg;
            dg.Columns.Clear();//清空所有的列。一定要放置界面初始化的第一行代码进行
            dg.CrossColumns.Clear();

            //设置显示方式
            dg.ViewMode = GridViewMode.ImageAndText;
            // Virtual mode with no scroll bars; scrolling happens only through the paging labels
            // and the keys handled in ProcessKey.
            dg.VirtualMode = true;
            dg.ScrollBars = ScrollBars.None;
            // Outside saleOrder mode the grid suppresses key presses, leaving navigation to
            // ProcessKey.
            if (Caller != "saleOrder")
            {
                dg.SuppressKeyPress = true;
            }
            dg.RowHeadersVisible = false;
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;//禁止用户改变列的宽度
            dg.AllowUserToResizeRows = false;//禁止用户改变列的宽度
            dg.IsIgnoreHalfRow = true;//忽略余数
            dg.MultiSelect = false;//不允许多行选中
            dg.HideSelection = false;// grid失去焦点时保持有焦点的颜色
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//整行选中


            dg.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;//列表文字显示方式
            dg.Font = new Font("微软雅黑", 11);//默认字体
            dg.BackgroundColor = Color.White;
            dg.CurrentRowOffsetHeightVisible = false;
            // The strip under the current row is 40 pixels high but starts hidden;
            // SetGridOffsetHeightVisible opens it and SetCellItemEnable may set the height to 0.
            dg.CurrentRowOffsetHeight = 40;
            //列头设置
            dg.ColumnHeadersVisible = !string.IsNullOrEmpty(ColumnHeader); ;
            dg.ColumnHeadersHeight = 25;
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font = new Font(dg.Font.FontFamily, 10);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(122, 125, 136); //灰色
            dg.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            dg.BorderStyle = System.Windows.Forms.BorderStyle.None;

            //设置边框样式
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;
            // Cell borders are drawn dashed, 2 pixels on and 2 off.
            dg.CellBorderPattern = new float[] { 2, 2 };
            dg.CellBorderIndent = 0;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = dg.GridColor = dg.CellBorderColor = Color.Silver;

            //设置默认样式
            dg.RowsDefaultCellStyle.ForeColor = dg.DefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            dg.RowsDefaultCellStyle.SelectionForeColor = dg.DefaultCellStyle.SelectionForeColor = Color.FromArgb(40, 40, 40);
            // The selection colour is an amber with alpha 40, so selected rows get a light tint
            // while text stays dark.
            dg.RowsDefaultCellStyle.SelectionBackColor = dg.DefaultCellStyle.SelectionBackColor = Color.FromArgb(40, 255, 195, 0);
            dg.MinRowHeight = minHeihgt;
            dg.RowTemplate.Height = minHeihgt;
            dg.ListViewItemParameters.Space = 0;

            //事件绑定
            dg.CurrentRowOffsetVisibleChanged += new EventHandler(dg_currentRowOffsetVisibleChanged);
            // Mouse clicks open or close the strip, strip buttons go to dg_buttonClick, and every
            // rich-label item asks GetCellItemContent for its text.
            dg.AfterCellMouseDownClick += new CustomDataGridViewCellMouseEventHandler(dg_afterCellMouseDownClick);
            dg.BeforeButtonClick += new CellButtonClickHandler(dg_buttonClick);
            dg.GetCellItemContentHandler += new GetCellItemContentHandler(GetCellItemContent);
            //表格列设置

            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = "行";
            col.Name = "RecNo";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            col.Width = 25;
            col.MinimumWidth = 25;
            col.DefaultCellStyle.Font = new Font(dg.Font.FontFamily, 9);
            col.ValueType = typeof(string);
            // The narrow first column shows the item's RecNo in a 9-point font with the offsets
            // below.
            col.DataPropertyName = "RecNo";
            col.ReadOnly = true;
            col.SetOffset(5, 12);
            col.SetEcIconOffset(-3, 10);
            dg.CrossColumns.Add(col);

            DataGridViewRichLabelColumnEx col2 = new DataGridViewRichLabelColumnEx();
            col2.HeaderText = ColumnHeader;
            col2.Name = "ItemName";
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col2.MinimumWidth = 70;
            col2.CellPadding=new Padding(0,0,0,2);
            col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The item column has no bound property; each rich-label item names its own
            // DisplayMember, and GetCellItemContent decides the final text.
            col2.DataPropertyName = "";
            col2.ReadOnly = true;
            SetCellItems(col2);

            dg.CrossColumns.Add(col2);
            // Columns are registered through CrossColumns and turned into real grid columns by
            // CreateStyleColumns.
            dg.CreateStyleColumns();//必须调用，否则没有设置列属性！
        }

        /// <summary>
        /// Adds the drawn parts of the item column in this order: progress badge, dish name,
        /// price-adjust badge, quantity, amount, struck-through original amount, attached
        /// properties and memo, then the row buttons.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            int itemNameFontSize = 12;
            int itemNameOffsetY = 10;
            RichLabelItem item = new RichLabelItem();
            item.LabelType = RichLabelType.Sharp;
            item.Name = "ProgressState";
            item.DisplayMember = "ProgressState";
            item.Dock = ContentItemDockStyle.Left;
            item.BorderWidth = 1;
            item.BorderColor = Color.FromArgb(255, 102, 0);
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(255, 102, 0);
            item.SelectedForeColor = Color.White;
            item.SelectedBorderColor = Color.Gray;
            item.SelectedBackColor = Color.FromArgb(255, 102, 0);
            item.Font = new Font(this.dg.Font.FontFamily, 10, FontStyle.Bold);
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            item.TextVerticalAlign = TextVerticalAlign.Center;
            item.Width = 16;
            item.Height = 16;
            item.OffsetX = 4;
            // The 16-pixel progress badge sits at the left, 14 pixels down; GetCellItemContent
            // sets its text and colours per row.
            item.OffsetY = 14;
            item.TextOffsetX = 0;
            item.TextOffsetY = -1;
            item.Radius = 4;
            item.IsDefaultContent = false;
            item.IsDrawWhenEmpty = true;
            _col.Items.Add(item);


            //菜品名称
            item = new RichLabelItem();
            item.Name = "ItemName";
            item.DisplayMember = "ItemName";
            item.Dock = ContentItemDockStyle.MiddleLeft;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, itemNameFontSize);
            item.SelectedForeColor = item.ForeColor;
            item.Width = 0;
            item.OffsetX = 25;
            // The name starts 25 pixels in, past the badge, and fills the line; GetCellItemContent
            // changes its vertical offset per row.
            item.OffsetY = itemNameOffsetY - 2;
            item.IsFillLine = true;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //价格调整原因标签
            item = new RichLabelItem();
            item.Name = "AdjustPriceReson";
            item.Dock = ContentItemDockStyle.Left;
            item.LabelType = RichLabelType.Sharp;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, 10, FontStyle.Bold);
            item.BorderColor = item.SelectedBorderColor = Color.Red;
            item.Radius = 6;
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = Color.Red;
            item.DisplayMember = "AdjustPriceReson";
            item.IsFillLine = false;
            item.Width = 17;
            item.Height = 17;
            // The discount badge is placed 170 pixels in; GetCellItemContent leaves it empty for
            // returned rows.
            item.OffsetX = 170;
            item.OffsetY = 0;
            item.OffsetWidth = 0;
            item.TextOffsetX = 0;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            //数量
            item = new RichLabelItem();
            item.LabelType = RichLabelType.Sharp;
            item.Name = "SaleQuantity";
            item.DisplayMember = "SaleQuantity";
            item.Dock = ContentItemDockStyle.BottomRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, itemNameFontSize - 1);
            item.ForeColor = Color.FromArgb(75, 75, 75);
            item.SelectedForeColor = item.ForeColor;
            item.Width = 50;
            // Quantity and amount share the bottom-right dock, the quantity shifted 70 pixels left
            // of the amount.
            item.OffsetX = -70;
            item.OffsetY = itemNameOffsetY;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            //菜品金额
            item = new RichLabelItem();
            item.LabelType = RichLabelType.Sharp;
            item.Name = "SaleAmount";
            item.DisplayMember = "SaleAmount";
            item.Dock = ContentItemDockStyle.BottomRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, itemNameFontSize - 1);
            item.ForeColor = Color.FromArgb(255, 100, 89);
            item.SelectedForeColor = item.ForeColor;
            item.Width = 55;
            item.OffsetX = -5;
            item.OffsetY = itemNameOffsetY;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //原价
            item = new RichLabelItem();
            item.LabelType = RichLabelType.Sharp;
            item.Name = "OrginalAmount";
            item.DisplayMember = "OrginalAmount";
            item.Dock = ContentItemDockStyle.BottomRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // The original amount uses a strikeout font and sits 18 pixels below the amount; it
            // only has text when the price was changed.
            item.Font = new Font(this.dg.Font.FontFamily, itemNameFontSize - 1, FontStyle.Strikeout);
            item.ForeColor = Color.Red;
            item.SelectedForeColor = item.ForeColor;
            item.Width = 50;
            item.OffsetX = -5;
            item.OffsetY = itemNameOffsetY + 18;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            //附加属性列表
            item = new RichLabelItem();
            item.Name = "AttachItems";
            item.Dock = ContentItemDockStyle.None;
            // Attached properties and memo are drawn in grey below the name, cut to 26 characters
            // by GetCellItemContent.
            item.LabelType = RichLabelType.Wave;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, 10);
            item.ForeColor = Color.Gray;
            item.SelectedForeColor = item.ForeColor;
            item.DisplayMember = "AttachItems";
            item.IsFillLine = false;
            item.Width = 350;
            item.OffsetX = 15;
            item.OffsetY = -5;
            item.OffsetHeight = 6;
            item.IsDefaultContent = false;
            _col.Items.Add(item);
            // Button positions are counted from 0; in saleOrder mode there is no wake-up button,
            // so urge takes slot 0 and the strip holds five buttons instead of six.
            int itemIndex = 0;

            //操作按钮
            if (Caller != "saleOrder")
            {
                item = CreateCellButtonItem("wakeup", "即起", itemIndex++);

                _col.Items.Add(item);
            }
            item = CreateCellButtonItem("urge", "催菜", itemIndex++);
            _col.Items.Add(item);

            item = CreateCellButtonItem("return", "退菜", itemIndex++);
            _col.Items.Add(item);
            item = CreateCellButtonItem("discount", "折扣", itemIndex++);
            _col.Items.Add(item);
            item = CreateCellButtonItem("reward", "赠送", itemIndex++);
            _col.Items.Add(item);
            item = CreateCellButtonItem("reprint", "补打", itemIndex++);
            _col.Items.Add(item);
        }
        /// <summary>
        /// Every strip button shares the item name "buttons", which SetCellItemEnable and
        /// GetCellItemContent use to find them; the Action string tells them apart and is what
        /// dg_buttonClick switches on.
        /// </summary>
        private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
        {
            RichLabelItem b = new RichLabelItem()//下单按钮
            {
                Name = "buttons",
                Action = _action,
                Dock = ContentItemDockStyle.Bottom_Left,
                LabelType = RichLabelType.Sharp,
                ParentColor = Color.White
            };
            b.BorderColor = b.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            b.Radius = 8;
            b.ForeColor = b.SelectedForeColor = b.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            b.BackColor = b.SelectedBackColor = Color.White;
            b.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            b.DisplayMember = "";
            b.Font = new Font("微软雅黑", 10, FontStyle.Bold);
            b.Action = _action;
            b.Text = _text;
            b.Width = 43;
            b.Height = 35;
            // Buttons sit in the strip at the bottom of the open row, 48 px apart from its left:
            // index 0 at 2, index 1 at 50, and index 5 at 242.
            b.OffsetX = (b.Width + 5) * _index + 2;
            b.OffsetY = -16;
            b.TextHorizontalAlign = TextHorizontalAlign.Center;
            b.IsFillLine = false;
            b.ClickOffsetX = 0;
            b.ClickOffsetY = 0;
            b.IsDefaultContent = false;
            // Marks the item as clickable, unlike the purely drawn items above.
            b.IsHotArea = true;
            return b;
        }

        /// <summary>
        /// Returns the text of one rich-label item for one row and, while doing so, sets that
        /// item's colours, vertical offset, caption and enabled state for the row being drawn.
        /// </summary>
        private object GetCellItemContent(System.Drawing.Graphics _g,
           DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData,
           object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            var item = _rowData as SaleItemData;
            // Returned rows and rows with Memo "Premium" (shown with a fee badge) count as fee or
            // inactive rows and are drawn in light grey.
            bool isPremium = item.ProgressState == SaleItemProgressStatus.Return || item.Memo == "Premium";//是否是费用类菜品
            //disableColor
            Color disableColor = Color.FromArgb(180, 180, 180);
            bool isSelected = this.dg.CurrentRow != null && this.dg.CurrentRow.Index == _cell.RowIndex;
            //默认颜色
            _item.ForeColor = _item.SelectedForeColor = isPremium ? disableColor : Color.FromArgb(40, 40, 40);

            // A row has a second line when it carries attached properties or any memo; that
            // decides whether the name is pushed down to the middle.
            bool isShowMemo = item.AttachPropertyItemList != null && item.AttachPropertyItemList.Count > 0;
            isShowMemo = isShowMemo || !string.IsNullOrEmpty(item.Memo);
            string result = "";

            switch (_item.Name)
            {
                case "ProgressState":
                    // The badge shows the progress text, replaced by "费" for fee rows; inactive
                    // rows get a grey badge, others orange.
                    result = SaleOrderTool.GetItemProgressStateText(item.ProgressState);
                    if (item.Memo == "Premium")
                    {
                        result = "费";
                    }
                    if (isPremium)
                    {
                        _item.BorderColor = _item.SelectedBorderColor = disableColor;
                        _item.ForeColor = _item.SelectedForeColor = Color.White;
                        _item.BackColor = _item.SelectedBackColor = disableColor;
                    }
                    else
                    {
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(255, 102, 0);
                        _item.ForeColor = _item.SelectedForeColor = Color.White;
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 102, 0);
                    }
                    break;
                case "AdjustPriceReson":
                    // Returned rows show no discount badge; other rows get the text from
                    // SaleOrderTool.GetDisocuntText.
                    if (item.ProgressState == SaleItemProgressStatus.Return)
                    {
                        result = "";
                    }
                    else
                    {
                        result = this.GetDiscountText(_item, _rowData);
                    }
                    _item.ForeColor = _item.SelectedForeColor = Color.White;
                    break;
                case "ItemName":
                    result = _defaultData.ToString();//菜名
                    // A single-line name with no second line is moved 12 pixels down to centre it;
                    // fee and returned rows always use 10.
                    _item.OffsetY = !isShowMemo && _defaultRowCount == 1 ? 12 : 0;
                    if (isPremium)
                    {
                        _item.OffsetY = 10;
                    }
                    break;
                case "SaleQuantity":
                    result = _defaultData.ToString();
                    break;
                case "SaleAmount":
                    // Returned rows show the original real amount and other rows the sale real
                    // amount, each plus the attach, child attach and child price-change amounts:
                    // 30 + 5 + 0 + 2 gives "37", and 12.50 prints as "12.5".
                    if (item.ProgressState == SaleItemProgressStatus.Return)
                    {
                        result = (item.OriginalRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount).ToString("0.##");//加上变价金额
                    }
                    else
                    {
                        result = (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount).ToString("0.##");
                    }
                    break;
                case "OrginalAmount":
                    // The struck-through original total appears only when the original and sale
                    // real amounts differ on a row that isn't returned, e.g. 40 before a 25%
                    // discount next to 30 after it.
                    if (item.OriginalRealAmount != item.SaleRealAmount && item.ProgressState != SaleItemProgressStatus.Return)
                    {
                        result = (item.OriginalRealAmount + item.OriginalAttcahAmount + item.OriginalChildAttcahAmount + item.OriginalChildddPriceAmount).ToString("0.##"); ;
                    }
                    else
                    {
                        result = "";
                    }
                    _item.ForeColor = _item.SelectedForeColor = isPremium ? disableColor : Color.Red;
                    break;
                case "AttachItems":
                    // Builds the property summary and appends the memo in parentheses, except the
                    // "Premium" marker; past 26 characters the text is cut and an ellipsis added,
                    // so a 30-character summary shows its first 26.
                    result = SaleOrderTool.GetAttachPropertySummary(item.AttachPropertyItemList);
                    
                    if (!string.IsNullOrEmpty(item.Memo)&& item.Memo != "Premium")
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            result ="(" + item.Memo +")";
                        }
                        else 
                        {
                            result += ",(" + item.Memo + ")";
                        }
                    }
                    if (result.Length >26)
                    {
                        result = result.Substring(0,26) + "…";
                    }
                    break;
                case "buttons":
                    // Button captions appear only on the selected row with its strip open, for
                    // rows that aren't fee or returned, whose item CategoryId isn't 0, and whose
                    // drawing bounds start below 20 pixels; otherwise the caption is empty.
                    if (isSelected&&dg.CurrentRowOffsetHeightVisible && !isPremium && item.ItemData.CategoryId != 0 && _referBounds.Y > 20)
                    {
                        result = _item.Text;
                    }
                    else
                    {
                        result = "";
                    }
                    // The enabled checks below read the current row rather than the row being
                    // drawn; captions are only given for the current row, so the two agree where
                    // it matters.
                    if (_item.Action == "wakeup" && dg.CurrentRow != null)
                    {
                        var currentRowData = dg.CurrentRow.DataBoundItem as SaleItemData;
                        //处理押金菜品即起问题
                        if (currentRowData.ItemId == -1)
                        {
                            if (currentRowData.DiscountType == DiscountType.Deposit || currentRowData.DiscountType == DiscountType.PatronDeposit)
                            {
                                _item.Enabled = false;
                                // This break leaves the whole switch, skipping the remaining
                                // action checks; each item has one Action, so none of them would
                                // match anyway.
                                break;
                            }
                        }
                        //处理套餐子级菜品即起
                        _item.Enabled = SaleOrderTool.IsCanWakeUp(item);

                    }

                    if (_item.Action == "reward" && dg.CurrentRow != null)
                    {
                        var currentRowData = dg.CurrentRow.DataBoundItem as SaleItemData;
                        // Deposit and patron-deposit rows can't be gifted, discounted or returned;
                        // a gifted row turns the gift button into "撤赠" (ungift), and other rows
                        // reset it to "赠送".
                        if (currentRowData.DiscountType == DiscountType.Deposit || currentRowData.DiscountType == DiscountType.PatronDeposit)
                        {
                            _item.Enabled = false;
                        }
                        else if (currentRowData.DiscountType == DiscountType.Reward)
                        {
                            _item.Enabled = true;
                            _item.Text = "撤赠";
                        }
                        else
                        {
                            _item.Enabled = true;
                            _item.Text = "赠送";
                        }
                    }
                    if (_item.Action == "discount" && dg.CurrentRow != null)
                    {
                        var currentRowData = dg.CurrentRow.DataBoundItem as SaleItemData;
                        if (currentRowData.DiscountType == DiscountType.Deposit || currentRowData.DiscountType == DiscountType.PatronDeposit)
                        {
                            _item.Enabled = false;
                        }
                        else
                        {
                            // Discount is enabled only when the item's option data has
                            // IsAllowDiscount "Y", the same rule SetDiscount enforces.
                            _item.Enabled = item.ItemData.DefaultOptionData.IsAllowDiscount == "Y";
                        }
                    }
                    if (_item.Action == "return" && dg.CurrentRow != null)//退菜不做任何限制
                    {
                        var currentRowData = dg.CurrentRow.DataBoundItem as SaleItemData;
                        if (currentRowData.DiscountType == DiscountType.Deposit || currentRowData.DiscountType == DiscountType.PatronDeposit)
                        {
                            _item.Enabled = false;
                        }
                        else
                        {
                            _item.Enabled = true;
                        }
                    }
                    if (_item.Action == "urge" && dg.CurrentRow != null)
                    {
                        var currentRowData = dg.CurrentRow.DataBoundItem as SaleItemData;
                        //处理押金菜品催菜问题
                        if (currentRowData.ItemId == -1)
                        {
                            if (currentRowData.DiscountType == DiscountType.Deposit || currentRowData.DiscountType == DiscountType.PatronDeposit)
                            {
                                _item.Enabled = false;
                                break;
                            }
                        }
                        _item.Enabled = true;
                    }

                    if (_item.Action == "reprint" && dg.CurrentRow != null)
                    {
                        var currentRowData = dg.CurrentRow.DataBoundItem as SaleItemData;
                        //处理押金菜品补打问题
                        if (currentRowData.ItemId == -1)
                        {
                            if (currentRowData.DiscountType == DiscountType.Deposit || currentRowData.DiscountType == DiscountType.PatronDeposit)
                            {
                                _item.Enabled = false;
                                break;
                            }
                        }
                        _item.Enabled = true;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// The item argument isn't used; the text depends only on the row's data.
        /// </summary>
        private string GetDiscountText(RichLabelItem _item, object _rowData)
        {
            return SaleOrderTool.GetDisocuntText(_rowData as SaleItemData);
        }
        /// <summary>
        /// Resets assist data before recalculating the summary; m_orderData must not be null here.
        /// </summary>
        private void RefreshSummary()
        {
            SaleOrderTool.ResetAssistData(this.m_orderData.ItemList);
            this.summaryPanel.ShowData(this.m_orderData, this.dg);
        }

        #endregion

        #region *******************单品功能******************************
        /// <summary>
        /// Marks the current item as woken up, prints the wake-up ticket and saves a dish-out
        /// record, then raises AfterDataSourceChanged whatever UpdateProgressState returned.
        /// </summary>
        private void WakeUp()
        {
            var status = SaleItemProgressStatus.WakeUp;
            this.UpdateProgressState(status);
            var itemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;
            PrintItem(status, m_orderData, itemData);

            if (AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(m_orderData, null);
            }
        }

        /// <summary>
        /// After confirmation, sets the current item to Submit, prints a kitchen ticket, then sets
        /// it to Kiting; each state change is a separate save through UpdateProgressState.
        /// </summary>
        private void RePrint()
        {
            if (SysUIAssistor.ShowConfirmWithOffset("确定进行单品补打厨打单吗？", "", 30, null, false) != DialogResult.OK)
            {
                return;
            }

            var status = SaleItemProgressStatus.Submit;
            this.UpdateProgressState(status);
            var itemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;
            PrintItem(status, m_orderData, itemData);

            status = SaleItemProgressStatus.Kiting;
            this.UpdateProgressState(status);
            if (AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(m_orderData, null);
            }
        }
        private void Urge()
        {
            var itemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;

            var status = SaleItemProgressStatus.Urge;
            // Refuses a second urge within one minute of the item's last recorded progress change:
            // 40 seconds after the last change gives 0.67 minutes and is refused.
            // UpdateProgressState stamps ProgressTime, so a recent wake-up or reprint also blocks
            // an urge.
            if ((DateTime.Now - DateTime.Parse(itemData.ProgressTime)).TotalMinutes <= 1)
            {
                SysUIAssistor.ShowPrompt("1分钟之前刚催过！", "注意：连续【催菜】必须大于1分钟");
                return;
            }
            // Printing and the success message happen only when the state change was saved.
            if (!this.UpdateProgressState(status))
            {
                return;
            }
            PrintItem(status, m_orderData, itemData);
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(m_orderData, null);
            }
            // Shows the success message in the footer flash panel for 3000 ms.
            flash.ShowMessage("催菜成功!", 3000);
        }
        private void ReturnItem()
        {
            // Operators without the DeleteBill grant, other than user code "1001", need another
            // operator's authorisation; paid orders are refused either way.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DeleteBill&& SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001") == false)//没有管理员权限
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.DeleteBill), false, null, true) != DialogResult.OK)
                {
                    return;
                }
            }

            SaleOrderData tempOrderData = this.m_orderData;
            if (tempOrderData != null)
            {
                if (tempOrderData.PayList != null && tempOrderData.PayList.Count > 0)
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行退菜！", tempOrderData.OrderNo));
                    return;
                }
            }

            SaleItemData saleItemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;

            decimal quantity = saleItemData.SaleQuantity;
            decimal returnQuantity = saleItemData.SaleQuantity;

            // Single portions are returned whole without a prompt; larger quantities ask for
            // 0.00001 up to the full quantity with four decimals.
            if (quantity> 1)
            {
                FrmInputNumeric frmInputNumeric = new FrmInputNumeric();
                frmInputNumeric.IsDynamicShowPrompt = false;
                frmInputNumeric.Prompt = "请输入退菜数量";
                
                    frmInputNumeric.MustPrompt = string.Format("说明：必须输入0-{0}之间的值", saleItemData.SaleQuantity);
                
                frmInputNumeric.MinValue =new decimal(0.00001);
                frmInputNumeric.MaxValue = saleItemData.SaleQuantity;
                frmInputNumeric.DecimalPlace = 4;
                if (SysUIAssistor.ShowMaskFlatDialog(frmInputNumeric, false, null, true) != DialogResult.OK)
                {
                    return;
                }
                returnQuantity = frmInputNumeric.Value;
            }
            

            // Returning everything asks again, because the item is then marked Return instead of
            // being kept with a smaller quantity.
            bool isDelete = quantity - returnQuantity == 0;
            if (isDelete)
            {
                if (SysUIAssistor.ShowYesNo("该菜品将会删除！真的要退吗？") != DialogResult.OK)
                {
                    return;
                }
            }

            // The remaining amounts are scaled to the portions left: quantity 4, return 1 and
            // SaleAmount 80 leave 3 portions and 60; ReturnSaleQty accumulates across returns.
            saleItemData.SaleQuantity = quantity - returnQuantity;//退多少份，还剩多少份
            saleItemData.ReturnSaleQty += returnQuantity;
            if (quantity != 0)
            {
                saleItemData.OriginalAmount = saleItemData.OriginalAmount * saleItemData.SaleQuantity / quantity;
                saleItemData.SaleAmount = saleItemData.SaleAmount * saleItemData.SaleQuantity / quantity;
            }

            

            // The working copy is taken after the quantity and amount edits and before
            // ProgressState is set to Return on the live item.
            SaleOrderData currentOrderData = Serial.Copy(this.m_orderData) as SaleOrderData;
            if (isDelete)
            {
                saleItemData.ProgressState = SaleItemProgressStatus.Return;

            }

            bool isRemovePremium = false;
            // When the only row left in the copy is a fee row, it is dropped from the copy, and
            // the grid row 0 is removed after a successful save.
            if (currentOrderData.ItemList.Count == 1 && currentOrderData.ItemList[0].Memo == "Premium")//退完所有菜品则费用也一起退
            {
                currentOrderData.ItemList.RemoveAt(0);
                isRemovePremium = true;
            }

            // The server receives the copy, the live item and the returned quantity; on error
            // nothing is printed and the live item keeps its edited values.
            SQLResult<SaleOrderData> result = orderProxy.ReturnItem(currentOrderData, saleItemData, returnQuantity);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ((BaseData)m_orderData).UpdateTime = ((BaseData)currentOrderData).UpdateTime;//更新订单时间

            // The return ticket is printed from a copy carrying the returned quantity, not the
            // remainder.
            SaleItemData returnSaleItemData = Serial.Copy(saleItemData) as SaleItemData;
            returnSaleItemData.SaleQuantity = returnQuantity;

            PrintItem(SaleItemProgressStatus.Return, m_orderData, returnSaleItemData);
            // Stock is given back only for items with a positive CategoryId, using the whole part
            // of the returned quantity: returning 1.5 adds back 1.
            if (saleItemData.ItemData.CategoryId > 0)
            {
                SellAssistor.UpdateQuantity(saleItemData.ItemData, 0 - (int)returnQuantity);
            }
            if (isRemovePremium)
            {
                dg.RemoveItem(0);
            }

            // The order is redisplayed from m_orderData, whose UpdateTime was taken from the saved
            // copy so the next reload check doesn't treat it as changed.
            this.ShowData(m_orderData);
            this.dg.Refresh();
            view.deskList.dg.Refresh();
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(currentOrderData, null);
            }

            // The log amount is price times returned quantity, e.g. 20 * 2 gives "40".
            SpecialOperLogService.WriteSpecialOperLog(string.Format("退菜：“{0}”，数量：{1}，金额：{2}元", saleItemData.ItemName, returnQuantity, (saleItemData.SalePrice * returnQuantity).ToString("#.##")), tempOrderData?.OrderNo, LogAction.Delete);
        }

        /// <summary>
        /// Refuses paid orders, asks for a discount mode and value, and hands them to SetDiscount;
        /// tempOrderData is m_orderData itself, so the redisplay shows the changed order.
        /// </summary>
        private void Discount()
        {
            var tempOrderData = m_orderData;
            if (tempOrderData != null)
            {
                if (tempOrderData.PayList != null && tempOrderData.PayList.Count > 0)
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行打折！", tempOrderData.OrderNo));
                    return;
                }
            }            
            FrmInputDiscount frmInputDiscount = new FrmInputDiscount("单品折扣");
            frmInputDiscount.IsShowCloseButton = true;
            if (frmInputDiscount.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            SetDiscount(frmInputDiscount.DiscountMode, frmInputDiscount.Value);
            ShowData(tempOrderData);
            view.deskList.dg.Refresh();


        }
        /// <summary>
        /// Gifts the current item in full or in part; a partial gift splits the row into a paid row
        /// and a new zero-price gift row.
        /// </summary>
        private void RewardItem()
        {
            if (this.dg.CurrentRow == null)
            {
                return;
            }
            SaleOrderProxy orderProxy = new SaleOrderProxy();
            var tempOrderData = m_orderData;
            if (tempOrderData != null)
            {
                if (tempOrderData.PayList != null && tempOrderData.PayList.Count > 0)
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行赠送！", tempOrderData.OrderNo));
                    return;
                }
            }

            SaleItemData currentSaleItemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;  //当前菜品



            // Rows that are already gifts are left alone here; dg_buttonClick sends them to
            // CancelRewardItem instead.
            if (currentSaleItemData.DiscountType == DiscountType.Reward)//只取消赠送，不在赠送
            {
                return;
            }

            string operCode = "";
            // Operators without the ItemSalePresent grant, other than user code "1001", need
            // authorisation; the authorising operator's code goes into the log.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ItemSalePresent && SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001") == false)//没有赠送权限
            {
                FrmGaveAuthority frmGaveAuthority = new FrmGaveAuthority(PosOperatorGrant.ItemSalePresent);
                if (SysUIAssistor.ShowMaskFlatDialog(frmGaveAuthority, false, null, true) != DialogResult.OK)
                {
                    return;
                }
                operCode = frmGaveAuthority.OperCode;
            }

            decimal quantity = currentSaleItemData.SaleQuantity;
            decimal editQuantity = currentSaleItemData.SaleQuantity;
            // A single portion is gifted whole; larger quantities ask for 0.00001 up to the full
            // quantity.
            if (quantity > 1)
            {
                FrmInputNumeric frmInputNumeric = new FrmInputNumeric();
                frmInputNumeric.IsDynamicShowPrompt = false;
                frmInputNumeric.Prompt = "请输入赠送数量";
                
                frmInputNumeric.MustPrompt = string.Format("说明：必须输入0-{0}之间的值", currentSaleItemData.SaleQuantity);
                frmInputNumeric.MinValue = new decimal (0.00001);
                frmInputNumeric.MaxValue = currentSaleItemData.SaleQuantity;
                frmInputNumeric.DecimalPlace = 4;
                if (SysUIAssistor.ShowMaskFlatDialog(frmInputNumeric, false, null, true) != DialogResult.OK)
                {
                    return;
                }
                editQuantity = frmInputNumeric.Value;
            }

            if (editQuantity == quantity)
            {
                // The log amount is taken before the price is set to 0, so it records the value
                // given away.
                string barginPrice = currentSaleItemData.OriginalRealAmount.ToString("0.##");
                currentSaleItemData.DiscountType = DiscountType.Reward;
                currentSaleItemData.SalePrice = 0;
                SQLResult<SaleOrderData> result = orderProxy.RewardItem(tempOrderData, currentSaleItemData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    return;
                }

                SpecialOperLogService.WriteSpecialOperLog(string.Format("赠送菜品“{0}”，金额：{1}元", currentSaleItemData.ItemName, barginPrice), tempOrderData?.OrderNo, LogAction.Present, operCode);
            }
            else
            {
                // Partial gift: quantity 3 with 1 gifted and SaleAmount 60 leaves the row at 2 for
                // round(60*2/3, 2) = 40, while the copy gets quantity 1, amount 20, price 0 and
                // type Reward.
                SaleItemData tempItemData = Serial.Copy(currentSaleItemData) as SaleItemData;
                if (tempItemData == null)
                {
                    return;
                }
                currentSaleItemData.SaleQuantity = currentSaleItemData.SaleQuantity - editQuantity;
                currentSaleItemData.SaleAmount = Math.Round(currentSaleItemData.SaleAmount * (currentSaleItemData.SaleQuantity / quantity), 2);
                currentSaleItemData.OriginalAmount = Math.Round(currentSaleItemData.OriginalAmount * (currentSaleItemData.SaleQuantity / quantity), 2);
                tempItemData.SaleQuantity = editQuantity;
                tempItemData.SaleAmount = Math.Round(tempItemData.SaleAmount * (tempItemData.SaleQuantity / quantity), 2);
                tempItemData.OriginalAmount = Math.Round(tempItemData.OriginalAmount * (tempItemData.SaleQuantity / quantity), 2);

                tempItemData.DiscountType = DiscountType.Reward;
                tempItemData.SalePrice = 0;

                // The gift row gets RowNo, RowIndex and ServerRowNo each one above the current
                // maximum in the order, so it doesn't collide with existing rows.
                tempItemData.RowNo = tempOrderData.ItemList.Select(o => o.RowNo).Max() + 1;
                tempItemData.RowIndex = tempOrderData.ItemList.Select(o => o.RowIndex).Max() + 1;
                tempItemData.ServerRowNo = tempOrderData.ItemList.Select(o => o.ServerRowNo).Max() + 1;

                // The new row is added to the live order before the save; if the save fails the
                // row and the reduced quantity stay in memory without a redisplay.
                tempOrderData.ItemList.Add(tempItemData);
                SQLResult<SaleOrderData> result = orderProxy.RewardItem(tempOrderData, tempItemData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    return;
                }
                SpecialOperLogService.WriteSpecialOperLog(string.Format("赠送菜品“{0}”，赠送数量：{1}，金额：{2}元", currentSaleItemData.ItemName, editQuantity, tempItemData.OriginalRealAmount.ToString("0.##")), tempOrderData?.OrderNo, LogAction.Present, operCode);
            }
            ShowData(tempOrderData);
            view.deskList.dg.Refresh();
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(tempOrderData, null);
            }




        }

        /// <summary>
        /// Turns a gifted row back into a normal sale: discount reason and type are cleared, the
        /// original price restored and the discount rate set to 100.
        /// </summary>
        private void CancelRewardItem()
        {
            if (this.dg.CurrentRow == null)
            {
                return;
            }
            SaleOrderProxy orderProxy = new SaleOrderProxy();
            var tempOrderData = m_orderData;
            if (tempOrderData != null)
            {
                if (tempOrderData.PayList != null && tempOrderData.PayList.Count > 0)
                {
                    SysUIAssistor.ShowErrorMessage(string.Format("订单[{0}]已支付,不能进行取消赠送！", tempOrderData.OrderNo));
                    return;
                }
            }

            SaleItemData currentSaleItemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;  //当前菜品

            // A row that already has a positive price isn't treated as a gift and is left
            // unchanged.
            if (currentSaleItemData.SalePrice > 0)//已经有金额，不用取消赠送
            {
                return;
            }

            currentSaleItemData.DiscountReason = DiscountReason.NoReason;
            currentSaleItemData.DiscountType = DiscountType.NoDiscount;
            currentSaleItemData.SalePrice = currentSaleItemData.OriginalPrice;
            currentSaleItemData.DiscountRate = 100;
            SQLResult<SaleOrderData> result = orderProxy.CancelRewardItem(tempOrderData, currentSaleItemData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowData(tempOrderData);
            view.deskList.dg.Refresh();
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(tempOrderData, null);
            }


            // Logs the restored real amount with "#.##", so a zero amount is written as empty.
            SpecialOperLogService.WriteSpecialOperLog(string.Format("撤赠菜品“{0}”，金额：{1}元", currentSaleItemData.ItemName, currentSaleItemData.SaleRealAmount.ToString("#.##")), tempOrderData?.OrderNo, LogAction.OperatePresent);
        }


        /// <summary>
        /// Edits the memo of the current item, at most 12 characters, pre-filled with the existing
        /// memo, and saves the whole order.
        /// </summary>
        private void Description()
        {
            SaleItemData itemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;

            FrmInputDescription frmInput = new FrmInputDescription();
            frmInput.Prompt = "请输入菜品备注：";
            frmInput.ValueLength = 12;
            frmInput.IsShowCloseButton = true;
            frmInput.Value = itemData.Memo;
            if (SysUIAssistor.ShowMaskFlatDialog(frmInput, false, null, true) != DialogResult.OK)
            {
                return;
            }
            SaleOrderData currentOrder =CurrentOrder;
            // The memo is applied to every row of CurrentOrder with the same RowNo, OrderNo and
            // BranchId as the selected one.
            foreach (SaleItemData item in currentOrder.ItemList)
            {
                if (item.RowNo == itemData.RowNo && item.OrderNo == itemData.OrderNo && item.BranchId == itemData.BranchId)
                {
                    item.Memo = frmInput.Value;
                }
            }
                // The grid isn't redrawn here; the new memo shows once something triggers a
                // refresh.
                SQLResult<SaleOrderData> result = orderProxy.Update(currentOrder);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

        }
        /// <summary>
        /// 删除单品
        /// </summary>
        private void Delete()
        {
            // Same permission rule as ReturnItem: DeleteBill grant, user code "1001", or another
            // operator's authorisation.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DeleteBill&& SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001") == false)//没有管理员权限
            {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.DeleteBill), false, null, true) != DialogResult.OK)
                {
                    return;
                }
            }

            // Removes the current item from a working copy at the index found by reference in
            // m_orderData; the item has to be in that list, or the index is -1 and RemoveAt
            // throws.
            var currentOrder = Serial.Copy(this.m_orderData) as SaleOrderData;
            SaleItemData returnSaleItemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;
            int removeCurIndex = GetRemoveItemIndex(returnSaleItemData);
            currentOrder.ItemList.RemoveAt(removeCurIndex);//从选中的订单中删除该菜品
            bool isRemovePremium = false;
            // Removing the last dish also drops a fee row left alone in the copy, and the grid's
            // row 0 is removed after a successful save.
            if (currentOrder.ItemList.Count == 1 && currentOrder.ItemList[0].Memo == "Premium")//删除最后一个菜品，同时删除费用
            {
                currentOrder.ItemList.RemoveAt(0);
                isRemovePremium = true;
            }
            // The copy without the item is sent together with the removed item; on error nothing
            // is printed and the grid is left as it was.
            SQLResult<SaleOrderData> result = orderProxy.ReturnItem(currentOrder, returnSaleItemData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                return;
            }


            var saleItemData = Serial.Copy(returnSaleItemData) as SaleItemData;
            PrintItem(SaleItemProgressStatus.Return, m_orderData, saleItemData);
            // Stock for items with a positive CategoryId is given back by the whole part of the
            // removed quantity.
            if (returnSaleItemData.ItemData.CategoryId > 0)
            {
                SellAssistor.UpdateQuantity(returnSaleItemData.ItemData, 0 - (int)returnSaleItemData.SaleQuantity);
            }
            // Grid rows are removed in the same order as in the copy: the item first, then the fee
            // row at index 0.
            dg.RemoveItem(removeCurIndex);
            if (isRemovePremium)
            {
                dg.RemoveItem(0);
            }

            ShowData(m_orderData);
            this.dg.Refresh();
            if (this.AfterDataSourceChanged != null)
            {
                this.AfterDataSourceChanged(currentOrder, null);
            }
        }
        /// <summary>
        /// Sets the current item's progress state and saves it, through the mobile service for
        /// WeChat orders or through UpdateItemProgressState otherwise; the state is changed in
        /// memory before the save, whatever its result.
        /// </summary>
        private bool UpdateProgressState(SaleItemProgressStatus _state)
        {
            SaleOrderProxy orderProxy = this.orderProxy;
            var itemData = this.dg.CurrentRow.DataBoundItem as SaleItemData;
            itemData.ProgressState = _state;
            if (m_orderData != null && m_orderData.FromType == OrderFromType.WeChat)//更改微信订单的进度
            {
                MobileProxy mobileProxy = new MobileProxy();
                // WeChat orders send both the order and the item, converted to JSON, to the mobile
                // service; a false result shows an error and returns false.
                JObject jsonOrderData = mobileProxy.DeConvertSaleOrderData(this.m_orderData);
                JObject jsonItemData = mobileProxy.DeConvertSaleItemData(itemData);

                if (!mobileProxy.MobileBillUpdateItem(jsonOrderData, jsonItemData, false))
                {
                    MessageBox.Show("更新手机订单制作进度到服务器失败！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                SQLResult<SaleItemData> result = orderProxy.UpdateItemProgressState(itemData); //更新订单菜品的进度
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("BrowserList1:[{0}]", result.ErrMessage), GLogEnum.FunctionLog);
                    MessageBox.Show("BrowserList1:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // ProgressTime is stamped only after a successful save, in the "yyyy-MM-dd HH:mm:ss"
            // format that Urge parses.
            itemData.ProgressTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return true;
        }
        /// <summary>
        /// 打印操作
        /// </summary>
        /// <param name="_status"></param>
        private void PrintItem(SaleItemProgressStatus _status, SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            if (_saleOrderData == null && _saleItemData == null)
            {
                return;
            }
            // The ticket always holds exactly one item, the one passed in.
            List<SaleItemData> itemList = new List<SaleItemData>() { _saleItemData };
            KitPrintType printType = KitPrintType.NONE;
            switch (_status)
            {
                // Wake-up, urge and return also save a dish-out record; the flags passed differ
                // per status ("", "C", "T").
                case SaleItemProgressStatus.WakeUp:
                    printType = KitPrintType.WakeUp;
                    new DishOutProxy().DishoutSave(_saleOrderData, itemList, "", "");//放入出菜记录
                    break;
                case SaleItemProgressStatus.Urge:
                    printType = KitPrintType.Rush;
                    new DishOutProxy().DishoutSave(_saleOrderData, itemList, "C", "");//放入出菜记录
                    break;
                case SaleItemProgressStatus.Deliver:
                    printType = KitPrintType.None;
                    break;
                case SaleItemProgressStatus.Submit:
                    printType = KitPrintType.KitPrint;
                    break;
                case SaleItemProgressStatus.Return:
                    printType = KitPrintType.Return;
                    new DishOutProxy().DishoutSave(_saleOrderData, itemList, "", "T");//放入出菜记录
                    // On return the total receipt is also printed on a background task; errors
                    // whose message contains "未开启" aren't shown.
                    Task.Factory.StartNew(() =>
                    {
                        //退菜时打印总单
                        var result = new PrintTemplate().TotalReceipt(_saleOrderData, itemList, false, true, tryagain: 1);
                        if (!string.IsNullOrEmpty(result.ErrMessage) && !result.ErrMessage.Contains("未开启"))
                        {
                            SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                        }
                    });
                    break;
            }


            // The kitchen print runs for every status, including those that keep the NONE or None
            // print type.
            KitchenPrintProxy printProxy = new KitchenPrintProxy();
            printProxy.KitPrint(_saleOrderData, itemList, printType);

        }
        #endregion

        #region private
        /// <summary>
        /// 获取该菜品的行号
        /// </summary>
        /// <param name="_saLeItemData"></param>
        /// <returns></returns>
        private int GetRemoveItemIndex(SaleItemData _saLeItemData)
        {
            // Finds the item by reference, not by content, in m_orderData; gives -1 when it isn't
            // there.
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
        /// 设置当前行操作按钮区是否显示
        /// </summary>
        /// <param name="_action"></param>
        private void SetGridOffsetHeightVisible(string _action, int _rowIndex, bool _alwaysVisible = false)
        {
            // Opens or closes the current row's button strip, reselects the clicked row, refreshes
            // states and the second screen, and returns focus to the grid.
            var grid = this.dg;
            if (grid == null || grid.CurrentRow == null || grid.CurrentRow.DataBoundItem == null)
            {
                return;
            }

            SaleItemData saleItemData = grid.CurrentRow.DataBoundItem as SaleItemData;
            //富标签的显示不需要重新加载图片
            if (_action == "return" || saleItemData.ItemData.CategoryId == 0 || saleItemData.ProgressState == SaleItemProgressStatus.Return)
            {
                // The return action, items whose CategoryId is 0, and returned rows always close
                // the strip.
                grid.CurrentRowOffsetHeightVisible = false;
            }
            else if (_rowIndex == m_lastRowIndex)
            {
                // On the same row an open strip closes; a closed one opens only when
                // _alwaysVisible is true, so clicking "return" twice keeps it shut.
                grid.CurrentRowOffsetHeightVisible = grid.CurrentRowOffsetHeightVisible ? !grid.CurrentRowOffsetHeightVisible : _alwaysVisible;
                //AlwaysVisible为true时，点击编辑按钮则保持显示，为false时点击编辑按钮，如果列表已显示，再将其关闭
            }
            else
            {
                // A different row opens the strip according to _alwaysVisible, which is true for
                // plain row clicks.
                grid.CurrentRowOffsetHeightVisible = _alwaysVisible;
            }
            m_lastRowIndex = _rowIndex;
            // The clicked index is clamped to the last row, so an index past the end selects the
            // last row.
            if (_rowIndex < grid.Rows.Count - 1)
            {
                grid.CurrentCell = grid.Rows[_rowIndex].Cells[0];
            }
            else
            {
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
            }
            // The visible range is reset so the grid accounts for the strip's extra height before
            // SetEnabled and the repaint.
            grid.ResetVisibleRange();
            this.SetEnabled();
            //触发菜品进入第二屏
            if (FrmSecondScreen.Frm != null)
            {
                FrmSecondScreen.Frm.ItemFocus(saleItemData, _rowIndex);
            }

            grid.Focus();

        }
        #endregion

        #region 关于促销活动相关的操作
        /// <summary>
        /// 计算当前订单的促销活动
        /// </summary>
        /// <returns></returns>
        public bool CalculatePromotion ( string _action = "add")
        {
            // Promotions are calculated on mainForm.Bean.OrderData, which isn't necessarily
            // m_orderData, with "add" as the default action; on error the message is shown and
            // false returned.
            var result = CalculateFace.Calculate(mainForm.Bean.OrderData, _action);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                return false;
            }
            return true;
        }
        #endregion

        #region 编辑台位菜品
        /// <summary>
        /// 是否有子台位
        /// </summary>
        /// <returns></returns>
        private bool IsChildDesk()
        {
            // True when the desk belongs to a master desk; DeskData must not be null, which
            // SetEnabled checks before calling.
            return mainForm.Bean.DeskData.MasterDesk != null;
        }
        /// <summary>
        /// 是否存在菜品
        /// </summary>
        /// <returns></returns>
        private bool IsExistItems()
        {
            // Scans the cart list grid in view.detail and stops at the first row that isn't a fee
            // row; an empty grid or one holding only fee rows gives false.
            foreach (DataGridViewRow item in view.detail.cartList.dg.Rows)
            {
                if ((item.DataBoundItem as SaleItemData).Memo != "Premium")
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 移菜

        /// <summary>
        /// Moves the current item to _selectedOrder: the target is built first, then the source
        /// copy without the item, and both are sent in one TransferOrderItems call; errors and
        /// exceptions are shown at the top.
        /// </summary>
        public void UpdateTransferSaleItems(SaleOrderData _selectedOrder)
        {
            try
            {
                SaleOrderData toOrderData = GetToOrder(_selectedOrder);
                SaleOrderData fromOrderData = GetFromOrder();
                var result = this.orderProxy.TransferOrderItems(fromOrderData, toOrderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                    return;
                }
                // When the source is left with only its fee row, that row is removed from the grid
                // at index 0; m_orderData itself isn't changed here.
                if (fromOrderData.ItemList.Count == 1 && fromOrderData.ItemList[0].Memo == "Premium")
                {
                    dg.Rows.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowTopErrorMessage(ex.Message);
            }
        }

        private SaleOrderData GetFromOrder()
        {
            // Copies the order and removes the item at the current grid row index, which assumes
            // grid rows follow ItemList order; the amount drops by the item's real amount, e.g.
            // 100 - 30 = 70.
            var fromItemData = Serial.Copy(m_orderData) as SaleOrderData;
            SaleItemData itemData = this.SaleItemData;
            fromItemData.ItemList.RemoveAt(this.dg.CurrentCell.RowIndex);
            fromItemData.SaleAmount = fromItemData.SaleAmount - itemData.SaleRealAmount;
            return fromItemData;
        }

        private SaleOrderData GetToOrder(SaleOrderData _selectedOrder)
        {
            // Copies the current item, points it and its child items at the target order number,
            // and appends it to _selectedOrder itself, raising its amount and stamping UpdateTime
            // with the current time.
            var toItemData = Serial.Copy(this.SaleItemData) as SaleItemData;
            var toOrderData = _selectedOrder;

            toItemData.OrderNo = _selectedOrder.OrderNo;
            foreach (var item in toItemData.ChildItems)
            {
                item.OrderNo = _selectedOrder.OrderNo;
            }
            toOrderData.ItemList.Add(toItemData);
            toOrderData.SaleAmount = toOrderData.SaleAmount + toItemData.SaleRealAmount;
            toOrderData.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            return toOrderData;
        }
        #endregion
    }
}
