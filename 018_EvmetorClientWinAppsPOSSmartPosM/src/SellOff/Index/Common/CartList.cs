/*
 * Shows the sell-off (沽清) list as a custom-drawn, paged grid bound to mainForm.Bean.SellOffList,
 * and lets the operator add items, change a remaining quantity, cancel a sell-off or stop an
 * item's sale. OnLoad builds the single rich-label column and hooks the grid callbacks. A
 * mouse-down on a row opens or collapses that row's expanded area, and GetCellItemContent only
 * draws the three action buttons while that area is open on the current cell. A button click then
 * routes to SetQuantity, Undo or StopSell. Each of these calls the sell-off proxy, stops at the
 * first error message, and refreshes the grid and the chooser view; Insert and row removal also
 * refresh the cart header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.Common;
using SmartLog = Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.SetQuantity;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common
{
    /// <summary>    
    /// 沽清单
    /// </summary>
    public partial class CartList : UserControl
    {
        #region 变量

        /// <summary>
        /// Its Bean.SellOffList is the collection the grid binds to, in both RefreshData and
        /// AddItem.
        /// </summary>
        private FrmMain mainForm;
        /// <summary>
        /// RefreshList is called after every successful insert, update, stop or undo, so the item
        /// chooser shows the new sell-off state.
        /// </summary>
        private ChooseView view;
        /// <summary>
        /// RefreshHeader is called whenever rows are added or removed, and SetEnabled calls
        /// bottomPanel.SetEnabled whenever the grid is not empty.
        /// </summary>
        private CartShell cart;

        private ItemProxy itemProxy = new ItemProxy();
        private SellOffProxy sellOffProxy = new SellOffProxy();

        /// <summary>
        /// Row index of the last mouse-down, starting at -1 so the first click always counts as a
        /// new row. SetGridOffsetHeightVisible compares against it to choose between toggling the
        /// expanded area and opening it.
        /// </summary>
        private int m_lastRowIndex = -1;

        public EventHandler ItemButtonClick;
        public EventHandler AfterBillChanged;

        #endregion

        #region 构造函数

        /// <summary>
        /// Only stores the collaborators; grid styling and event wiring wait for OnLoad, when
        /// InitFace runs.
        /// </summary>
        public CartList(FrmMain _mainForm, ChooseView _view, CartShell _cart)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            cart = _cart;
        }

        #endregion

        #region 初始化

        /// <summary>
        /// InitFace must run before SetEnabled, because it creates the column and sets
        /// MinRowHeight, which the paging state and page sizes depend on.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            SetEnabled();
            SetFocus();
        }

        /// <summary>
        /// Rows below zero are header rows and are ignored. When the press landed on a cell button,
        /// _alwaysVisible is true, so pressing a button on the already open row keeps its area open
        /// instead of collapsing it.
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            string _action = "";
            int _currentIndex = e.RowIndex;
            bool _alwaysVisible = false;
            if (_button != null)
            {
                _action = _button.Name;
                _alwaysVisible = true;
            }

            SetGridOffsetHeightVisible(_action, _currentIndex, _alwaysVisible);
        }

        /// <summary>
        /// Acts only when the current row is still the row recorded before the press, so a button
        /// is handled only on the row whose buttons were drawn. Any other button name falls through
        /// without action.
        /// </summary>
        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // The clicked row's bound record; each action works on this same object and may change
            // it.
            SellOffData _data = _cell.OwningRow.DataBoundItem as SellOffData;
            if (dg.CurrentCell.RowIndex == _lastCurrentIndex)
            {
                switch (_button.Name)
                {
                    case "setQuantity":
                        SetQuantity(_data);
                        break;
                    case "undo":
                        Undo(_data);
                        break;
                    case "stop":
                        StopSell(_data);
                        break;
                    default:
                        return;
                }
            }
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Shared Click handler for both paging labels. The open area is collapsed first, so every
        /// row has the same height for the page calculation. For example, with a grid height of 338
        /// and MinRowHeight 50, 338 / 50 = 6 and the page moves 5 rows.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            CancelCurrentOffsetHeight();
            Control _control = sender as Control;
            switch (_control.Name)
            {
                case "btnPrevious":
                    dg.FixPageUp(dg.Height / dg.MinRowHeight - 1);
                    break;
                case "btnNext":
                    dg.FixPageDown(dg.Height / dg.MinRowHeight - 1);
                    break;
            }
            // Paging changes the first and last visible rows, so the Previous/Next enabled states
            // are worked out again here.
            SetEnabled();
        }

        /// <summary>
        /// 处理按键
        /// </summary>
        /// <param name="e"></param>
        public void ProcessKey(KeyEventArgs e)
        {
            // Collapses the expanded area before moving, as buttons_click does. Every step uses
            // bannerWork.Height - 60, and 60 is the CurrentRowOffsetHeight set in SetGridStyle.
            dg.CurrentRowOffsetHeightVisible = false;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    dg.SkipUp(bannerWork.Height - 60);
                    break;
                case Keys.Down:
                    dg.SkipDown(bannerWork.Height - 60);
                    break;
                case Keys.PageUp:
                    // PageUp and PageDown follow the paging labels' enabled state, so the keyboard
                    // stops at the same ends as the buttons.
                    if (btnPrevious.Enabled)
                    {
                        dg.PageUp(bannerWork.Height - 60);
                    }
                    break;
                case Keys.PageDown:
                    if (btnNext.Enabled)
                    {
                        dg.PageDown(bannerWork.Height - 60);
                    }
                    break;
            }
            SetEnabled();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {
            // Collapses the open area so no buttons remain drawn for a row that may have moved
            // after rebinding.
            CancelCurrentOffsetHeight();
            dg.SetBindSource(mainForm.Bean.SellOffList);
            dg.Refresh();
            SetEnabled();
            SetFocus();
        }

        /// <summary>
        /// 添加菜品
        /// </summary>
        /// <param name="_itemData">菜品数据信息</param>
        public void AddItem(ItemData _itemData)
        {
            // Binding happens here only if nothing is bound yet, so an item can be added before
            // RefreshData has ever run.
            CancelCurrentOffsetHeight();
            if (dg.DataSource == null)
            {
                dg.SetBindSource(mainForm.Bean.SellOffList);
            }
            // Items with child items (set meals) are refused with a prompt, and nothing is
            // created.
            if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
            {
                SysUIAssistor.ShowPrompt("套餐不支持估清数量", "");
                return;
            }
            // If the item already has a sell-off record, or is disabled, its existing row is
            // selected instead of creating a new one. A hidden row is made visible first. If no
            // row matches the ItemId, nothing changes.
            if (SelectExistData(_itemData) != null || _itemData.IsDisabled == "1")
            {
                for (int i = 0; i < dg.Rows.Count; i++)
                {
                    DataGridViewRow _row = dg.Rows[i];
                    SellOffData _data = _row.DataBoundItem as SellOffData;
                    if (_data.ItemId == _itemData.ItemId)
                    {
                        if (!_row.Visible)
                        {
                            _row.Visible = true;
                        }
                        dg.CurrentCell = _row.Cells[0];
                        break;
                    }
                }
            }
            else
            {
                // A null from SelectExistData on an enabled item leads here, to a new record and
                // the quantity dialog.
                CreateItem(_itemData);
            }
        }

        /// <summary>
        /// 设置交互状态
        /// </summary>
        public void SetEnabled()
        {
            // Both paging labels are disabled first, and the tip text is reset. Only the non-empty
            // branch turns the labels back on.
            DataGridViewEx _dg = dg;
            lblTip.Text = string.Format("提示：请选择【沽清】菜品");
            btnPrevious.Enabled = false;
            btnNext.Enabled = false;

            //菜单区域状态
            if (_dg.Rows.Count == 0)
            {
                // With no rows, the tip label is shown in front of the grid and the method returns
                // early, so cart.bottomPanel.SetEnabled is not called.
                lblTip.Visible = true;
                lblTip.BringToFront();
                return;
            }

            lblTip.Visible = false;
            // Previous is enabled when the first visible row is past row 0. Next is enabled when
            // the last visible row is before the final row. Example: 10 rows with rows 0–4 visible
            // gives Previous off and Next on.
            btnPrevious.Enabled = _dg.FirstVisibleRowIndex > 0;
            btnNext.Enabled = _dg.EndVisibleRowIndex < dg.Rows.Count - 1;
            cart.bottomPanel.SetEnabled();
        }

        public void SetFocus()
        {
            dg.Focus();
        }

        #endregion

        #region 界面相关

        private void InitFace()
        {
            SetGridStyle();
        }

        /// <summary>
        /// 设置单据方块样式信息
        /// </summary>
        private void SetGridStyle()
        {
            // This value feeds both MinRowHeight and RowTemplate.Height. MinRowHeight is also the
            // divisor for the page size in buttons_click.
            int _rowHeight = 50;            //菜品的行高，根据客人所用笔记本屏幕分辨率决定            

            //属性
            DataGridViewEx grid = dg as DataGridViewEx;
            // Columns and cross columns are cleared first, so building the grid again does not
            // duplicate the column.
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            grid.ViewMode = GridViewMode.ColumnModeList;
            grid.VirtualMode = true;
            grid.ScrollBars = ScrollBars.None;          //隐藏滚动条
            grid.SuppressKeyPress = true;               //屏蔽上下左右方向键对单元格选择的功能
            grid.ReadOnly = true;
            grid.IsIgnoreHalfRow = true;                //忽略半行
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MultiSelect = false;
            grid.HideSelection = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.TextQuality = TextRenderingHint.AntiAlias;
            grid.Font = new Font("微软雅黑", 11);

            //背景
            grid.BackgroundColor = Color.White;

            //偏移行
            grid.CurrentRowOffsetHeight = 60;

            //单位头
            grid.ColumnHeadersVisible = false;

            //头设置
            grid.ColumnHeadersHeight = 25;
            // Column headers are hidden further down, so these header settings only matter if
            // ColumnHeadersVisible is turned on.
            grid.ColumnHeaderRowCount = 1;                                  //多行分别从上往下进行合并
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font(grid.Font.FontFamily, 10);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(40, 40, 40);
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);

            //边框
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.CustomCellBorderVisible = true;
            grid.IsDrawCellOutBorder = false;
            // A two-on, two-off dash pattern for the cell borders.
            grid.CellBorderPattern = new float[2] { 2f, 2f };
            grid.CellBorderIndent = 0;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            Color _borderColor = Color.FromArgb(201, 201, 201);

            //表格
            grid.HeaderHorizontalBorderColor = grid.HeaderVerticalBorderColor = _borderColor;
            grid.CellBorderColor = grid.GridColor = _borderColor;
            grid.RowsDefaultCellStyle.ForeColor = grid.DefaultCellStyle.ForeColor =Color.FromArgb(40, 40, 40);

            //选中颜色
            grid.RowsDefaultCellStyle.SelectionBackColor = grid.DefaultCellStyle.SelectionBackColor =Color.FromArgb(247,248,248);
            
            //设置网格样式
            
            grid.MinRowHeight = _rowHeight;
            grid.RowTemplate.Height = _rowHeight;
            grid.ListViewItemParameters.Space = 0;

            //设置单元格按钮点击触发事件
            grid.AfterCellMouseDownClick += dg_afterCellMouseDownClick;
            // Assigned with = rather than +=, so this is the only handler for button presses in
            // cells. The mouse-down handler above is added with +=.
            grid.BeforeButtonClick = dg_buttonClick;
            // Called while cells paint, to supply the text of each rich-label item; see
            // GetCellItemContent.
            grid.GetCellItemContentHandler = GetCellItemContent;

            //菜品列
            DataGridViewRichLabelColumnEx column = new DataGridViewRichLabelColumnEx();
            column.HeaderText = "    菜品";
            column.Name = "ItemName";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.MinimumWidth = 70;
            column.CellPadding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.DataPropertyName = "";
            column.ReadOnly = true;
            SetCellItems(column);           //单元格内容区域
            // The one content column goes into CrossColumns, and CreateStyleColumns is called only
            // after it has been added.
            grid.CrossColumns.Add(column);

            grid.CreateStyleColumns();
        }

        /// <summary>
        /// Adds five items to the column: the item name on the left, the remaining quantity on the
        /// right, and three buttons. The buttons' index arguments 0, 1 and 2 set their
        /// left-to-right order.
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            int _fontSize = 12;
            int _offsetY = 10;
            RichLabelItem _item = new RichLabelItem();
            _item.Name = "ItemName";
            _item.DisplayMember = "ItemName";
            _item.Dock = ContentItemDockStyle.Left;
            _item.Quality = TextRenderingHint.AntiAlias;
            _item.Font = new Font("微软雅黑", _fontSize);
            _item.ForeColor = Color.FromArgb(40, 40, 40);
            _item.SelectedForeColor = _item.ForeColor;
            _item.Width = 215;
            _item.OffsetX = 10;
            _item.OffsetY = _offsetY;
            _item.IsFillLine = true;
            _item.IsDefaultContent = false;
            _col.Items.Add(_item);

            _item = new RichLabelItem();
            _item.LabelType = RichLabelType.ColumnContent;
            _item.Name = "RemainQuantity";
            _item.DisplayMember = "RemainQuantity";
            _item.Dock = ContentItemDockStyle.Right;
            _item.Quality = TextRenderingHint.SystemDefault;
            _item.Font = new Font("微软雅黑", _fontSize,FontStyle.Bold);
            _item.ForeColor = _item.SelectedForeColor = Color.FromArgb(122, 125, 136);
            _item.BackColor = Color.Transparent;
            _item.SelectedBackColor = Color.Transparent; ;
            // A negative offset pulls the right-docked quantity 15 pixels in from the right edge.
            _item.OffsetX = -15;
            _item.OffsetY = _offsetY;
            _item.IsFillLine = false;
            _item.IsDefaultContent = false;
            _col.Items.Add(_item);

            _item = CreateCellButtonItem("stop","停售",0);
            _col.Items.Add(_item);

            _item = CreateCellButtonItem("setQuantity","修改数量",1);
            _col.Items.Add(_item);

            _item = CreateCellButtonItem("undo","取消沽清",2);
            _col.Items.Add(_item);
        }

        /// <summary>
        /// Every button shares the Name "buttons", so GetCellItemContent handles them in one branch
        /// and tells them apart by Text; Action holds the command. OffsetX = (95 + 10) × index + 5
        /// places them at 5, 110 and 215, with a 10-pixel gap between them. OffsetY -35 draws them
        /// in the area below the row text.
        /// </summary>
        private RichLabelItem CreateCellButtonItem(string _action,string _text, int _index)
        {
            RichLabelItem _item = new RichLabelItem
            {
                Name = "buttons",
                Action = _action,
                Dock = ContentItemDockStyle.CenterTop,
                LabelType = RichLabelType.ColumnContent,
                ParentColor = Color.White,
            };
            _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(201, 201, 201);
            _item.Radius = 8;
            _item.ForeColor = _item.SelectedForeColor = Color.FromArgb(40, 40, 40);
            _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 255, 255);

            _item.DisabledBackColor = Color.White;
            _item.DisabledBorderColor = Color.FromArgb(201, 201, 201);
            _item.DisabledForeColor = Color.FromArgb(122, 125, 136);
            _item.MouseOverForeColor = Color.FromArgb(255, 195, 0);

            _item.DisplayMember = string.Empty;
            _item.Font = new Font("微软雅黑", 12, FontStyle.Bold);
            _item.Action = _action;
            _item.Text = _text;
            _item.Width = 95;
            _item.Height = 40;
            _item.OffsetX = (_item.Width + 10) * _index + 5;
            _item.OffsetY = -35;
            _item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _item.IsFillLine = false;
            _item.ClickOffsetX = 0;
            _item.ClickOffsetY = 0;
            _item.IsDefaultContent = false;
            _item.IsHotArea = true;
            return _item;
        }

        

        /// <summary>
        /// 获取单元格呈现内容的委托方法
        /// </summary>
        /// <param name="_g">绘图面板</param>
        /// <param name="_column">单元格列</param>
        /// <param name="_cell">单元格</param>
        /// <param name="_item">呈现项</param>
        /// <param name="_rowData">行数据</param>
        /// <param name="_cellData">单元格数据</param>
        /// <param name="_defaultData">单元格预设数据</param>
        /// <param name="_defaultRowCount">prop:DefaultHeaderRowCount的值</param>
        /// <param name="_referBounds">客户端参考区域</param>
        /// <returns></returns>
        private object GetCellItemContent(System.Drawing.Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item
            , object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
             // Returns the text for one item of one cell, switching on the item's Name. Names it
             // does not recognise get an empty string.
             SellOffData _data = _rowData as SellOffData;
            string _value = "";
            switch (_item.Name)
            {
                case "ItemName":
                    // For the name item, _defaultData is the value of its DisplayMember, here
                    // ItemName.
                    _value = _defaultData.ToString();
                    break;
                case "RemainQuantity":
                    // ForeColor is set on every call, grey first. Otherwise the red given to a row
                    // with stock would carry over to the next row drawn with the same item.
                    _item.ForeColor = Color.FromArgb(122, 125, 136);
                    if (_data.IsDisabled=="1")
                    {
                        _value = "已停售";
                    }
                    else if (decimal.Parse(_defaultData.ToString()) == 0)
                    {
                        _value = "已售罄";
                    }
                    else
                    {
                        _value = string.Format("剩{0}份", _defaultData.ToString());
                        _item.ForeColor = Color.FromArgb(255, 100, 90);
                    }
                    break;
                case "buttons":
                    // Button text is drawn only for the current cell, while its expanded area is
                    // open and its reference bounds start below the top edge. Otherwise the text
                    // is empty. The cancel button (取消沽清) is disabled for items already stopped
                    // (IsDisabled "1").
                    if (dg.CurrentRowOffsetHeightVisible && _cell == dg.CurrentCell && _referBounds.Top > 0)
                    {
                        _value = _item.Text;
                        if (_data.IsDisabled == "1" && _item.Text == "取消沽清")
                        {
                            _item.Enabled = false;
                        }
                        else
                        {
                            _item.Enabled = true;
                        }
                    }
                    else
                    {
                        _value = "";
                    }
                    break;
            }

            return _value;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="_itemData">菜品数据</param>
        /// <returns>返回是否已经正常添加</returns>
        private bool CreateItem(ItemData _itemData)
        {
            // The new record starts at quantity 0, and its create and update times are the same
            // local timestamp string.
            SellOffData _sellOffData = new SellOffData();
            _sellOffData.TenantId = _itemData.TenantId;
            _sellOffData.ItemId = _itemData.ItemId;
            _sellOffData.ItemName = _itemData.ItemName;
            _sellOffData.UnitName = _itemData.UnitName;            
            _sellOffData.RemainQuantity = 0;
            _sellOffData.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _sellOffData.UpdateTime = _sellOffData.CreateTime;

            // The dialog is given this same record, and the later checks and saves read
            // RemainQuantity from it. Quantities allow two decimal places.
            FrmSetQuantity _frm = new FrmSetQuantity(_sellOffData);
            _frm.txtRemainQuantity.DecimalPlaces = 2;
            itemProxy.SelectItemData(_sellOffData.ItemId, "", "", false);

            DialogResult _dialogResult = SysUIAssistor.ShowMaskFlatDialog(_frm, false);
            // If the dialog is cancelled, nothing is saved and false is returned.
            if (_dialogResult != DialogResult.OK)
            {
                return false;
            }
            // A zero quantity needs authorization only when the operator has neither the
            // estimate-clear grant nor the stop-sale grant. If either grant is present, no
            // authorization dialog appears.
            if (_sellOffData.RemainQuantity == 0
                && !SysEnvironment.LoginData.OperatorData.GrantOption.EstimateClearItem
                && !SysEnvironment.LoginData.OperatorData.GrantOption.ItemStopSale
                )
            {
                DialogResult _result = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.PosOperatorGrantManualClearItem), false, null, true);
                if (_result != DialogResult.OK)
                {
                    return false;
                }
            }
            //先添加到沽清界面
            List<SellOffData> _list = new List<SellOffData>() { _sellOffData };
            // PreSaleVolume runs before Insert. An error message from either one shows an error
            // dialog and returns false before the grid is touched.
            var ress= sellOffProxy.PreSaleVolume(_list);
            if (!string.IsNullOrEmpty(ress.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, ress.ErrMessage, ress);
                return false;
            }
            var res = sellOffProxy.Insert(_sellOffData);
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, res.ErrMessage, res);
                return false;
            }
           
            // The grid only gets the row after both proxy calls succeed. It then scrolls the new
            // row to the bottom and refreshes the header, the grid, the chooser and the paging
            // state.
            dg.AddItem(_sellOffData, false, false, 15);
            dg.ScrollRowIntoBottom(dg.Height);
            cart.RefreshHeader();
            dg.Refresh();
            view.RefreshList();
            SetEnabled();

            return true;
        }

        private void SetQuantity(SellOffData _sellOffData)
        {
            // The authorization dialog appears only when the operator has neither grant, the same
            // pair CreateItem checks for a zero quantity.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ItemStopSale 
                && !SysEnvironment.LoginData.OperatorData.GrantOption.EstimateClearItem)
            {
                DialogResult _result = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.PosOperatorGrantCleanItem), false);
                if (_result != DialogResult.OK)
                {
                    return;
                }
            }
            // The dialog edits the bound record in place, and Update then saves that same object.
            FrmSetQuantity _frm = new FrmSetQuantity(_sellOffData);
            _frm.txtRemainQuantity.DecimalPlaces = 2;
            itemProxy.SelectItemData(_sellOffData.ItemId, "", "", true);
            DialogResult _dialogResult = SysUIAssistor.ShowMaskFlatDialog(_frm, false);
            if (_dialogResult != DialogResult.OK)
            {
                return;
            }
            // As in CreateItem, PreSaleVolume runs before the save, and an error from either call
            // ends the method. The row count does not change, so the cart header is not refreshed
            // here.
            List<SellOffData> _list = new List<SellOffData>() { _sellOffData };
            var ress=sellOffProxy.PreSaleVolume(_list);
            if (!string.IsNullOrEmpty(ress.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, ress.ErrMessage, ress);
                return;
            }
            SQLResult<SellOffData> _sqlResult = sellOffProxy.Update(_sellOffData);
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, _sqlResult.ErrMessage, _sqlResult);
                return;
            }
            view.RefreshList();
            dg.Refresh();
        }

        private void StopSell(SellOffData _sellOffData)
        {
            // Only the stop-sale grant is checked; without it an authorization dialog must return
            // OK.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.ItemStopSale)
            {
                DialogResult _result = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.PosOperatorGrantCleanItem), false, null, true);
                if (_result != DialogResult.OK)
                {
                    return;
                }
            }
            // The confirm text says a stopped item is no longer shown at the front and can only be
            // re-enabled from the back-office menu.
            if(SysUIAssistor.ShowConfirm("停售菜品将不在前台展示，若需更改状态，请到后台-->菜谱，调整菜品状态") != DialogResult.OK)
            {
                return;
            }
            
            //将菜单主表下的菜品的停售IsDisabled状态改为1,也就是停售状态
            ItemQuery _query = new ItemQuery();    //条件对象            
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;    //设置租户ID                        
            _query.ItemId = _sellOffData.ItemId;
            // Loads the item by tenant and item id, because UpdateDisabledState takes the item
            // record rather than the sell-off record.
            SQLResult<ItemData> _sqlResult = new ItemProxy().SelectById(_query);

            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("停售提示", _sqlResult.ErrMessage);
                return;
            }

            SQLResult<bool> _disabledResult = SellAssistor.UpdateDisabledState(_sqlResult.Data, "1");
            // The method stops if the update reports an error or returns false, so the sell-off
            // steps below run only after the item itself is marked disabled.
            if (!string.IsNullOrEmpty(_disabledResult.ErrMessage) || !_disabledResult.Data)
            {
                SysUIAssistor.ShowPrompt("停售提示", _disabledResult.ErrMessage);
                return;
            }
            //将沽清表下的当前菜品停售
            List<SellOffData> _list = new List<SellOffData>() { _sellOffData };
            var ress = sellOffProxy.StopSale(_list);
            if (!string.IsNullOrEmpty(ress.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, ress.ErrMessage, ress);
                return;
            }

            //将沽清表数据清空
            _sellOffData.RemainQuantity = 0;
            _sellOffData.IsDisabled = "1";
            var _res = sellOffProxy.Delete(_sellOffData);
            if (!string.IsNullOrEmpty(_res.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, _res.ErrMessage, _res);
                return;
            }
            // The current row is the one whose button was pressed, because dg_buttonClick only
            // acts when the current row matches the clicked row.
            dg.RemoveItem(dg.CurrentCell.RowIndex);
            cart.RefreshHeader();
            view.RefreshList();
            dg.Refresh();
        }

        private void Undo(SellOffData _sellOffData)
        {
            // The confirm dialog names the item and uses an offset of 30. Anything other than OK
            // leaves everything unchanged.
            if (SysUIAssistor.ShowConfirmWithOffset(string.Format("确定取消【{0}】沽清吗？", _sellOffData.ItemName), "", 30) != DialogResult.OK)
            {
                return;
            }

            List<SellOffData> _list = new List<SellOffData>() { _sellOffData };
            // CancelClearItem runs first and Delete second; an error from either ends the method
            // before the row is removed.
            var ress = sellOffProxy.CancelClearItem(_list);
            if (!string.IsNullOrEmpty(ress.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, ress.ErrMessage, ress);
                return;
            }
            var _res = sellOffProxy.Delete(_sellOffData);
            if (!string.IsNullOrEmpty(_res.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, _res.ErrMessage, _res);
                return;
            }
            dg.RemoveItem(dg.CurrentCell.RowIndex);
            cart.RefreshHeader();
            view.RefreshList();
            dg.Refresh();            
        }

        /// <summary>
        /// Pressing the same row again flips the expanded area, unless _alwaysVisible forces it
        /// open; a different row always opens it. Example: two plain presses on row 3 open and then
        /// close it, while a button press on row 3 keeps it open.
        /// </summary>
        private void SetGridOffsetHeightVisible(string _action,int _rowIndex,bool _alwaysVisible=false)
        {
            DataGridViewEx grid = dg;
            // Nothing happens without a current row that has a bound record.
            if (grid == null || grid.CurrentRow == null || grid.CurrentRow.DataBoundItem == null)
            {
                return;
            }

            object _obj = grid.CurrentRow.DataBoundItem;
            
            if (_rowIndex == m_lastRowIndex)
            {
                grid.CurrentRowOffsetHeightVisible = _alwaysVisible || !grid.CurrentRowOffsetHeightVisible;                
            }
            else
            {
                grid.CurrentRowOffsetHeightVisible = true;
            }
            m_lastRowIndex = _rowIndex;

            // Indexes at or past the last row select the last row. After the selection, the
            // visible range and the paging state are worked out again, because the expanded area
            // changes which rows fit.
            if (_rowIndex < grid.Rows.Count - 1)
            {
                grid.CurrentCell = grid.Rows[_rowIndex].Cells[0];
            }
            else
            {
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
            }
            grid.ResetVisibleRange();
            SetEnabled();
            grid.Focus();
        }

        private void CancelCurrentOffsetHeight()
        {
            // Only hides the expanded area; m_lastRowIndex is kept. A later plain press on that
            // same row therefore flips the hidden area back open.
            dg.CurrentRowOffsetHeightVisible = false;
        }

        #endregion

        #region 负责沾清单是否有未回传的

        /// <summary>
        /// 查询该菜品是否存在
        /// </summary>
        /// <returns>返回是否参加菜品</returns>
        public SellOffData SelectExistData(ItemData _itemData)
        {
            // Looks up the sell-off record by item id; AddItem treats any non-null result as an
            // existing record. A query error is shown to the user and returns null. An exception
            // is logged and shown in a message box, and the method then returns Data from the
            // result constructed here.
            SQLResult<SellOffData> _sqlResult = new SQLResult<SellOffData>();

            try
            {
                SellOffQuery _query = new SellOffQuery();

                _query.ItemId = _itemData.ItemId;

                _sqlResult = sellOffProxy.SelectById(_query);
                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(this.ParentForm, _sqlResult.ErrMessage, _sqlResult);
                    return null;
                }
            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog(String.Format("CartList->SelectExistData:[{0}]", ex.Message), SmartLog.GLogEnum.Error);
                MessageBox.Show("CartList->SelectExistData:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return _sqlResult.Data;
        }

        #endregion
    }
}
