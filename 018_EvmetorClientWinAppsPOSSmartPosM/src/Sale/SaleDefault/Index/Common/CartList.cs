/*
 * Displays the current sale order's lines in a grid and turns grid clicks, buttons and keys into
 * calls on the shared SaleCart and the main form's Bean. RefreshData rebuilds the BindingSource
 * from mainForm.Bean.SaleOrder.ItemList, placing each item's ChildItems directly after it. AddItem
 * runs a chain of dialogs and checks before appending a new line to both SaleOrder and
 * SaleCurOrder, binds any lines that promotion logic appends, and then refreshes the summary and
 * the customer-facing displays. Most handlers end with SetEnabled, and clicks hide the frmoptions
 * popup, so button state and popup visibility follow the grid position.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartList : UserControl
    {
        /// <summary>
        /// Used only by AddItem, which calls CreateSaleItem to build the sale line for the order.
        /// </summary>
        private SaleOrderProxy orderProxy = new SaleOrderProxy();
        /// <summary>
        /// AddItem calls GetSelfRegu on this proxy to decide whether SelfReGular and the order-wide
        /// promotion pass run after a line is added.
        /// </summary>
        private OtherSettingProxy otherSettingProxy = new OtherSettingProxy("SelfRegu");
        private ItemProxy itemProxy = new ItemProxy();

        private readonly EasyConfig.Model.Config m_config = EasyConfig.EasyConfigCy.Instance.Config;
        /// <summary>
        /// Supplies Caller, which decides button layout, along with Bean (the orders), chooseView
        /// and CurDg, which this control sets to "2" on grid interaction.
        /// </summary>
        private readonly FrmMain mainForm;
        /// <summary>
        /// Only stores the collaborators; all layout that depends on mainForm.Caller waits until
        /// OnLoad.
        /// </summary>
        public CartList(FrmMain _mainForm,
                        ChooseView _view,
                        SaleCart _cart)
        {
            InitializeComponent();

            mainForm = _mainForm;
            view = _view;
            cart = _cart;
        }

        /// <summary>
        /// For the "desk" caller the result is btnWaiting shown and btnTransferDesk hidden; any
        /// other caller gets the reverse. The second block sets btnWaiting to the same value the
        /// first block chose.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            if (mainForm.Caller == "desk")
            {
                btnWaiting.Visible = true;
                btnTransferDesk.Visible = false;
            }
            else
            {
                btnWaiting.Visible = false;
                btnTransferDesk.Visible = true;
            }
            if (mainForm.Caller == "desk")
            {
                btnWaiting.Visible = true;
            }
            else if (mainForm.Caller == "trade")
            {
                btnWaiting.Visible = false;
            }
            else
            {
                btnWaiting.Visible = false;
            }
            SetEnabled();
            // Only in desk mode is the choose list reloaded and the summary recalculated, after
            // SetEnabled has already run.
            if (mainForm.Caller == "desk")
            {
                mainForm.chooseView.chooseList.RefreshData(true);
                RefreshSummary();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the grid exactly as tall as bannerWork; the early return skips the assignment
            // when the two heights already match.
            if (dg.Height == bannerWork.Height)
            {
                return;
            }
            dg.Height = bannerWork.Height;
        }

        /// <summary>
        /// Selects which action btnWaiting takes: true calls AllUnHuangUp, false calls AllHuangUp;
        /// the button text is switched to match.
        /// </summary>
        public bool isAllHandUp = false;
        /// <summary>
        /// Popup for line options; it is hidden on header clicks, on free-gift lines, on quantity
        /// clicks and on every button click.
        /// </summary>
        public SetOptions.FrmOptions frmoptions;

        #region 内部变量/事件定义
        /// <summary>
        /// Flat list of order lines in display order, each parent followed by its ChildItems; grid
        /// rows are read back from it as SaleItemData via DataBoundItem.
        /// </summary>
        private BindingSource _bind = new BindingSource();
        #endregion

        #region 接口类型
        private ChooseView view;
        private SaleCart cart;
        public EventHandler ItemButtonClick;
        public EventHandler AfterBillChanged;
        #endregion

        #region Dg事件

        private void dg_currentCellChanged(object sender, EventArgs e)
        {
            // A null current cell skips SetEnabled, so button state is left as it was.
            if (dg.CurrentCell == null)
            {
                return;
            }
            SetEnabled();
        }

        /// <summary>
        /// Picks one action per click. A header row hides the popup. A free-gift line (赠菜 at zero
        /// price) only hides it. The quantity column opens SetQuantity unless the line is 加料/做法.
        /// The amount column on a 加料/做法 line with ItemId -1 toggles print state. Any other cell
        /// opens the options; if that returns false, the displays are not refreshed.
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            mainForm.CurDg = "2";
            if (e.RowIndex < 0)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return;
            }

            //单菜数据展示

            var item = dg.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            // A free-gift line with zero price ends the click here, so it can be neither edited
            // nor given options.
            if (item.DiscountReason == DiscountReason.赠菜 && item.SalePrice == decimal.Zero)
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                return;
            }
            if (e.ColumnIndex > 0 && dg.Columns[e.ColumnIndex].Name == "SaleQuantityView")
            {
                if (frmoptions != null && frmoptions.Visible)
                {
                    frmoptions.Visible = false;
                }
                if (item.DiscountType == DiscountType.加料 || item.DiscountType == DiscountType.做法)
                {
                    return;
                }
                SetQuantity();
            }
            else if (e.ColumnIndex >= 0 && dg.Columns[e.ColumnIndex].Name == "SaleAmountView" && (item.DiscountType == DiscountType.加料 ||
                                                                           item.DiscountType == DiscountType.做法) && item.ItemId == -1)
            {
                cart.SetPrintState();
                return;
            }
            else if (ShowOptions("all") == false)
            {
                return;
            }
            // Reached only after SetQuantity or a successful ShowOptions; focus goes back to the
            // view afterwards.
            SecondScreenRefresh();
            CustDispllay();
            //避免鼠标事件触发时缺失焦点
            view.SetFocus();
        }

        private void dg_afterEc(object sender, EventArgs e)
        {
            SetEnabled();
        }

        /// <summary>
        /// Handles the add/sub buttons inside a row for the line bound to that row; other button
        /// names do nothing apart from the visible-range reset.
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            mainForm.CurDg = "2";
            var cellItemData = _cell.OwningRow.DataBoundItem as SaleItemData;
            switch (_button.Name)
            {
                case "add":
                    AddSaleQuantity(cellItemData);
                    break;
                case "sub":
                    SubSaleQuantity(cellItemData);
                    break;
            }
            // Recomputes the visible rows against bannerWork's height, so a row changed by add/sub
            // stays in the scrolled window.
            dg.ResetVisibleRange(bannerWork.Height, -1, false, true);
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewEx theDg = dg;
            // Also rejects a row index past RowCount - 1, which can arrive while the bound list is
            // shrinking.
            if (e.ColumnIndex == -1 ||
                e.RowIndex == -1 ||
                e.RowIndex > dg.RowCount - 1)
            {
                return;
            }
            var col = theDg.Columns[e.ColumnIndex];
            var item = theDg.Rows[e.RowIndex].DataBoundItem as SaleItemData;
            var cell = theDg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Every cell starts with the default grey, so the cases below only override what
            // differs.
            e.CellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            switch (col.Name)
            {
                case "RecNoView":
                    // Top-level lines (no Owner) show their number bold at size 10 and centred;
                    // child lines use size 9, regular, right-aligned, which sets them apart from
                    // their parent.
                    if (item.Owner == null)
                    {
                        e.CellStyle.Font = new Font(theDg.Font.FontFamily, 10, FontStyle.Bold);
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        e.CellStyle.ForeColor = Color.FromArgb(85, 85, 85);
                        e.CellStyle.Font = new Font(theDg.Font.FontFamily, 9, FontStyle.Regular);
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    SetLeftCellIcon(cell, item);
                    break;
                case "SaleAmountView":
                    if ((item.DiscountType == DiscountType.加料 || item.DiscountType == DiscountType.做法) && item.ItemId == -1)
                    {
                        SetSaleAmtCellIcon(cell, item, 5);
                    }
                    break;
                case "SaleQuantityView":
                    // && binds tighter than ||, so the ItemId -1 test applies only to 点单折扣; 加料 and
                    // 做法 quantities are always red.
                    if (item.DiscountType == DiscountType.加料 ||
                        item.DiscountType == DiscountType.做法 ||
                        item.DiscountType == DiscountType.点单折扣 && item.ItemId == -1)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    break;
            }
        }

        #endregion

        #region 按钮／键盘事件

        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.Debug);
            if (frmoptions != null && frmoptions.Visible)
            {
                frmoptions.Visible = false;
            }
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    if (dg.FirstVisibleRowIndex > 0)
                    {
                        // Pages by one row fewer than fit by minimum height, using integer
                        // division: height 400 and MinRowHeight 50 give 400/50 - 1 = 7. The
                        // FirstVisibleRowIndex guard stops paging when already at the top.
                        dg.FixPageUp(dg.Height / dg.MinRowHeight - 1);
                        SecondScreenRefresh();
                    }
                    break;

                case "btnNext":
                    // Pages only while the last row is not yet visible, using the same step as
                    // btnPrevious.
                    if (dg.EndVisibleRowIndex < dg.Rows.Count - 1)
                    {
                        dg.FixPageDown(dg.Height / dg.MinRowHeight - 1);
                        SecondScreenRefresh();
                    }
                    break;
                case "btnOrderDescription":
                    cart.SetOrderDescription();
                    break;

                case "btnClear":
                    cart.Clear(true, "进行菜品清空操作");
                    break;

                case "btnWaiting":
                    // Toggles waiting for the whole order and swaps the button caption so the next
                    // click does the opposite.
                    if (isAllHandUp)
                    {
                        cart.AllUnHuangUp();
                        btnWaiting.Text = "整单待叫";
                    }
                    else
                    {
                        cart.AllHuangUp();
                        btnWaiting.Text = "取消待叫";
                    }
                    break;
                case "btnTransferDesk":
                    // In return mode this uses return rather than break, so SetEnabled and
                    // cart.SetFocus below are skipped as well.
                    if (cart.IsReturnStatus)
                    {
                        return;
                    }
                    cart.TransferDesk();
                    RefreshSummary();
                    break;
            }
            // Every other case ends here: buttons are re-evaluated and keyboard focus goes back to
            // the cart.
            SetEnabled();
            cart.SetFocus();
        }


        /// <summary>
        /// Up/Down move one row using bannerWork's height as the visible area and repaint.
        /// PageUp/PageDown return early at the top or bottom, which also skips SetEnabled. Any
        /// other key only runs SetEnabled.
        /// </summary>
        public void ProcessKey(Keys keyCode)
        {
            switch (keyCode)
            {
                case Keys.Up:
                    this.dg.SkipUp(bannerWork.Height);
                    dg.Refresh();
                    break;
                case Keys.Down:
                    this.dg.SkipDown(bannerWork.Height);
                    dg.Refresh();
                    break;
                case Keys.PageUp:
                    if (dg.FirstVisibleRowIndex <= 0)
                    {
                        return;
                    }
                    dg.PageUp(bannerWork.Height);
                    break;
                case Keys.PageDown:
                    if (dg.EndVisibleRowIndex >= dg.Rows.Count - 1)
                    {
                        return;
                    }
                    dg.PageDown(bannerWork.Height);
                    break;
            }
            SetEnabled();
        }



        #endregion

        #region 用户逻辑

        /// <summary>
        /// 刷新点菜列表
        /// </summary>
        /// <param name="_isResetDataSource"></param>
        public void RefreshData(bool _isResetDataSource = false)
        {
            // A full rebuild happens only when requested; otherwise only the summary, focus,
            // repaint and button state are updated.
            if (_isResetDataSource)
            {
                _bind.Clear();
                // Flattens the order: each top-level line is added, then its ChildItems, so a
                // parent with two children occupies three consecutive rows.
                foreach (var theItemSource in mainForm.Bean.SaleOrder.ItemList)
                {
                    _bind.Add(theItemSource);
                    if (theItemSource.ChildItems != null)
                    {
                        foreach (var theChildSource in theItemSource.ChildItems)
                        {
                            _bind.Add(theChildSource);
                        }
                    }

                }
                // Selects the last row so the newest line is current, then pushes the full list to
                // the second screen and customer display.
                _bind.MoveLast();
                SecondScreenRefresh(true);
                CustDispllay();
            }

            RefreshSummary();
            dg.Focus();
            dg.Refresh();
            SetEnabled();
        }

        /// <summary>
        /// 新增菜品到列表
        /// </summary>
        /// <param name="itemData"></param>
        /// <returns></returns>
        public bool AddItem(ItemData itemData = null)
        {
            var theItemData = itemData;
            if (theItemData.IsCurrentPrice == "Y")
            {
                var frmCurrentPrice = new FrmCurrentPrice
                {
                    ItemData = Serial.Copy(theItemData) as ItemData
                };
                if (SysUIAssistor.ShowMaskFlatDialog(frmCurrentPrice) != DialogResult.OK)
                {
                    return false;
                }
                theItemData = frmCurrentPrice.ItemData;
            }
            // The order is created lazily on the first added item, and its sale type is fixed from
            // cart's return status at that moment.
            if (mainForm.Bean.SaleOrder == null)
            {
                mainForm.Bean.CreateInitOrder();
                //20210708调整退菜模式 解决退菜价格反映问题
                mainForm.Bean.SaleOrder.SaleType = cart.IsReturnStatus
                    ? OrderType.退菜
                    : OrderType.点菜;
            }
            // A disabled item is rejected after the order may already have been created above;
            // that order stays.
            if (theItemData.IsDisabled == "1")
            {
                return false;
            }
            var theResult = orderProxy.CreateSaleItem(mainForm.Bean.SaleOrder, theItemData);
            if (theResult.ErrMessage.HasValue())
            {
                MessageBox.Show(theResult.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Each of the following steps can cancel the add: spec choice, weighing, the status
            // check and extra portions. All of them return before any list is changed.
            var theItem = SetSpec(theResult.Data);
            if (theItem == null)
            {
                return false;
            }
            if (!SetItemWeigh(theItem))
            {
                return false;
            }
            // In return mode the quantity is negated for the status check, so a quantity of 2 is
            // checked as -2.
            var saleQuantity = cart.IsReturnStatus ? -theItem.SaleQuantity : theItem.SaleQuantity;
            var theResultPC = SelectSaleNewStatus(theItemData, mainForm.Bean.SaleOrder.ItemList, saleQuantity, cart.IsReturnStatus);
            if (!theResultPC.Data)
            {
                SetEnabled();
                return false;
            }
            //额外份数
            if (!SetPackage(theItem))
            {
                return false;
            }

            if (mainForm.Bean.SaleCurOrder == null)
            {
                mainForm.Bean.SaleCurOrder = new SaleOrderData();
            }
            // SaleCurOrder is emptied on every add, so right after the Add below it holds only
            // this new line.
            mainForm.Bean.SaleCurOrder.ItemList.Clear();
            if (cart.IsReturnStatus)
            {
                theItem.ActionType = SeleItemActionType.退菜;
            }
            // Numbers the line from the count of top-level lines before adding: with 3 lines the
            // new one gets "4". Child items are not counted.
            theItem.RecNo = (mainForm.Bean.SaleOrder.ItemList.Count + 1).ToString();
            //来源方式+操作员+时间
            theItem.FromType = OrderFromType.Pos;
            theItem.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
            // An existing CreateTime is kept; only an empty one is replaced with the work time.
            if (theItem.CreateTime.NoHasValue())
            {
                theItem.CreateTime = SysEnvironment.WorkTime;
            }
            mainForm.Bean.SaleOrder.ItemList.Add(theItem);
            mainForm.Bean.SaleCurOrder.ItemList.Add(theItem);

            _bind.Add(theItem);
            if (theItem.ChildItems != null)
            {
                foreach (var theChildSource in theItem.ChildItems)
                {
                    _bind.Add(theChildSource);
                }
            }
            //自动促销活动
            var CurCount = mainForm.Bean.SaleOrder.ItemList.Count;
            CalculatePromotionSing(theItem);
            if (CurCount < mainForm.Bean.SaleOrder.ItemList.Count)
            {
                for (var i = CurCount; i < mainForm.Bean.SaleOrder.ItemList.Count; i++)
                {
                    _bind.Add(mainForm.Bean.SaleOrder.ItemList[i]);
                }
            }
            // Short-circuit evaluation means SelfReGular runs only when the setting is on; when
            // both are true, the order is replaced by SaleProOrder before the order-wide promotion
            // pass.
            if (otherSettingProxy.GetSelfRegu() && SelfReGular(true))
            {
                mainForm.Bean.SaleOrder = mainForm.Bean.SaleProOrder;
                CalculatePromotion("add");
            }
            // Rebinding after a possible order replacement refreshes the rows. MoveLast then makes
            // the last row current before the summary and displays are updated with the new line.
            _bind.ResetBindings(true);
            _bind.MoveLast();
            RefreshSummary();
            SecondScreenRefresh(true);
            CustDispllay(theItem);
            return true;
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private ImageList iconList;
        private Panel bannerBottom;
        private Panel bannerWork;
        private Label btnNext;
        private Label btnPrevious;
        private TableLayoutPanel tblSummary;
        private Label txtOriginalAmount;
        private Label txtDiscountAmount;
        /// <summary>
        /// Public so other code can reach the grid. Its height is kept equal to bannerWork's in
        /// OnResize, and paging and key handling measure against bannerWork.
        /// </summary>
        public DataGridViewEx dg;
        private Label lblTip;
        private OrderAmountSummaryPanel summaryPanel;
        private Label topline;
        private RoundLabel btnClear;
        private RoundLabel btnOrderDescription;
        /// <summary>
        /// btnWaiting and btnTransferDesk are shown as alternatives chosen by mainForm.Caller in
        /// OnLoad.
        /// </summary>
        private RoundLabel btnWaiting;
        private RoundLabel btnTransferDesk;
    }
}
