/*
 * Shows a paged grid of items on a point-of-sale sell-off screen. A horizontal category strip sits
 * above the grid, and paging and status buttons sit below it. Choosing a category runs an item
 * query for the current page, rewrites picture paths, binds the page to the grid, and then marks
 * each cell from the main form's sell-off list, so listed items get a check mark and a
 * remaining-count or sold-out overlay. The page size comes from the grid's pixel size divided by a
 * fixed tile size, and ResetView sets that size and rebuilds the column layout before it loads
 * items. Item clicks go out through ItemClick with the item as sender, and the host calls back
 * through Cancel, SetSaleStatus and RefreshData; query errors are logged and shown in a message
 * box instead of being thrown.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Common;
    using Microsoft.WinControls;
    using Microsoft.WinControls.Common;
    using Microsoft.WinControls.Default;
    using Microsoft.WinControls.Default.Buttons;
    using Microsoft.WinControls.Default.DataGrid;
    using Microsoft.WinControls.Default.DropDownIcon;
    using Microsoft.WinControls.Default.ListView;
    using Microsoft.WinControls.Default.ScrollNavigate;
    using SmartLog;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
    using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPos.Properties;

    /// <summary>
    /// 选择项目列表
    /// </summary>
    public class ChooseList : UserControl
    {
        /// <summary>
        /// 主界面
        /// </summary>
        private FrmMain mainForm;

        /// <summary>
        /// 主视图
        /// </summary>
        private ChooseView view;

        /// <summary>
        /// 视图大小模式
        /// </summary>
        private ChooseViewSizeMode m_sizeMode;

        /// <summary>
        /// 类别列表
        /// </summary>
        private List<CategoryData> m_categoryList;

        /// <summary>
        /// 当前类别
        /// </summary>
        private CategoryData m_currentCategory;

        /// <summary>
        /// 是否已初始化
        /// </summary>
        private bool m_isInit;

        /// <summary>
        /// 是否已绑定事件
        /// </summary>
        private bool m_isBinded;

        /// <summary>
        /// 项目点击事件
        /// </summary>
        public EventHandler ItemClick;

        private IContainer components;
        private ButtonEx btnPrevious;
        private ButtonEx btnNext;
        private PanelEx bannerTop;
        private Panel bannerWork;
        private Panel bannerFooter;
        /// <summary>
        /// The designer starts btnDisabled and btnEnable hidden, but SetEnabled still sets their
        /// Enabled state from the current cell's sale status.
        /// </summary>
        private ButtonEx btnDisabled;
        private ButtonEx btnEnable;
        private PanelEx navigatecc;
        /// <summary>
        /// The category strip: navigator_afterSelect reads a CategoryData from the Tag of whatever
        /// sender it raises the event with.
        /// </summary>
        private ScrollNavigatorEx navigator;
        /// <summary>
        /// Each cell's Value holds an ItemData or nothing, and the click handler, Cancel,
        /// SetEnabled and SetCellState all read items from there.
        /// </summary>
        public DataGridViewEx dg;

        /// <summary>
        /// 类别代理
        /// </summary>
        private CategoryProxy categoryProxy = new CategoryProxy();

        /// <summary>
        /// 项目代理
        /// </summary>
        private ItemProxy itemProxy = new ItemProxy();

        /// <summary>
        /// 视图模式
        /// </summary>
        private ChooseViewMode m_viewMode = ChooseViewMode.text;

        /// <summary>
        /// 单元格内边距
        /// </summary>
        private int m_cellPadding = 8;

        /// <summary>
        /// 底部边距
        /// </summary>
        private int m_marginBottom = 30;

        /// <summary>
        /// 分页数据
        /// </summary>
        private PaginationResult<List<ItemData>> m_pageData = new PaginationResult<List<ItemData>>() { PageIndex = 0 };

        /// <summary>
        /// 上一次选择的类别编码
        /// </summary>
        private int m_lastCategoryId = -99;

        /// <summary>
        /// 初始化<see cref="ChooseList"/>类的新实例
        /// </summary>
        /// <param name="_mainForm">主界面</param>
        /// <param name="_view">主视图</param>
        public ChooseList(FrmMain _mainForm, ChooseView _view)
        {
            this.InitializeComponent();
            // mainForm supplies Bean.SellOffList, which drives the remaining counts and check
            // marks drawn in the grid.
            this.mainForm = _mainForm;
            this.view = _view;
        }

        /// <summary>
        /// 项目宽度
        /// </summary>
        public int ItemWidth
        {
            get
            {
                // This returns 135 in every size mode, because the picture_small case sets the
                // same value as the default.
                int result = 135;
                switch (this.m_sizeMode)
                {
                    case ChooseViewSizeMode.picture_small:
                        result = 135;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// 项目高度
        /// </summary>
        private int ItemHeight
        {
            get
            {
                int itemHeight = 100;
                switch (this.m_sizeMode)
                {
                    case ChooseViewSizeMode.picture_small:
                        itemHeight = 100;
                        break;
                }

                // Before layout the grid can report zero height, so the base tile height of 100 is
                // returned.
                if (this.dg.Height == 0)
                {
                    return 100;
                }

                // Counts how many whole 100-pixel rows fit, then stretches the rows so they share
                // the height evenly. Example: dg.Height 396 gives 396/100 = 3 rows, so each row is
                // 396/3 = 132 pixels.
                int rowCount = this.dg.Height / itemHeight;
                itemHeight = this.dg.Height / rowCount;

                return itemHeight;
            }
        }

        /// <summary>
        /// 项目字体
        /// </summary>
        public int ItemFont
        {
            get
            {
                // 20 by default and 10 in picture_small; the cell items add or subtract 1 or 2
                // from it, so in the default mode text-mode names and prices draw at 22.
                int result = 20;
                switch (this.m_sizeMode)
                {
                    case ChooseViewSizeMode.picture_small:
                        result = 10;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace sets the navigator offsets and wires its handlers before LoadCategories
            // fills the strip.
            this.InitFace();
            this.LoadCategories();
        }

        /// <summary>
        /// 视图大小改变
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Nothing is done beyond the base call, so a resize does not rebuild the grid until
            // ResetView runs again.
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 导航条的选项改变
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void navigator_afterSelect(object sender, EventArgs e)
        {
            this.m_currentCategory = Entity.GetProperty<CategoryData>(sender, "Tag", default(CategoryData));
            // Selecting the category that is already loaded does nothing, and m_lastCategoryId
            // starts at -99, so the first selection always loads.
            if (this.m_currentCategory != null && this.m_currentCategory.CategoryId == this.m_lastCategoryId)
            {
                return;
            }

            // The category-afterSelect action makes SelectItemsHandler go back to page 0.
            this.SelectItems("category-afterSelect", this.m_currentCategory.CategoryId);
            this.m_lastCategoryId = this.m_currentCategory.CategoryId;
        }

        /// <summary>
        /// 导航条下拉按钮点击切换
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void navigator_afterDropdownButtonClick(object sender, EventArgs e)
        {
            // Asks for categories under parent -1 and, because the action is not summary, shows
            // them in the pop-up without replacing m_categoryList.
            this.SelectCategories("all", -1);
        }

        /// <summary>
        /// 钮扣点击
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">网格事件参数</param>
        /// <param name="_button">按钮</param>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // The clicked cell is the grid's current cell; an empty cell holds no ItemData and
            // raises nothing.
            ItemData data = this.dg.CurrentCell.Value as ItemData;
            if (this.ItemClick != null && data != null)
            {
                // The item itself is passed as sender, so the handler gets it without touching the
                // grid.
                this.ItemClick(data, e);
            }

            if (data != null)
            {
                // The check is cleared here, but SetEnabled then runs SetCellState, which sets it
                // back to 1 for any item in the sell-off list. After a click the mark therefore
                // matches list membership, including any change the ItemClick handler made.
                data.AuxState.Checked = "0";
            }

            this.SetEnabled();
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void buttons_click(object sender, EventArgs e)
        {
            // Buttons are told apart by Name, and only btnPrevious and btnNext drive paging.
            string btnName = (sender as Control).Name;
            if (btnName == "btnPrevious" || btnName == "btnNext")
            {
                this.ScrollPage(btnName == "btnPrevious" ? "previous" : "next");
            }
            else
            {
                MessageBox.Show("待实现!");
            }

            // Button states are refreshed after any click, because paging changes the index and
            // may reload the grid.
            this.SetEnabled();
        }

        /// <summary>
        /// 加载类别
        /// </summary>
        public void LoadCategories()
        {
            // Rebuilds the summary strip from the top-level category query and selects its first
            // entry.
            this.SelectCategories("summary", -1);
            this.navigator.SetCurrentItem(0, false);
            // m_currentCategory is replaced with the first loaded category only when one was
            // already set; before any selection it stays null.
            if (this.m_currentCategory != null)
            {
               this.m_currentCategory = m_categoryList[0];
            }
        }

        /// <summary>
        /// 切换视图
        /// </summary>
        public void SwitchView()
        {
            // Toggles between text and picture tiles; ResetView then rebuilds the columns with the
            // matching cell items and reloads the page.
            if (this.m_viewMode == ChooseViewMode.text)
            {
                this.m_viewMode = ChooseViewMode.picture;
            }
            else
            {
                this.m_viewMode = ChooseViewMode.text;
            }

            this.ResetView();
        }

        /// <summary>
        /// 取消项目选择
        /// </summary>
        /// <param name="_itemid">项目编码</param>
        public void Cancel(long _itemid)
        {
            bool flag = false;
            // Stops at the first cell holding that item id, clears its check and repaints. If the
            // item is still in the sell-off list, the next SetCellState run marks it again.
            foreach (DataGridViewRow row in this.dg.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    ItemData data = cell.Value as ItemData;
                    if (data != null && data.ItemId == _itemid)
                    {
                        data.AuxState.Checked = "0";
                        flag = true;
                        this.dg.Refresh();
                        break;
                    }
                }

                // The flag carries the inner break out to the row loop.
                if (flag)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {
            // Reloads the current page of the current category and keeps the page index, because
            // an empty action is not category-afterSelect; before any category is chosen it does
            // nothing.
            if (this.m_currentCategory != null)
            {
                this.SelectItems(string.Empty, this.m_currentCategory.CategoryId);
            }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        private void InitFace()
        {
            // With the designer's ChildProperties.Width of 450, OffsetLeft becomes 100-450 = -350
            // and ArrowLefOffset becomes 450-90 = 360.
            this.navigator.ChildProperties.OffsetLeft = 100 - this.navigator.ChildProperties.Width;
            this.navigator.ChildProperties.ArrowLefOffset = this.navigator.ChildProperties.Width - 90;
            this.navigator.ChildProperties.OffsetRight = 10;

            this.navigator.TipData.Font = new Font("微软雅黑", 10, FontStyle.Bold);
            this.navigator.TipData.Raduis = 11;
            // The badge on each category shows its SelectedQuantity, with 0 set as the ignore
            // value.
            this.navigator.TipData.DisplayMember = "SelectedQuantity";
            this.navigator.TipData.IgnoreValue = 0;
            // Selection in the strip and selection in its pop-up go through the same handler, so
            // both load items the same way.
            this.navigator.AfterSelect = this.navigator_afterSelect;
            this.navigator.AfterPopupFormSelect = this.navigator_afterSelect;
            this.navigator.AfterDropDownButtonClick = this.navigator_afterDropdownButtonClick;

            this.btnPrevious.Image = Resources.arrow_s0_up;
            this.btnNext.Image = Resources.arrow_s0_down;

            this.m_isInit = true;
        }

        /// <summary>
        /// 设置网格样式
        /// </summary>
        private void SetGridStyle()
        {
            // The column count is taken from the grid width divided by ItemWidth, e.g. 689/135 = 5
            // columns.
            int columnCount = this.GetColumnCount();

            DataGridViewEx visualGrid = this.dg;
            // Both column sets are cleared because this runs again on every ResetView.
            visualGrid.Columns.Clear();
            visualGrid.CrossColumns.Clear();

            visualGrid.ViewMode = GridViewMode.ListView;
            // The grid works as a list view: tiles flow across the CrossColumns built below with
            // no scrollbars, and paging is done with the previous and next buttons.
            visualGrid.VirtualMode = true;
            visualGrid.ScrollBars = ScrollBars.None;
            visualGrid.SuppressKeyPress = true;
            visualGrid.ClickSpeedSpan = 200;
            visualGrid.RowHeadersVisible = false;
            visualGrid.AutoGenerateColumns = false;
            visualGrid.AllowUserToAddRows = false;
            visualGrid.AllowUserToResizeColumns = false;
            visualGrid.AllowUserToResizeRows = false;
            visualGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            visualGrid.MultiSelect = false;
            visualGrid.HideSelection = false;
            visualGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            visualGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            visualGrid.IsDrawCellOutBorder = true;
            visualGrid.ShowCellToolTips = false;

            // Rows and list-view tiles share the stretched ItemHeight, so a whole number of rows
            // fills the grid.
            visualGrid.RowTemplate.Height = visualGrid.ListViewItemParameters.Height = this.ItemHeight;
            visualGrid.TextQuality = TextRenderingHint.SystemDefault;
            visualGrid.Font = new Font("微软雅黑", 12);
            visualGrid.BackgroundColor = Color.FromArgb(255, 252, 225);
            visualGrid.CellBorderColor = Color.FromArgb(210, 210, 210);
            visualGrid.CellBorderWidth = 1;
            visualGrid.SelectedCellBorderColor = Color.FromArgb(255, 100, 89);
            visualGrid.SelectedCellBorderWidth = 1;

            visualGrid.IsIgnoreCurrentCellBackground = true;
            visualGrid.ColumnHeadersVisible = false;
            visualGrid.ColumnHeadersHeight = 22;
            visualGrid.ColumnHeaderRowCount = 1;
            visualGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            visualGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;

            visualGrid.ListViewItemParameters.Space = 5;
            visualGrid.ListViewItemParameters.Radius = 12;

            visualGrid.DisableBackColor = Color.FromArgb(200, 150, 150, 150);
            visualGrid.DisableForeColor = Color.White;
            visualGrid.DisableBorderWidth = 5;
            visualGrid.DisableCircleScale = 12;
            visualGrid.DisableFont = new Font("微软雅黑", 18f, FontStyle.Bold);

            // GetCellItemContent supplies the content of named cell items, such as the remaining
            // count and the check image.
            visualGrid.GetCellItemContentHandler = this.GetCellItemContent;

            // SetGridStyle runs on each ResetView, and this flag stops the click handler being
            // added more than once, which would raise ItemClick several times per click.
            if (!this.m_isBinded)
            {
                visualGrid.AfterCellMouseDownClick += this.dg_afterCellMouseDownClick;
            }

            this.m_isBinded = true;

            for (int i = 0; i < columnCount; i++)
            {
                DataGridViewRichLabelColumnEx column = new DataGridViewRichLabelColumnEx();
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.CellPadding = new Padding(this.m_cellPadding);
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Each column binds to C0, C1 and so on, and its cell items prefix their
                // DisplayMember with this name, e.g. C2.ItemName.
                column.DataPropertyName = "C" + i.ToString();
                column.ReadOnly = true;

                visualGrid.CrossColumns.Add(column);

                if (this.m_viewMode == ChooseViewMode.text)
                {
                    this.SetCellItems_Text(column);
                }
                else
                {
                    this.SetCellItems_Picture(column);
                }

            }

            // Called after all columns exist, so the styles are built for the full set.
            visualGrid.CreateStyleColumns();
        }

        /// <summary>
        /// 设置单元格子项
        /// </summary>
        /// <param name="_col">图片视图</param>
        private void SetCellItems_Picture(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem item;

            // A picture tile has a thumbnail docked at the top over a 30-pixel bottom margin, then
            // the name, the price, a red circle with the selected quantity at the top right, and
            // the remaining quantity at the bottom right.
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.ThumbnailImage;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;
            item.OffsetY = 0;
            item.BottomMargin = this.m_marginBottom;
            // The thumbnail reads the full local path that ShowItems wrote into
            // PictureData.FileName.
            item.DisplayMember = _col.DataPropertyName + ".PictureData.FileName";
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;
            item.OffsetY = 2;
            item.MaxLength = GetItemMaxLength();
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.LeftBottom;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 1);
            item.ForeColor = Color.Red;
            item.Format = "¥{0}";
            item.IsFillLine = true;
            item.OffsetX = 3;
            item.OffsetY = 5;
            item.DisplayMember = _col.DataPropertyName + ".PriceData.RetailPrice";
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.RightTop;
            item.LabelType = RichLabelType.Circle;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont - 1, FontStyle.Bold);
            item.BorderWidth = 3;
            item.BorderColor = Color.White;
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(255, 50, 50);
            item.Width = 28;
            item.Height = 28;
            item.OffsetX = this.m_cellPadding;
            // Negative offsets of the cell padding move the circle up into the tile's top-right
            // corner.
            item.OffsetY = -this.m_cellPadding - 1;
            item.DisplayMember = _col.DataPropertyName + ".SelectedQuantity";
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.RightBottom;
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont - 2, FontStyle.Bold);
            item.ForeColor = Color.White;
            item.BackColor = Color.FromArgb(200, 0, 0, 0);
            item.OffsetX = 0;
            // Offset up by m_marginBottom, the same margin that is left under the thumbnail.
            item.OffsetY = -this.m_marginBottom;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            // Picture items have no Name, so GetCellItemContent leaves their content at the
            // default bound value.
            item.DisplayMember = _col.DataPropertyName + ".RemainQuantity";
            item.Quality = TextRenderingHint.AntiAlias;
            _col.Items.Add(item);
        }

        /// <summary>
        /// 设置单元格子项
        /// </summary>
        /// <param name="_col">文本视图</param>
        private void SetCellItems_Text(DataGridViewRichLabelColumnEx _col)
        {
            RichLabelItem item;

            item = new RichLabelItem();
            // Text-mode items are named because GetCellItemContent switches on Name; renaming one
            // changes how it is filled.
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.Bottom;
            item.BorderColor = Color.FromArgb(220, 220, 220);
            item.ForeColor = Color.FromArgb(85, 85, 85);
            item.BackColor = Color.FromArgb(245, 245, 245);
            item.SelectedForeColor = Color.White;
            // When selected, the bottom strip turns the same red as the selected-cell border, and
            // its texts turn white.
            item.SelectedBorderColor = item.SelectedBackColor = Color.FromArgb(255, 100, 89);
            item.Height = 33;
            item.OffsetX = -4;
            item.OffsetY = 8;
            item.OffsetWidth = 8;
            item.IsFillLine = true;
            // Only the bottom corners are rounded, at 12 pixels, which matches the grid's tile
            // radius of 12.
            item.ArcArgs = new ArcArgsData { LeftTop = 0, RightTop = 0, LeftBottom = 12, RightBottom = 12 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Quality = TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 2);
            item.ForeColor = Color.FromArgb(85, 85, 85);
            item.SelectedForeColor = Color.FromArgb(85, 85, 85);
            item.IsFillLine = true;
            item.OffsetY = 18;
            // MaxLength limits the name to GetItemMaxLength characters, which is 11 in the default
            // mode.
            item.MaxLength = GetItemMaxLength();
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "RetailPrice";
            item.Dock = ContentItemDockStyle.LeftBottom;
            item.Quality = TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 2, FontStyle.Bold);
            item.ForeColor = Color.FromArgb(255, 100, 89);
            item.SelectedForeColor = Color.White;
            // Prices are formatted as ¥ followed by the value, e.g. 12.5 shows as ¥12.5.
            item.Format = "¥{0}";
            item.IsFillLine = true;
            item.OffsetX = 3;
            item.OffsetY = 4;
            item.DisplayMember = _col.DataPropertyName + ".PriceData.RetailPrice";
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "RemainQuantity";
            item.Dock = ContentItemDockStyle.RightBottom;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont);
            item.ForeColor = Color.Gray;
            item.SelectedForeColor = Color.White;
            item.OffsetX = 0;
            item.OffsetY = 2;
            item.IsFillLine = false;
            item.IsDefaultContent = false;
            item.DisplayMember = _col.DataPropertyName + ".RemainQuantity";
            item.Quality = TextRenderingHint.AntiAlias;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Checked";
            item.LabelType = RichLabelType.ThumbnailImage;
            item.Dock = ContentItemDockStyle.RightTop;
            item.OffsetX = this.m_cellPadding;
            item.OffsetY = -this.m_cellPadding;
            // Bound to AuxState.Checked without the column prefix; the handler supplies the check
            // image when the cell's item has Checked equal to 1.
            item.DisplayMember = "AuxState.Checked";
            item.IsDefaultContent = false;
            _col.Items.Add(item);
        }

        /// <summary>
        /// 获取单元格的显示内容
        /// </summary>
        /// <param name="_g">图形操作对象</param>
        /// <param name="_column">列</param>
        /// <param name="_cell">单元格</param>
        /// <param name="_item">标签项</param>
        /// <param name="_rowData">行数据</param>
        /// <param name="_cellData">单元格数据</param>
        /// <param name="_defaultData">默认数据</param>
        /// <param name="_defaultRowCount">默认的行数</param>
        /// <param name="_referBounds">参考边界</param>
        /// <returns>返回单元格的绘制结果</returns>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Returns the default content unless the item's Name is handled. The bottom strip gets
            // a single space so it still draws, the remaining count comes from the sell-off list,
            // and the check slot gets an image or null.
            ItemData data = _cellData as ItemData;
            object result = _defaultData;
            switch (_item.Name)
            {
                case "BottomBackground":
                    result = " ";
                    break;
                case "RemainQuantity":
                    // Looks the item up in the sell-off list by ItemId. An item not in the list
                    // shows an empty string, and RemainQuantity 3 shows 剩余:3份.
                    var itemdata = data == null ? null : this.mainForm.Bean.SellOffList.FirstOrDefault(f => f.ItemId == data.ItemId);
                    if (itemdata == null)
                    {
                        result = "";
                    }
                    else
                    {
                        result = string.Format("剩余:{0}份",itemdata.RemainQuantity);
                    }
                    break;
                case "Checked":
                    // Null leaves the slot empty when the item is unchecked or the cell holds no
                    // item.
                    result = data != null && data.AuxState.Checked == "1" ? Resources.corn_checked1 : null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 获取项目的最大长度
        /// </summary>
        /// <returns>返回项目的最大长度计算结果</returns>
        private int GetItemMaxLength()
        {
            // 11 characters by default and in picture_small, and 16 in picture_large.
            int result = 11;
            switch (this.m_sizeMode)
            {
                case ChooseViewSizeMode.picture_small:
                    result = 11;
                    break;
                case ChooseViewSizeMode.picture_large:
                    result = 16;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取行数
        /// </summary>
        /// <returns>返回行数</returns>
        private int GetRowCount()
        {
            // Uses the whole control's height rather than the grid's. Example: 520 / 132 = 3 rows.
            return this.Height / this.ItemHeight;
        }

        /// <summary>
        /// 获得每行的列数
        /// </summary>
        /// <returns>返回列数</returns>
        private int GetColumnCount()
        {
            // Integer division, e.g. 689 / 135 = 5 tiles per row.
            return this.dg.Width / this.ItemWidth;
        }

        /// <summary>
        /// 获取页面大小
        /// </summary>
        /// <returns>返回页面大小</returns>
        private int GetPageSize()
        {
            // With 3 rows and 5 columns a page holds 15 items. A zero product, such as a grid
            // narrower than one tile, becomes 1.
            int result = this.GetRowCount() * this.GetColumnCount();
            if (result == 0)
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// 滚动页面
        /// </summary>
        /// <param name="_action">动作</param>
        private void ScrollPage(string _action)
        {
            // Moves the page index only within range, and reloads only when it moved.
            var pageData = this.m_pageData;
            bool flag = false;
            switch (_action)
            {
                case "previous":
                    if (pageData.PageIndex > 0)
                    {
                        pageData.PageIndex--;
                        flag = true;
                    }
                    break;
                case "next":
                    // Next is allowed while items remain beyond this page. Example: with 15 per
                    // page and RecNum 20, index 0 gives 15 < 20 and moves to 1; index 1 gives 30 <
                    // 20, which fails, so nothing reloads.
                    if ((pageData.PageIndex + 1) * this.GetPageSize() < pageData.RecNum)
                    {
                        pageData.PageIndex++;
                        flag = true;
                    }
                    break;
            }

            if (flag)
            {
                // buttons_page is not category-afterSelect, so SelectItemsHandler keeps the new
                // index.
                this.SelectItems("buttons_page", this.m_currentCategory.CategoryId);
            }
        }

        /// <summary>
        /// 设置销售状态
        /// </summary>
        /// <param name="_itemid">项目编码</param>
        public void SetSaleStatus(long _itemid)
        {
            // Returns unchanged when no cell is current. Otherwise the first item in the page data
            // with this id is set back to Normal.
            if (this.dg.CurrentCell == null)
            {
                return;
            }

            foreach (ItemData item in this.m_pageData.Data)
            {
                if (item.ItemId == _itemid)
                {
                    item.SaleStatus = SaleState.Normal;
                    break;
                }
            }

            // Refreshing the buttons lets btnEnable and btnDisabled follow the new status when
            // that item is the current cell.
            this.SetEnabled();
        }

        /// <summary>
        /// 重置视图
        /// </summary>
        public void ResetView()
        {
            // The page size must be set before SelectItems, because the handler refuses a page size
            // of zero. The grid style must be rebuilt before items are shown, because ShowItems
            // uses the column count.
            this.m_pageData.PageSize = this.GetPageSize();
            // LoadCategories also rebuilds the category strip and, when a category was already
            // chosen, sets it back to the first one.
            this.LoadCategories();
            this.SetGridStyle();
            if (this.m_currentCategory != null)
            {
                this.SelectItems("default_resetView", this.m_currentCategory.CategoryId);
            }
        }

        /// <summary>
        /// 显示类别概览
        /// </summary>
        /// <param name="_parentId">类别父节点编号</param>
        /// <param name="_list">类别列表</param>
        public void ShowCategoriesSummary(long _parentId, List<CategoryData> _list)
        {
            this.navigator.DataSource = _list;
            this.navigator.DisplayMember = "CategoryName";
            this.navigator.ValueMember = "CategoryId";
            // A parent of -1 builds the strip itself; any other parent shows the list in the
            // pop-up form.
            if (_parentId == -1)
            {
                this.navigator.Create(true);
            }
            else
            {
                this.navigator.ShowDoropDownForm(_list);
            }
        }

        /// <summary>
        /// 显示全部类别
        /// </summary>
        /// <param name="_parentId">类别父节点编号</param>
        /// <param name="_list">类别列表</param>
        public void ShowCategoriesAll(long _parentId, List<CategoryData> _list)
        {
            // Sets the same bindings as the summary path but always shows the list in the pop-up
            // form.
            this.navigator.DataSource = _list;
            this.navigator.DisplayMember = "CategoryName";
            this.navigator.ValueMember = "CategoryId";
            this.navigator.ShowDoropDownForm(_list);
        }

        /// <summary>
        /// 显示项目
        /// </summary>
        /// <param name="_action">动作</param>
        public void ShowItems(string _action = "")
        {
            // Each item's picture path is rewritten in place before binding, so the thumbnail item
            // reads a full local path.
            var list = this.m_pageData.Data;
            foreach (var item in list)
            {
                // Only the part after the last '/' is kept, and it is looked for under Uploads
                // beside the executable. Example: "a/b/c.png" becomes StartupPath\Uploads\c.png.
                // If that file is missing (or the dish has no picture), default.png is used.
                var filename = item.PictureData.FileName ?? "";
                filename = filename.Substring(filename.LastIndexOf("/") + 1);
                item.PictureData.FileName = Application.StartupPath + @"\Uploads\" + filename;
                if (!File.Exists(item.PictureData.FileName))
                {
                    item.PictureData.FileName = Path.Combine(AppTool.GetRunPath(), @"Resources\ItemPictures", "default.png");
                }
            }
            // Lays the page out with as many tiles per row as the grid has columns, then refreshes
            // button and cell states.
            this.dg.SetListViewSource(list, dg.Columns.Count);
            this.SetEnabled();
        }

        /// <summary>
        /// 设置翻页、启用、禁用按钮状态
        /// </summary>
        public void SetEnabled()
        {
            // Runs after clicks, paging and loads, and also reapplies the sell-off marks through
            // SetCellState.
            var pageData = this.m_pageData;
            var list = pageData.Data;
            // With no rows, paging and the disable button are turned off, and no sell-off marks
            // are applied.
            if (this.dg.Rows.Count == 0)
            {
                this.btnPrevious.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnDisabled.Enabled = false;
                return;
            }

            // Next stays enabled while a later page exists. Example: with PageCount 2, next is
            // enabled only at index 0.
            this.btnPrevious.Enabled = pageData.PageIndex > 0;
            this.btnNext.Enabled = pageData.PageIndex < pageData.PageCount - 1;

            // Normal status enables btnEnable and disables btnDisabled, and any other status does
            // the opposite. A missing or empty current cell disables both.
            if (this.dg.CurrentCell != null && this.dg.CurrentCell.Value is ItemData)
            {
                if ((this.dg.CurrentCell.Value as ItemData).SaleStatus == SaleState.Normal)
                {
                    this.btnEnable.Enabled = true;
                    this.btnDisabled.Enabled = false;
                }
                else
                {
                    this.btnEnable.Enabled = false;
                    this.btnDisabled.Enabled = true;
                }
            }
            else
            {
                this.btnEnable.Enabled = false;
                this.btnDisabled.Enabled = false;
            }

            this.SetCellState();

            // Forces a full garbage collection on every call.
            System.GC.Collect();
        }

        /// <summary>
        /// 设置单元格的状态
        /// </summary>
        private void SetCellState()
        {
            // The sell-off list is keyed by ItemId as a string, so the lookups below use
            // ItemId.ToString().
            var dict2 = Entity.ConvertListToDictionary<SellOffData>(this.mainForm.Bean.SellOffList, "ItemId");
            foreach (DataGridViewRow row in this.dg.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    var itemdata = cell.Value as ItemData;
                    if (itemdata != null)
                    {
                        // Items flagged disabled are shown as disabled cells labeled 停售.
                        if (itemdata.IsDisabled == "1")
                        {
                            this.dg.SetCellEnable(cell, false, "停售");
                        }

                        // Items in the sell-off list are checked and take LimitQuantity from the
                        // remaining count. If an item is not disabled, its cell is shown disabled
                        // with 售罄 when the count is 0 or less, or with the count otherwise, e.g. 5
                        // shows 5份.
                        if (dict2.ContainsKey(itemdata.ItemId.ToString()))
                        {
                            var data = dict2[itemdata.ItemId.ToString()];
                            itemdata.AuxState.Checked = "1";
                            itemdata.LimitQuantity = data.RemainQuantity;
                            if (itemdata.IsDisabled=="0")
                                this.dg.SetCellEnable(cell, false, data.RemainQuantity <= 0?"售罄":data.RemainQuantity+"份");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 选择类型
        /// </summary>
        /// <param name="_action">动作</param>
        /// <param name="_categoryId">类型编码</param>
        public void SelectCategories(string _action, long _categoryId)
        {
            SQLResult<List<CategoryData>> result = null;
            try
            {
                // Queries the child categories of the given parent for the logged-in tenant,
                // ordered by SortNo and then Id.
                CategoryQuery query = new CategoryQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.ParentId = _categoryId;
                query.OrderBy = " a.SortNo,a.Id  ";
                result = this.categoryProxy.Select(query);
                // After an error is reported, nothing is built from the result.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("selloff->ChooseList->1:[{0}]", result.ErrMessage), GLogEnum.error);
                    MessageBox.Show("selloff->ChooseList->1:" + result.ErrMessage,
                  "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only the summary path stores the list in m_categoryList, which LoadCategories
                // indexes.
                if (_action == "summary")
                {
                    this.ShowCategoriesSummary(_categoryId, result.Data);//生成分类按钮
                    this.m_categoryList = result.Data;
                }
                else
                {
                    this.ShowCategoriesAll(_categoryId, result.Data);
                }
            }
            catch(Exception ex)
            {
                // Exceptions from the query or from building the strip are logged and shown, not
                // rethrown.
                GLog.Instance.WriteLog(string.Format("selloff->ChooseList->2:[{0}]", ex.Message), GLogEnum.error);
                MessageBox.Show("selloff->ChooseList->2:" + ex.Message,
                 "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
        }

        /// <summary>
        /// 选择项目
        /// </summary>
        /// <param name="_action">动作</param>
        /// <param name="_categoryId">类别编码</param>
        private void SelectItems(string _action, long _categoryId)
        {
            // Every item load goes through SelectItemsHandler.
            this.SelectItemsHandler(_action, _categoryId);
        }

        /// <summary>
        /// 选择项目处理方法
        /// </summary>
        /// <param name="_action">动作</param>
        /// <param name="_categoryId">类别编码</param>
        private void SelectItemsHandler(string _action, long _categoryId)
        {
            // The current page data supplies the index and size for the query and is replaced by
            // the result on success.
            var pageData = this.m_pageData;
            try
            {
                ItemQuery query = new ItemQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
                query.CategoryId = _categoryId;
                // Child items and properties are not attached, and the where clause leaves out
                // items whose CategoryId is 0.
                query.IsAttachChildItem = "0";
                query.IsAttachProperty = "0";
                query.Where = "a.CategoryId !=0";
                // Only a category change resets the index; paging, reset and refresh keep it.
                if (_action.Contains("category-afterSelect"))
                {
                    pageData.PageIndex = 0;
                }

                // A page size of zero loads nothing, and the grid keeps whatever it showed
                // before.
                if (pageData.PageSize <= 0)
                {
                    return;
                }

                var handker = this.itemProxy.SelectPage(query, pageData.PageIndex, pageData.PageSize, true);
                if (!string.IsNullOrEmpty(handker.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("selloff->ChooseList->3:[{0}]", handker.ErrMessage), GLogEnum.error);
                    MessageBox.Show("selloff->ChooseList->3:" + handker.ErrMessage,
                 "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // This assignment is skipped on an error message or an exception, so the grid
                // keeps its previous page.
                this.m_pageData = handker;
                this.ShowItems(_action);//生成商品按钮
            }
            catch(Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("selloff->ChooseList->4:[{0}]", ex.Message), GLogEnum.error);
                MessageBox.Show("selloff->ChooseList->4:" + ex.Message,
                 "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components; the base call releases the child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            GridListViewItemParameters listViewItemParameters = new GridListViewItemParameters();
            DataGridViewCellStyle rowsDefaultCellStyle = new DataGridViewCellStyle();
            ListTreeViewConfig treeConfig = new ListTreeViewConfig();
            MarkSign markSign = new MarkSign();
            this.bannerTop = new PanelEx();
            this.navigatecc = new PanelEx();
            this.navigator = new ScrollNavigatorEx();
            this.bannerWork = new Panel();
            this.dg = new DataGridViewEx();
            this.bannerFooter = new Panel();
            this.btnDisabled = new ButtonEx();
            this.btnEnable = new ButtonEx();
            this.btnPrevious = new ButtonEx();
            this.btnNext = new ButtonEx();
            this.bannerTop.SuspendLayout();
            this.navigatecc.SuspendLayout();
            this.bannerWork.SuspendLayout();
            ((ISupportInitialize)this.dg).BeginInit();
            this.bannerFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.ArcAnchor = AnchorStyles.None;
            this.bannerTop.ArrowDockStyle = ArrowDockStyle.None;
            this.bannerTop.ArrowHeight = 0;
            this.bannerTop.ArrowOffset = 50;
            this.bannerTop.ArrowWidth = 0;
            this.bannerTop.BackColor = Color.FromArgb(255, 252, 225);
            this.bannerTop.BorderColor = Color.Empty;
            this.bannerTop.BottomBorderIndent = 0;
            this.bannerTop.Controls.Add(this.navigatecc);
            this.bannerTop.CustomBoderStyle = CustomBorderStyle.None;
            this.bannerTop.Dock = DockStyle.Top;
            this.bannerTop.HeaderBackColor = Color.Empty;
            this.bannerTop.HeaderBottomLineColor = Color.Empty;
            this.bannerTop.HeaderBottomLineOffsetWidth = 0;
            this.bannerTop.HeaderBottomLineOffsetX = 0;
            this.bannerTop.HeaderBottomLineOffsetY = 0;
            this.bannerTop.HeaderBottomLineVisible = false;
            this.bannerTop.HeaderHeight = 0;
            this.bannerTop.HeaderWidth = 0;
            this.bannerTop.IsHideBottomBorder = false;
            this.bannerTop.IsHideLeftBorder = false;
            this.bannerTop.IsHideRightBorder = false;
            this.bannerTop.IsHideTopBorder = false;
            this.bannerTop.IsIgnoreBorder = false;
            this.bannerTop.IsIgnoreFillHeaderBackColor = false;
            this.bannerTop.LeftBorderIndent = 0;
            this.bannerTop.Location = new Point(0, 0);
            this.bannerTop.Margin = new Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Padding = new Padding(4, 1, 4, 1);
            this.bannerTop.Radius = 0;
            this.bannerTop.RightBorderIndent = 0;
            this.bannerTop.ShadowColor = Color.Empty;
            this.bannerTop.ShadowDirection = ShadowDirection.None;
            this.bannerTop.ShadowWidth = 0;
            this.bannerTop.Size = new Size(689, 50);
            this.bannerTop.TabIndex = 1;
            // 
            // navigatecc
            // 
            this.navigatecc.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.navigatecc.ArrowDockStyle = ArrowDockStyle.None;
            this.navigatecc.ArrowHeight = 0;
            this.navigatecc.ArrowOffset = 50;
            this.navigatecc.ArrowWidth = 0;
            this.navigatecc.BackColor = Color.White;
            this.navigatecc.BorderColor = Color.FromArgb(201, 201, 201);
            this.navigatecc.BottomBorderIndent = 0;
            this.navigatecc.Controls.Add(this.navigator);
            this.navigatecc.CustomBoderStyle = CustomBorderStyle.Round;
            this.navigatecc.Dock = DockStyle.Fill;
            this.navigatecc.HeaderBackColor = Color.Empty;
            this.navigatecc.HeaderBottomLineColor = Color.Empty;
            this.navigatecc.HeaderBottomLineOffsetWidth = 0;
            this.navigatecc.HeaderBottomLineOffsetX = 0;
            this.navigatecc.HeaderBottomLineOffsetY = 0;
            this.navigatecc.HeaderBottomLineVisible = false;
            this.navigatecc.HeaderHeight = 0;
            this.navigatecc.HeaderWidth = 0;
            this.navigatecc.IsHideBottomBorder = false;
            this.navigatecc.IsHideLeftBorder = false;
            this.navigatecc.IsHideRightBorder = false;
            this.navigatecc.IsHideTopBorder = false;
            this.navigatecc.IsIgnoreBorder = false;
            this.navigatecc.IsIgnoreFillHeaderBackColor = false;
            this.navigatecc.LeftBorderIndent = 0;
            this.navigatecc.Location = new Point(4, 1);
            this.navigatecc.Margin = new Padding(0);
            this.navigatecc.Name = "navigatecc";
            this.navigatecc.Padding = new Padding(8, 3, 8, 3);
            this.navigatecc.Radius = 8;
            this.navigatecc.RightBorderIndent = 0;
            this.navigatecc.ShadowColor = Color.Empty;
            this.navigatecc.ShadowDirection = ShadowDirection.None;
            this.navigatecc.ShadowWidth = 0;
            this.navigatecc.Size = new Size(681, 48);
            this.navigatecc.TabIndex = 2;
            // 
            // navigator
            // 
            this.navigator.ArrowStyle = NavigateScrollArrowStyle.Arrow;
            this.navigator.ArrowWidth = 40;
            this.navigator.BackColor = Color.Transparent;
            this.navigator.BorderColor = Color.Transparent;
            this.navigator.ButtonStyle = SelectButtonStyle.RoundRect;
            this.navigator.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.LeftTop = 16;
            this.navigator.ChildProperties.ArcArgsData.RightBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.RightTop = 16;
            this.navigator.ChildProperties.ArcArgsData.Shape = null;
            this.navigator.ChildProperties.ArrowBottomOffset = 0;
            this.navigator.ChildProperties.ArrowDockStyle = ArrowDockStyle.Top;
            this.navigator.ChildProperties.ArrowHeight = 15;
            this.navigator.ChildProperties.ArrowLefOffset = 15;
            this.navigator.ChildProperties.ArrowRigthOffset = -25;
            this.navigator.ChildProperties.ArrowTopOffset = 0;
            this.navigator.ChildProperties.ArrowWidth = 20;
            this.navigator.ChildProperties.BackColor = Color.WhiteSmoke;
            this.navigator.ChildProperties.BorderColor = Color.DarkGray;
            this.navigator.ChildProperties.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.navigator.ChildProperties.FormHorizontalAlign = FormHorizontalAlign.Left;
            this.navigator.ChildProperties.FormVerticalAlign = FormVerticalAlign.Top;
            this.navigator.ChildProperties.Height = 235;
            this.navigator.ChildProperties.ItemForeColor = Color.Black;
            this.navigator.ChildProperties.ItemPadding = new Padding(10);
            this.navigator.ChildProperties.LinkControl = null;
            this.navigator.ChildProperties.OffsetBottom = 0;
            this.navigator.ChildProperties.OffsetLeft = 0;
            this.navigator.ChildProperties.OffsetRight = 0;
            this.navigator.ChildProperties.OffsetTop = 0;
            this.navigator.ChildProperties.Opacity = 1D;
            this.navigator.ChildProperties.ShadowColor = Color.FromArgb(254, 100, 88);
            this.navigator.ChildProperties.ShadowWidth = 0;
            this.navigator.ChildProperties.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.navigator.ChildProperties.Width = 450;
            this.navigator.DataSource = null;
            this.navigator.DisabledImageColor = Color.FromArgb(60, 100, 100, 100);
            this.navigator.DisplayMember = null;
            this.navigator.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.Text;
            this.navigator.Dock = DockStyle.Fill;
            this.navigator.FaceStyle = NavigateScrollStyle.Horizontal;
            this.navigator.Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.navigator.ForeColor = Color.FromArgb(40, 40, 40);
            this.navigator.ItemBackColor = Color.White;
            this.navigator.ItemForeColor = Color.FromArgb(40, 40, 40);
            this.navigator.ItemPaddingSpace = 7;
            this.navigator.Location = new Point(8, 3);
            this.navigator.Margin = new Padding(3, 4, 3, 4);
            this.navigator.Name = "navigator";
            this.navigator.Padding = new Padding(1);
            this.navigator.SelectedItemBackColor = Color.FromArgb(255, 195, 0);
            this.navigator.SelectedItemForeColor = Color.FromArgb(40, 40, 40);
            this.navigator.Size = new Size(665, 42);
            this.navigator.TabIndex = 1;
            this.navigator.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.navigator.ValueMember = null;
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = Color.Transparent;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Controls.Add(this.bannerFooter);
            this.bannerWork.Dock = DockStyle.Fill;
            this.bannerWork.Location = new Point(0, 50);
            this.bannerWork.Margin = new Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new Padding(0, 5, 0, 5);
            this.bannerWork.Size = new Size(689, 470);
            this.bannerWork.TabIndex = 2;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = Color.FromArgb(255, 252, 225);
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            this.dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersVisible = false;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.White;
            defaultCellStyle.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            defaultCellStyle.ForeColor = Color.Black;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dg.DefaultCellStyle = defaultCellStyle;
            this.dg.DisableBackColor = Color.Gray;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.dg.DisableForeColor = Color.Gray;
            this.dg.DisableMode = CellDisableMode.Default;
            this.dg.Dock = DockStyle.Fill;
            this.dg.GridColor = Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = Color.Silver;
            this.dg.HeaderVerticalBorderColor = Color.Silver;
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
            listViewItemParameters.Height = 143;
            listViewItemParameters.Radius = 0;
            listViewItemParameters.Space = 0;
            listViewItemParameters.Width = 125;
            this.dg.ListViewItemParameters = listViewItemParameters;
            this.dg.Location = new Point(0, 5);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            rowsDefaultCellStyle.BackColor = Color.White;
            rowsDefaultCellStyle.ForeColor = Color.Black;
            rowsDefaultCellStyle.SelectionBackColor = Color.White;
            rowsDefaultCellStyle.SelectionForeColor = Color.Black;
            this.dg.RowsDefaultCellStyle = rowsDefaultCellStyle;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new Size(689, 396);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
            this.dg.TextQuality = TextRenderingHint.SystemDefault;
            treeConfig.ChildListName = null;
            treeConfig.CollapsedValue = null;
            treeConfig.EcIconPropertyName = null;
            treeConfig.ExpandedValue = null;
            treeConfig.Indent = 12;
            markSign.FillColor = Color.FromArgb(10, 10, 10);
            markSign.OffstX = 14;
            markSign.OffstY = 3;
            markSign.Size = new Size(9, 9);
            markSign.Type = MarkSignType.Triangle;
            treeConfig.MarkSign = markSign;
            treeConfig.ParentPropertyName = null;
            treeConfig.RowSpanPropertyName = null;
            treeConfig.StatusPropertyName = null;
            this.dg.TreeConfig = treeConfig;
            this.dg.ViewMode = GridViewMode.Grid;
            this.dg.VirtualMode = true;
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = Color.Transparent;
            this.bannerFooter.Controls.Add(this.btnDisabled);
            this.bannerFooter.Controls.Add(this.btnEnable);
            this.bannerFooter.Controls.Add(this.btnPrevious);
            this.bannerFooter.Controls.Add(this.btnNext);
            this.bannerFooter.Dock = DockStyle.Bottom;
            this.bannerFooter.Location = new Point(0, 401);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new Size(689, 64);
            this.bannerFooter.TabIndex = 25;
            // 
            // btnDisabled
            // 
            this.btnDisabled.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnDisabled.BackColor = Color.FromArgb(255, 195, 0);
            this.btnDisabled.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnDisabled.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnDisabled.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnDisabled.CornerTip.ForeColor = Color.White;
            this.btnDisabled.CornerTip.Height = 20;
            this.btnDisabled.CornerTip.MinValue = 99;
            this.btnDisabled.CornerTip.OffsetY = 0;
            this.btnDisabled.CornerTip.OffseX = 0;
            this.btnDisabled.CornerTip.Value = 0;
            this.btnDisabled.CornerTip.Width = 25;
            this.btnDisabled.Cursor = Cursors.Hand;
            this.btnDisabled.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnDisabled.DisabledBorderColor = Color.Silver;
            this.btnDisabled.DisableForeColor = SystemColors.GrayText;
            this.btnDisabled.FaltStyle = FlatStyle.Flat;
            this.btnDisabled.FlatStyle = FlatStyle.Flat;
            this.btnDisabled.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnDisabled.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnDisabled.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnDisabled.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnDisabled.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnDisabled.IgnoreFocused = false;
            this.btnDisabled.IgnoreMouseOver = true;
            this.btnDisabled.IgnoreMouseOverOffset = false;
            this.btnDisabled.Image = null;
            this.btnDisabled.ImageGrayLevelWhenDisable = 60;
            this.btnDisabled.ImageOffsetX = 6;
            this.btnDisabled.ImageOffsetY = 3;
            this.btnDisabled.IsAloneLayoutImage = false;
            this.btnDisabled.IsCallMouseDownWhenEnter = true;
            this.btnDisabled.IsHideVriticalBorder = false;
            this.btnDisabled.IsIgnoreBrushBorder = false;
            this.btnDisabled.IsIgnoreEnter = false;
            this.btnDisabled.IsProcessImageWhenDisable = true;
            this.btnDisabled.IsProcessTransparentBackground = true;
            this.btnDisabled.IsShowTip = false;
            this.btnDisabled.Location = new Point(1, 10);
            this.btnDisabled.Margin = new Padding(5, 0, 3, 0);
            this.btnDisabled.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnDisabled.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnDisabled.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnDisabled.Name = "btnDisabled";
            this.btnDisabled.Radius = 8;
            this.btnDisabled.Size = new Size(78, 44);
            this.btnDisabled.TabIndex = 37;
            this.btnDisabled.Text = "停售";
            this.btnDisabled.TextAlign = ContentAlignment.BottomCenter;
            this.btnDisabled.TextOffsetX = 0;
            this.btnDisabled.TextOffsetY = 2;
            this.btnDisabled.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnDisabled.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnDisabled.Tip.Count = 0;
            this.btnDisabled.Tip.Font = new Font("微软雅黑", 9F);
            this.btnDisabled.Tip.ForeColor = Color.White;
            this.btnDisabled.Tip.OffsetY = 0;
            this.btnDisabled.Tip.OffseX = 0;
            this.btnDisabled.Tip.Radius = 8;
            this.btnDisabled.UseVisualStyleBackColor = false;
            this.btnDisabled.Visible = false;
            this.btnDisabled.Click += new EventHandler(this.buttons_click);
            // 
            // btnEnable
            // 
            this.btnEnable.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnEnable.BackColor = Color.FromArgb(255, 195, 0);
            this.btnEnable.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnEnable.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnEnable.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnEnable.CornerTip.ForeColor = Color.White;
            this.btnEnable.CornerTip.Height = 20;
            this.btnEnable.CornerTip.MinValue = 99;
            this.btnEnable.CornerTip.OffsetY = 0;
            this.btnEnable.CornerTip.OffseX = 0;
            this.btnEnable.CornerTip.Value = 0;
            this.btnEnable.CornerTip.Width = 25;
            this.btnEnable.Cursor = Cursors.Hand;
            this.btnEnable.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnEnable.DisabledBorderColor = Color.Silver;
            this.btnEnable.DisableForeColor = SystemColors.GrayText;
            this.btnEnable.FaltStyle = FlatStyle.Flat;
            this.btnEnable.FlatStyle = FlatStyle.Flat;
            this.btnEnable.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnEnable.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnEnable.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnEnable.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btnEnable.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnEnable.IgnoreFocused = false;
            this.btnEnable.IgnoreMouseOver = true;
            this.btnEnable.IgnoreMouseOverOffset = false;
            this.btnEnable.Image = null;
            this.btnEnable.ImageGrayLevelWhenDisable = 60;
            this.btnEnable.ImageOffsetX = 6;
            this.btnEnable.ImageOffsetY = 3;
            this.btnEnable.IsAloneLayoutImage = false;
            this.btnEnable.IsCallMouseDownWhenEnter = true;
            this.btnEnable.IsHideVriticalBorder = false;
            this.btnEnable.IsIgnoreBrushBorder = false;
            this.btnEnable.IsIgnoreEnter = false;
            this.btnEnable.IsProcessImageWhenDisable = true;
            this.btnEnable.IsProcessTransparentBackground = true;
            this.btnEnable.IsShowTip = false;
            this.btnEnable.Location = new Point(85, 10);
            this.btnEnable.Margin = new Padding(5, 0, 3, 0);
            this.btnEnable.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnEnable.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnEnable.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Radius = 8;
            this.btnEnable.Size = new Size(78, 44);
            this.btnEnable.TabIndex = 39;
            this.btnEnable.Text = "启用";
            this.btnEnable.TextAlign = ContentAlignment.BottomCenter;
            this.btnEnable.TextOffsetX = 0;
            this.btnEnable.TextOffsetY = 2;
            this.btnEnable.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnEnable.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnEnable.Tip.Count = 0;
            this.btnEnable.Tip.Font = new Font("微软雅黑", 9F);
            this.btnEnable.Tip.ForeColor = Color.White;
            this.btnEnable.Tip.OffsetY = 0;
            this.btnEnable.Tip.OffseX = 0;
            this.btnEnable.Tip.Radius = 8;
            this.btnEnable.UseVisualStyleBackColor = false;
            this.btnEnable.Visible = false;
            this.btnEnable.Click += new EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrevious.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPrevious.BackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = Cursors.Hand;
            this.btnPrevious.DisabledBackColor = Color.FromArgb(240, 240, 240);
            this.btnPrevious.DisabledBorderColor = Color.Silver;
            this.btnPrevious.DisableForeColor = SystemColors.GrayText;
            this.btnPrevious.FaltStyle = FlatStyle.Flat;
            this.btnPrevious.FlatStyle = FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = Color.FromArgb(210, 210, 210);
            this.btnPrevious.FocusBorderColor = Color.Silver;
            this.btnPrevious.FocusForeColor = Color.Silver;
            this.btnPrevious.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.btnPrevious.ForeColor = Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new Point(454, 10);
            this.btnPrevious.Margin = new Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnPrevious.MouseOverBorderColor = Color.Empty;
            this.btnPrevious.MouseOverForeColor = Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new Size(106, 44);
            this.btnPrevious.TabIndex = 23;
            this.btnPrevious.TextAlign = ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnNext.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnNext.BackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.DisabledBackColor = Color.FromArgb(240, 240, 240);
            this.btnNext.DisabledBorderColor = Color.Silver;
            this.btnNext.DisableForeColor = SystemColors.GrayText;
            this.btnNext.FaltStyle = FlatStyle.Flat;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.FocusBackColor = Color.FromArgb(210, 210, 210);
            this.btnNext.FocusBorderColor = Color.Silver;
            this.btnNext.FocusForeColor = Color.Silver;
            this.btnNext.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.btnNext.ForeColor = Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = Resources.arrow_s0_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new Point(571, 10);
            this.btnNext.Margin = new Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnNext.MouseOverBorderColor = Color.Empty;
            this.btnNext.MouseOverForeColor = Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new Size(106, 44);
            this.btnNext.TabIndex = 24;
            this.btnNext.TextAlign = ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.buttons_click);
            // 
            // ChooseList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.Name = "ChooseList";
            this.Size = new Size(689, 520);
            this.bannerTop.ResumeLayout(false);
            this.navigatecc.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            ((ISupportInitialize)this.dg).EndInit();
            this.bannerFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
