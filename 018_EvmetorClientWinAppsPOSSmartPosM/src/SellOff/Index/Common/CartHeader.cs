/*
 * A WinForms user control heading the sell-off cart: a label shows how many entries are in the
 * main form's sell-off list, and a search box looks up items. InitFace runs from OnLoad and
 * attaches the search handlers, which InitializeComponent leaves null, so searching works only
 * after the control has loaded. After the search box's delay, wsSearch_search passes the trimmed
 * text to SelectItemList, which asks ItemProxy for up to 10 matches and shows them in the popup
 * grid that InitSearchPopupForm builds. When an item is chosen, wsSearch_afterSelect has
 * SelectItemData reload it with units and properties, check its sale status through SellAssistor,
 * and add it to the CartShell. The host calls RefreshData to update the count label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.SelectControl;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.Common 
{
    /// <summary>
    /// 购物车标题区控件
    /// </summary>
    public class CartHeader : UserControl 
    {
        //主窗口
        private FrmMain mainForm;
        //选品区对象
        private ChooseView view;
        //购物车对象
        private CartShell cart;

        //设计器组件容器
        private System.ComponentModel.IContainer components;
        //沽清数量标签
        private System.Windows.Forms.Label lblSumCount;
        //搜索区面板
        private System.Windows.Forms.Panel bannerSearch;
        //分隔线
        private Microsoft.WinControls.LineSpeator sp;
        //菜品搜索框
        public Microsoft.WinControls.Default.SelectControl.WinSelect wsSearch;
        //清除搜索文本按钮
        private System.Windows.Forms.Label btnCleanTextBox;

        //商品代码代码/名称/拼音码/辅助编码控制器
        private ItemProxy itemProxy = new ItemProxy();

        //销售单代码控制器
        private SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// 构造器
        /// </summary>
        public CartHeader(FrmMain _mainForm, ChooseView _view, CartShell _cart) 
        {
            //初始化界面组件
            InitializeComponent();

            //设置传递参数
            this.mainForm = _mainForm;
            this.view = _view;
            // The cart is where SelectItemData puts chosen items, so it must be set before the
            // user selects anything from the search popup.
            this.cart = _cart;
        }

        /// <summary>
        /// 是否搜索框聚焦
        /// </summary>
        public bool SearchFocus 
        {
            get 
            {
                // This checks the inner TextBox rather than the WinSelect container, because the
                // TextBox is the control that takes keyboard input when the user types a search.
                return this.wsSearch.TextBox.Focused;
            }
        }

        #region 重载方法
        /// <summary>
        /// 控件加载界面事件
        /// </summary>
        protected override void OnLoad(EventArgs e) 
        {
            //基类方法调用
            base.OnLoad(e);
            //初始化界面
            this.InitFace();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 按钮单击事件
        /// </summary>
        private void buttons_click(object sender, EventArgs e) 
        {
            //记录操作日志
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "CartHeader", (sender as Control).Name, (sender as Control).Text), GLogEnum.Info);

            //获取按钮名称
            string s = (sender as Control).Name;

            //根据按钮名称做相应处理
            switch (s) 
            {
                //清除搜索文本框内容
                case "btnCleanTextBox":

                    //清除搜索文本框内容
                    this.ClearSearchText();
                    // Only the clear button's name is handled. A click from any other control is
                    // logged and then does nothing.
                    break;
            }
        }

        /// <summary>
        /// 菜品快速搜索框内容改变时
        /// </summary>
        private void wsSearch_search(System.Windows.Forms.Control _dataCtrl, Form _dialog, string _searchText) 
        {
            //搜索值去掉首尾空格
            _searchText = _searchText.Trim();

            //搜索值不为空时执行
            if (!string.IsNullOrEmpty(_searchText)) 
            {
                //搜索菜品
                this.SelectItemList(_searchText);
            }
        }

        /// <summary>
        /// 搜索框响应Enter事件后
        /// </summary>
        private void wsSearch_afterSelect(object sender, object _data) 
        {
            //对象引用类型转换
            ItemData itemData = _data as ItemData;

            //数据对象不为空时执行
            if (itemData != null) 
            {
                //记录记录
                GLog.Instance.WriteLog(string.Format("搜索框添加菜品[{0}/{1}]代号[{2}]", itemData.ItemId, itemData.ItemName, itemData.ItemCode), GLogEnum.Info);

                //点击菜品事件
                this.SelectItemData(itemData);
            }
            //设置菜品名称下拉列表数据源为空
            (this.wsSearch.PopupForm as FrmDropDownListOne).dg.DataSource = null;

            // The main form's choose list and choose view are refreshed after every selection,
            // even when no item was added. The search text is then cleared asynchronously by
            // method name after 50 ms.
            this.mainForm.chooseView.chooseList.RefreshData();

            // Repaints the choose view after its list data has been refreshed.
            this.mainForm.chooseView.Refresh();

            //清除文本框
            Microsoft.WinControls.Common.UIAssistor.AsyncCall(this, "ClearSearchText", null, 50);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshFace() 
        {
            //设置控件状态
            this.SetEnabled();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {
            // A null list and an empty list both lead to the "no sold-off items" message.
            var cartList = mainForm.Bean.SellOffList;

            string str = "";

            if (cartList == null || cartList.Count == 0)
            {
                str = "无沽清的菜品！";
            }
            else
            {
                // The number is the count of list entries, so a list with 3 entries gives "已沽清3种".
                str = string.Format("已沽清{0}种", cartList.Count);
            }

            // Only this label changes; the sell-off list itself is only read here.
            this.lblSumCount.Text = str;
            //设置控件状态
            this.SetEnabled();
        }
        #endregion

        #region 初始界面与数据
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace() 
        {
            // --------------------设置菜品代码控件公共设置并且进行设置布局---------------------
            //设置菜品代码控件提示词
            this.wsSearch.Prompt = "菜品编码、拼音码、名称、辅助编码";

            //设置菜品代码控件没查询到数据时提示信息
            this.wsSearch.NoFoundPrompt = "未找到菜品！";

            // This handler builds the popup's grid columns. Together with the next two
            // assignments, it replaces the null handlers that InitializeComponent sets.
            this.wsSearch.InitPopupFormHandler = new Microsoft.WinControls.Default.SelectControl.InitFaceHandler(this.InitSearchPopupForm);

            //执行查询菜品代码控件内容改变事件
            this.wsSearch.SearchHandler = new Microsoft.WinControls.Default.SelectControl.SearchHandler(this.wsSearch_search);

            //菜品代码搜索框Enter事件
            this.wsSearch.AfterSelect = new Microsoft.WinControls.Default.SelectControl.WinSelectAfterSelected(this.wsSearch_afterSelect);

            //设置内部文本框允许输入0值
            this.wsSearch.TextBox.IsShowZero = true;

            //设置内部文本框允许输入所有字符
            this.wsSearch.TextBox.IsOnlyInputChinese = false;

            //选择文本isSelectTextWhenEnter : 当用户对控件使用快捷键回车输入文本 选中，true显示清空，false显示数据
            this.wsSearch.IsSelectTextWhenEnter = false;
        }

        //设置查询菜品代码结果窗体
        private void InitSearchPopupForm(System.Windows.Forms.Form _dialog, DataGridView _grid) 
        {
            // 窗体
            _dialog.Width = 535;
            // The popup has a fixed size of 535 x 365, whatever the number of results.
            _dialog.Height = 365;
            // Columns are defined through DataGridViewEx.CrossColumns, and this as-cast expects
            // the popup's grid to be of that type.
            Microsoft.WinControls.Default.DataGrid.DataGridViewEx grid = _grid as Microsoft.WinControls.Default.DataGrid.DataGridViewEx;
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            //通用以下几步不能少
            grid.VirtualMode = true;
            // Turning this off keeps an empty new-row line from appearing under the search
            // results.
            grid.AllowUserToAddRows = false;
            // With this off, binding the ItemData list does not add a column for each property;
            // only the cross columns defined below are shown.
            grid.AutoGenerateColumns = false;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", 10);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = 30;
            grid.ColumnHeaderRowCount = 1;
            grid.CrossColumns.Clear();
            // Grid lines are white, the same as the header background, so cell borders do not
            // show.
            grid.GridColor = Color.FromArgb(255, 255, 255);
            grid.Font = new Font("微软雅黑", 12);
            //行号
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "行号";
            // This column has no DataPropertyName, so its value is not bound from an ItemData
            // field.
            column1.Name = "RecNo";
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column1.Width = 50;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column1.ValueType = typeof(string);
            column1.ReadOnly = true;
            grid.CrossColumns.Add(column1);
            //编号
            column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "编号";
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column1.MinimumWidth = 75;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column1.ValueType = typeof(string);
            // Binds the item code, one of the fields the search text can match.
            column1.DataPropertyName = "ItemCode";
            column1.ReadOnly = true;
            grid.CrossColumns.Add(column1);
            //拼音码
            column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "拼音码";
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column1.MinimumWidth = 75;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column1.ValueType = typeof(string);
            column1.DataPropertyName = "Mnemonic";
            column1.ReadOnly = true;
            grid.CrossColumns.Add(column1);
            //品名
            column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "品名";
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column1.MinimumWidth = 90;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column1.ValueType = typeof(string);
            column1.DataPropertyName = "ItemName";
            column1.ReadOnly = true;
            grid.CrossColumns.Add(column1);
            //价格
            column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "价格";
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column1.DefaultCellStyle.Format = "N1";
            column1.MinimumWidth = 70;
            column1.Width = 75;
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column1.ValueType = typeof(string);
            // The format N1 shows one decimal place when the bound value is numeric: 12 shows as
            // "12.0" and 1234.56 as "1,234.6".
            column1.DataPropertyName = "PriceData.RetailPrice";
            column1.ReadOnly = true;
            grid.CrossColumns.Add(column1);
            //空列
            column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "";
            column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column1.MinimumWidth = 20;
            column1.Width = 20;
            // This unbound Fill column takes up the width the other columns leave unused, with at
            // least 20 pixels, so the displayed-cells columns keep their natural widths.
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column1.ValueType = typeof(string);
            column1.ReadOnly = true;
            // The style columns are created only after every cross column has been added.
            grid.CrossColumns.Add(column1);
            //创建样式数据列
            grid.CreateStyleColumns();
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 设置控件状态
        /// </summary>
        public void SetEnabled() {

        }

        /// <summary>
        /// 设置控件焦点
        /// </summary>
        public void SetFocus() {
            // Focuses the WinSelect container. ClearSearchText does the same after emptying the
            // text.
            this.wsSearch.Focus();
        }

        /// <summary>
        /// 清除搜索文本框内容
        /// </summary>
        public void ClearSearchText() {
            // The clear button calls this method directly, and wsSearch_afterSelect calls it
            // through AsyncCall by its string name. Renaming it means changing that string too.
            this.wsSearch.TextBox.Text = "";
            this.wsSearch.Focus();
        }

        /// <summary>
        /// 获取当前控件中获取焦点控件
        /// </summary>
        public Control GetInputFocusControl() {
            // Returns the same inner TextBox that SearchFocus checks.
            return this.wsSearch.TextBox;
        }
        #endregion

        /// <summary>
        /// The clear button is shown only while the search text is non-empty. InitializeComponent
        /// attaches this handler to wsSearch.TextChanged.
        /// </summary>
        private void wsSearch_textChanged(object sender, object _data)
        {
            // Both null and "" count as empty here and hide the button.
            if (string.IsNullOrEmpty(wsSearch.TextBox.Text))
            {
                this.btnCleanTextBox.Visible = false;
            }
            else
            {
                this.btnCleanTextBox.Visible = true;
            }
        }

        #region 数据库操作
        /// <summary>
        /// 查询菜品代码列表
        /// </summary>
        private void SelectItemList(string _searchText) 
        {
            // Errors from the proxy and exceptions are shown as messages instead of escaping the
            // search callback. Only 10 rows are requested, and units, properties, options and
            // pictures are not loaded. The flag given to ShowData is true only when there is
            // exactly one match and the text box's ReadScanTag(3) also returns true.
            try 
            {
                //创建菜品代码实体对象
                ItemQuery query = new ItemQuery();
                //设置租户Id
                query.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                //设置搜索文本
                query.SearchText = _searchText;
                //设置搜索数量为10
                query.SearchNum = 10;
                //设置不查询单位表数据
                query.IsAttachChildItem = "0";
                //设置不查询属性表数据
                query.IsAttachProperty = "0";
                //设置不查询做法表数据
                query.IsAttachOption = "0";
                //设置不查询图片表数据
                query.IsAttachPicture = "0";

                //调用菜品代码控制器进行数据库操作
                var ret = this.itemProxy.Select(query);

                //判断执行结果
                if (!String.IsNullOrEmpty(ret.ErrMessage)) 
                {
                    //提示错误信息
                    SysUIAssistor.ShowErrorMessage(ret.ErrMessage);
                    // When the proxy reports an error, ShowData is skipped, so the popup receives
                    // no new list for this text.
                    return;
                }

                //取得查询结果集
                List<ItemData> list = ret.Data;

                //判断查询结果
                bool flag = list.Count == 1 && this.wsSearch.TextBox.ReadScanTag(3);
                //设置控件要显示的数据集
                (this.wsSearch.PopupForm as FrmDropDownListOne).ShowData(list, flag);
            }
            catch (Exception ex) 
            {
                //提示错误信息
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 根据菜品代码取菜品详细信息
        /// </summary>
        /// <param name="_itemData">当前选中菜品</param>
        private void SelectItemData(ItemData _itemData) 
        {
            // The item is reloaded by ItemId, this time with units and properties. The list search
            // skipped those, so the ItemData chosen from the popup is not the object that goes
            // into the cart.
            try 
            {
                //创建菜品代码实体对象
                ItemQuery query = new ItemQuery();
                //设置租户Id
                query.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                //设置菜品代码ID
                query.ItemId = _itemData.ItemId;
                //设置查询单位表数据
                query.IsAttachChildItem = "1";
                //设置查询属性表数据
                query.IsAttachProperty = "1";

                //调用菜品代码控制器进行数据库操作
                var ret = this.itemProxy.SelectById(query);

                //判断执行结果
                if (!String.IsNullOrEmpty(ret.ErrMessage)) 
                {
                    //提示错误信息
                    SysUIAssistor.ShowErrorMessage(ret.ErrMessage);
                    // If the item cannot be reloaded, nothing is added to the cart.
                    return;
                }

                //选择菜品的销售状态
                bool canNext = SellAssistor.SelectSaleStatus(ret.Data, 1, false).Data;

                //销售状态验证
                if (!canNext) 
                {
                    //设置按钮状态
                    this.SetEnabled();
                    // When SellAssistor.SelectSaleStatus returns false in Data, the item is not
                    // added to the cart.
                    return;
                }

                //添加当前选中菜品到购物车
                this.cart.AddItem(ret.Data);
            }
            catch (Exception ex) 
            {
                //提示错误信息
                SysUIAssistor.ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose and only if the
            // container exists. Child controls are handled by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs on both paths, whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSumCount = new System.Windows.Forms.Label();
            this.bannerSearch = new System.Windows.Forms.Panel();
            this.wsSearch = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.sp = new Microsoft.WinControls.LineSpeator();
            this.btnCleanTextBox = new System.Windows.Forms.Label();
            this.bannerSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSumCount
            // 
            this.lblSumCount.BackColor = System.Drawing.Color.Transparent;
            this.lblSumCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSumCount.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSumCount.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblSumCount.Location = new System.Drawing.Point(0, 0);
            this.lblSumCount.Name = "lblSumCount";
            this.lblSumCount.Size = new System.Drawing.Size(447, 63);
            this.lblSumCount.TabIndex = 0;
            this.lblSumCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bannerSearch
            // 
            this.bannerSearch.BackColor = System.Drawing.Color.White;
            this.bannerSearch.Controls.Add(this.btnCleanTextBox);
            this.bannerSearch.Controls.Add(this.wsSearch);
            this.bannerSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerSearch.Location = new System.Drawing.Point(0, 65);
            this.bannerSearch.Margin = new System.Windows.Forms.Padding(0);
            this.bannerSearch.Name = "bannerSearch";
            this.bannerSearch.Size = new System.Drawing.Size(447, 46);
            this.bannerSearch.TabIndex = 147;
            // 
            // wsSearch
            // 
            this.wsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.wsSearch.BackColor = System.Drawing.Color.White;
            this.wsSearch.Binder.DisplayMember = null;
            this.wsSearch.Binder.ListName = null;
            this.wsSearch.Binder.TailMemeber = null;
            this.wsSearch.Binder.ValueMemeber = null;
            this.wsSearch.BorderColor = System.Drawing.Color.Silver;
            this.wsSearch.Config = null;
            this.wsSearch.Data = null;
            this.wsSearch.DelaySearchSpan = 250;
            this.wsSearch.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Bottom;
            this.wsSearch.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.wsSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.wsSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.wsSearch.EnterText = "";
            this.wsSearch.EnterValue = "";
            this.wsSearch.FocusBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.wsSearch.FocusBorderColor = System.Drawing.Color.Empty;
            this.wsSearch.FocusForeColor = System.Drawing.Color.White;
            this.wsSearch.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.wsSearch.IsClearTextWhenEnter = false;
            this.wsSearch.IsClearTextWhenEsc = true;
            this.wsSearch.IsManualPopupFrom = true;
            this.wsSearch.IsSelectTextWhenEnter = false;
            this.wsSearch.IsSendTabWhenEnter = false;
            this.wsSearch.Location = new System.Drawing.Point(5, 4);
            this.wsSearch.Margin = new System.Windows.Forms.Padding(0);
            this.wsSearch.Name = "wsSearch";
            this.wsSearch.NoFoundPrompt = null;
            this.wsSearch.Padding = new System.Windows.Forms.Padding(7, 14, 5, 14);
            this.wsSearch.PreviousText = "";
            this.wsSearch.PreviousValue = "";
            this.wsSearch.Prompt = null;
            this.wsSearch.Radius = 16;
            this.wsSearch.ReadOnly = false;
            this.wsSearch.SearchHandler = null;
            this.wsSearch.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.Popup;
            this.wsSearch.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.None;
            this.wsSearch.SelectForm = null;
            this.wsSearch.Size = new System.Drawing.Size(433, 36);
            this.wsSearch.TabIndex = 146;
            this.wsSearch.tag = null;
            this.wsSearch.Value = "";
            this.wsSearch.TextChanged += new System.EventHandler(this.wsSearch_textChanged);
            // 
            // sp
            // 
            this.sp.BackColor = System.Drawing.Color.White;
            this.sp.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.sp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sp.LineColorA = System.Drawing.Color.FromArgb(230, 230, 230);
            this.sp.LineColorB = System.Drawing.Color.White;
            this.sp.LinePattern = null;
            this.sp.Location = new System.Drawing.Point(0, 63);
            this.sp.Name = "sp";
            this.sp.OffsetLength = 0;
            this.sp.ShadowColor = System.Drawing.Color.Empty;
            this.sp.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.sp.ShadowWidth = 0;
            this.sp.Size = new System.Drawing.Size(447, 2);
            this.sp.TabIndex = 148;
            // 
            // btnCleanTextBox
            // 
            this.btnCleanTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCleanTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCleanTextBox.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.关闭;
            this.btnCleanTextBox.Location = new System.Drawing.Point(386, 12);
            this.btnCleanTextBox.Name = "btnCleanTextBox";
            this.btnCleanTextBox.Size = new System.Drawing.Size(20, 20);
            this.btnCleanTextBox.TabIndex = 148;
            this.btnCleanTextBox.Visible = false;
            this.btnCleanTextBox.Click += new System.EventHandler(this.buttons_click);
            // 
            // CartHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSumCount);
            this.Controls.Add(this.sp);
            this.Controls.Add(this.bannerSearch);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CartHeader";
            this.Size = new System.Drawing.Size(447, 111);
            this.bannerSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
