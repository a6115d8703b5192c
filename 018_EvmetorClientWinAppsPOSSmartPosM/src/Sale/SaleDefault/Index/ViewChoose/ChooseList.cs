/*
 * Drives the item-picking panel of a sales screen: a category strip at the top, a paged grid of
 * item tiles in the middle, and a search box with paging and temporary-item buttons in the footer.
 * ResetView loads the cached item list and promotions, tags discounted items, sizes a page from
 * the grid, loads categories and rebuilds the grid. SelectItems then cuts the current category
 * into a page that ShowItems binds. Tile clicks, Enter in the search box, scale barcodes and
 * search-popup picks all add to the cart through view.cart. Afterwards RefreshsingData or
 * RefreshData updates the quantity badges. m_pageData, listItemData, m_categoryList and
 * m_currentCategory are shared by nearly every method, so the page size and current category must
 * be set before items are selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Main;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls.Default.KeyBoard;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose
{
    public class ChooseList : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Host form. Its Caller value ("desk", "trade" or other) and IsInit flag decide when the
        /// view is rebuilt, and its Bean holds the sale orders that the badge refresh methods read.
        /// </summary>
        private FrmMain mainForm = null;
        /// <summary>
        /// Owning view whose cart receives every item added from this panel, whether from a tile
        /// click, a code typed at Enter, a scale barcode or a search-popup pick.
        /// </summary>
        private ChooseView view = null;

        private CategoryProxy categoryProxy = new CategoryProxy();
        private ItemProxy itemProxy = new ItemProxy();
        /// <summary>
        /// Page count of the last category selection, set in SelectItems by rounding up: 25 items
        /// with a page size of 12 give 3.
        /// </summary>
        private int m_pagecnt = 0;
        /// <summary>
        /// Holds the number of items in the last category selection made by SelectItems; ScrollPage
        /// compares the next page's start against it so "next" stops at the last non-empty page.
        /// </summary>
        private int m_allcnt = 0;//门店允许售卖的菜品份数
        /// <summary>
        /// Full item list. ResetView points it at SystemParmProxy.itemDataList, so changes made
        /// here to FavStatus, LimitQuantity, SelectedQuantity or PictureData land on the items of
        /// that shared list.
        /// </summary>
        List<ItemData> listItemData = new List<ItemData>();

        /// <summary>
        /// Category list shown in the strip. It is set only by a "summary" SelectCategories call
        /// and stays null until then, which CategoryCount reports as 0.
        /// </summary>
        private List<CategoryData> m_categoryList = null;
        /// <summary>
        /// Category whose items fill the grid. Paging, clearing the search and ResetView read its
        /// CategoryId without a null check, so SetDefaultCategories or a navigator selection must
        /// set it first.
        /// </summary>
        private CategoryData m_currentCategory = null;

        /// <summary>
        /// Settings source for tile width, height and font, the badge switch, the all-search flag
        /// and the code-pay flag.
        /// </summary>
        private OtherSettingProxy otherSettingProxy = new OtherSettingProxy("CodePayOpen");

        /// <summary>
        /// Padding inside every tile column; the favourite and quantity badges are offset by it so
        /// they overhang the tile's top corners.
        /// </summary>
        private int m_cellPadding = 6;
        /// <summary>
        /// Space kept free below the picture in picture mode; the remaining-quantity label is moved
        /// up by the same amount.
        /// </summary>
        private int m_marginBottom = 40;

        /// <summary>
        /// Current page index, page size and the slice of items shown. It starts on page 0;
        /// ResetView sets PageSize from the grid size before any items are selected.
        /// </summary>
        private PaginationResult<List<ItemData>> m_pageData = new PaginationResult<List<ItemData>>()
        {
            PageIndex = 0,
        };
        /// <summary>
        /// Id of the category last loaded into the grid. navigator_afterSelect treats a pick with
        /// this id as a repeat and only clears the search, so the starting value makes the first
        /// real pick load items.
        /// </summary>
        private int m_lastCategoryId = -99;

        /// <summary>
        /// Set at the end of InitFace and cleared once OnSizeChanged has posted a rebuild, so a
        /// resize triggers at most one ResetView after initialisation.
        /// </summary>
        private bool m_isInit = false;
        /// <summary>
        /// Stops SetGridStyle from subscribing the grid's AfterCellMouseDownClick more than once
        /// when the grid is rebuilt.
        /// </summary>
        private bool m_isBinded = false;

        public EventHandler ItemClick;

        private System.ComponentModel.IContainer components = null;
        private Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel btnNext;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Panel bannerWork;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel navigatecc;
        private Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx navigator;
        private Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel btnTempItem;
        private Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel btnPrevious;
        public Microsoft.WinControls.Default.SelectControl.WinSelect wsSearch;
        private System.Windows.Forms.Label btnCleanTextBox;
        public Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardQuery;
        public Microsoft.WinControls.Default.CheckIconEx allsearch;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Builds the designer controls first, so that OnLoad and InitFace find them in place when
        /// they configure the search box, navigator and grid.
        /// </summary>
        public ChooseList(FrmMain _mainForm, ChooseView _view)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.view = _view;
        }

        /// <summary>
        /// Text or picture tile layout, kept in ModuleCache rather than in this instance;
        /// SetGridStyle reads it to choose the cell layout for every column.
        /// </summary>
        protected ChooseViewMode ViewMode
        {
            get { return ModuleCache.ChooseViewMode; }
            set { ModuleCache.ChooseViewMode = value; }
        }
        

        protected ChooseViewSizeMode SizeMode
        {
            get { return ModuleCache.ChooseViewSizeMode; }
            set { ModuleCache.ChooseViewSizeMode = value; }
        }

        /// <summary>
        /// Tile width from the settings. Values under 60 fall back to 120; GetColumnCount divides
        /// the grid width by it, e.g. 570 / 120 = 4 columns.
        /// </summary>
        public int ItemWidth
        {
            get
            {
                int width = this.otherSettingProxy.GetdishWidth();
                if (width < 60)
                {
                    width = 120;
                }
                return width;
            }
        }
        /// <summary>
        /// The configured height (values under 60 become 120) is stretched so whole rows exactly
        /// fill the grid. A 406-pixel grid with height 120 fits 406 / 120 = 3 rows, so each row
        /// gets 406 / 3 = 135. A grid shorter than one row gives 0 rows, treated as 1, so the row
        /// takes the full grid height.
        /// </summary>
        private int ItemHeight
        {
            get
            {
                int height = this.otherSettingProxy.GetdishHeigh();
                if (height < 60)
                {
                    height = 120;
                }

                int rowCount = dg.Height / height;
                height = dg.Height / (rowCount == 0 ? 1 : rowCount);
                return height;
            }
        }
        /// <summary>
        /// Base tile font size. Values under 3 fall back to 10; the tile layouts use sizes from
        /// ItemFont - 2 to ItemFont + 2, so the floor of 3 keeps the smallest size at least 1.
        /// </summary>
        public int ItemFont
        {
            get
            {
                int Font = this.otherSettingProxy.GetdishFont();
                if (Font < 3)
                {
                    Font = 10;
                }
                return Font;
            }
        }

        public bool SearchFocus
        {
            get { return this.wsSearch.TextBox.Focused; }
        }

        public int CategoryCount
        {
            get
            {
                return this.m_categoryList == null ? 0 : this.m_categoryList.Count;
            }
        }

        /// <summary>
        /// Upper-cases typed search text. A "desk" caller whose host is already initialised gets a
        /// rebuild posted with BeginInvoke, so it runs after loading finishes and only when the
        /// parent form has a real size. Every other case runs InitFace instead, which is what later
        /// enables OnSizeChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            wsSearch.TextBox.CharacterCasing = CharacterCasing.Upper;
            if (mainForm.Caller == "desk" && mainForm.IsInit)
            {
                if (this.ParentForm.Size.Width > 0)
                {
                    if (this.ParentForm.Size.Height > 0)
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            this.ResetView();
                        }));
                    }
                }
            }
            else
            {
                this.InitFace();
            }
        }

        /// <summary>
        /// Ignored until InitFace has set m_isInit. After that, for a "desk" host that is not yet
        /// initialised or a "trade" host with a non-empty parent form, one ResetView is posted and
        /// m_isInit is cleared, so further size changes do nothing.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (!this.m_isInit)
            {
                return;
            }

            if (this.ParentForm.Size.Width > 0)
            {
                if (this.ParentForm.Size.Height > 0)
                {
                    if ((mainForm.Caller == "desk" && !mainForm.IsInit) || mainForm.Caller == "trade")
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            this.ResetView();
                        }));

                        this.m_isInit = false;
                    }
                }
            }
        }

        #region EventHandler
        /// <summary>
        /// The strip's drop-down button opens the full category popup through
        /// SelectCategories("all"), which leaves m_categoryList as it is; CurDg is set to "1", as
        /// in the other grid handlers here.
        /// </summary>
        private void navigator_afterDropdown(object sender, EventArgs e)
        {
            this.SelectCategories("all", -1);

            mainForm.CurDg = "1";
        }

        /// <summary>
        /// Both branches read the chosen entry's Tag as CategoryData, whether the pick came from
        /// the strip or the popup. Picking the category already shown only clears the search box; a
        /// new one reloads its first page and records its id. Clearing a non-empty search raises
        /// wsSearch_textChanged, which can reload the category again when all-search is off.
        /// </summary>
        private void navigator_afterSelect(object sender, EventArgs e)
        {
            if (this.m_currentCategory == null)
            {
                this.m_currentCategory = sender.GetProperty("Tag", (CategoryData)null);
            }
            else
            {
                this.m_currentCategory = sender.GetProperty("Tag", (CategoryData)null);
            }
            this.wsSearch.TextBox.Focus();
            if (m_currentCategory != null && m_currentCategory.CategoryId == this.m_lastCategoryId)
            {
                this.wsSearch.TextBox.Text = "";
                return;
            }
            this.SelectItems("category-afterSelect", this.m_currentCategory.CategoryId);
            this.m_lastCategoryId = m_currentCategory.CategoryId;
            this.wsSearch.TextBox.Text = "";
        }

        /// <summary>
        /// Runs for a mouse-down on a tile. It hides the cart's options popup if it is showing,
        /// then reads the ItemData in the current cell.
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            mainForm.CurDg = "1";

            if (this.mainForm.chooseView.cart.cartList.frmoptions != null && this.mainForm.chooseView.cart.cartList.frmoptions.Visible == true)
            {
                this.mainForm.chooseView.cart.cartList.frmoptions.Visible = false;
            }

            ItemData item = this.dg.CurrentCell.Value as ItemData;
            // Empty cells at the end of the last row hold no ItemData and are ignored.
            if (item == null)
            {
                return;
            }

            // Sold-out tiles can still be added when the cart is in return status.
            if (item.SaleStatus == SaleState.Out && !this.view.cart.IsReturnStatus)
            {
                return;
            }
            GLog.Instance.WriteLog(string.Format("********点击类别[{0}]菜品[{1}]价格[{2}]VIP价[{3}]", item.CategoryName, item.ItemName, item.PriceData?.RetailPrice ?? 0, item.VipPrice), GLogEnum.Operation);
            // Badges are refreshed only when the cart accepted the item; the second log line is
            // written either way.
            if (SelectItemData(item))
            {
                this.RefreshsingData();
            }
            GLog.Instance.WriteLog(string.Format("-------------点击类别[{0}]菜品[{1}]价格[{2}]VIP价[{3}]_完成", item.CategoryName, item.ItemName, item.PriceData?.RetailPrice ?? 0, item.VipPrice), GLogEnum.Operation);
        }

        /// <summary>
        /// Adds the quantities of the current order (Bean.SaleCurOrder) onto the existing badges
        /// rather than recomputing them; RefreshData is the method that zeroes them first. Example:
        /// an order line with 2 of item 5 in category 3 raises item 5, category 3 and the category
        /// with id -1 by 2 each. Nothing happens when the badge setting is off or the order is
        /// missing or has no lines.
        /// </summary>
        public void RefreshsingData()
        {
            if (otherSettingProxy.GetItemSignShow())
            {
                if (this.mainForm.Bean.SaleCurOrder == null || this.mainForm.Bean.SaleCurOrder.ItemList.Count < 1)
                    return;
                List<CategoryData> tempCategory = m_categoryList;
                SaleOrderData saleOrder = this.mainForm.Bean.SaleCurOrder;

                if (saleOrder.ItemList == null || saleOrder.ItemList.Count < 1)
                    return;

                var saleItems = saleOrder == null ? new List<SaleItemData>() : saleOrder.ItemList;
                var items = m_pageData.Data;
                foreach (var item in saleItems)
                {
                    // Only the first match in the full item list and in the category list receives
                    // the quantity.
                    var _itemList = listItemData.FindAll(x => x.ItemId == item.ItemId);
                    if (_itemList != null && _itemList.Count > 0)
                    {
                        _itemList[0].SelectedQuantity += item.SaleQuantity;
                    }
                    var _categoryList = tempCategory.FindAll(x => x.CategoryId == item.ItemCategoryId);
                    if (_categoryList != null && _categoryList.Count > 0)
                    {
                        _categoryList[0].SelectedQuantity += item.SaleQuantity;
                    }
                    // The entry with id -1 collects the quantity of every line, like the total
                    // that RefreshData stores on it.
                    List<CategoryData> _categoryList1 = tempCategory.FindAll(x => x.CategoryId == -1);
                    if (_categoryList1 != null && _categoryList1.Count > 0)
                    {
                        _categoryList1[0].SelectedQuantity += item.SaleQuantity;
                    }
                }
                // Redraws the strip so the tip badges, bound to SelectedQuantity in InitFace, show
                // the new counts.
                this.navigator.Refresh();
            }
        }

        /// <summary>
        /// Shared click handler for the footer buttons, the clear-text label and the top banner. It
        /// dispatches on the sender's Name after logging it and hiding the cart's options popup.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.Operation);

            if (this.mainForm.chooseView.cart.cartList.frmoptions != null && this.mainForm.chooseView.cart.cartList.frmoptions.Visible == true)
            {
                this.mainForm.chooseView.cart.cartList.frmoptions.Visible = false;
            }

            string btnName = (sender as Control).Name;
            switch (btnName)
            {
                case "btnPrevious"://上一页
                case "btnNext"://下一页
                    mainForm.CurDg = "1";
                    // Both paging buttons go through ScrollPage, which reloads the current
                    // category only when the page index actually changed.
                    this.ScrollPage(btnName == "btnPrevious" ? "previous" : "next");
                    break;
                case "btnDisabled":
                    this.SetSaleStatus(true);
                    break;
                case "btnEnable":
                    this.SetSaleStatus(false);
                    break;
                case "btnTempItem"://添加临时菜
                    this.AddTempItem();
                    break;
                case "btnCleanTextBox":
                    this.ClearSearchText();
                    break;
                default:
                    MessageBox.Show("待实现!");
                    break;
            }
            // Paging already reapplies the enabled states through SelectItems and ShowItems, so
            // only the other actions redo it here; every path ends by giving focus back to the
            // cart.
            if (btnName != "btnPrevious" && btnName != "btnNext")
                SetEnabled(true);
            view.cart.SetFocus();
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// Always resets the size mode to small before toggling between text and picture tiles.
        /// ResetView rebuilds the columns only while the host is not yet initialised or the
        /// dish-table flag is set; otherwise the new mode applies at the next rebuild.
        /// </summary>
        public void SwitchView()
        {
            this.SizeMode = ChooseViewSizeMode.picture_small;
            if (ViewMode == ChooseViewMode.text)
            {
                this.ViewMode = ChooseViewMode.picture;
            }
            else
            {
                this.ViewMode = ChooseViewMode.text;
            }

            this.ResetView();
        }

        /// <summary>
        /// Fills the strip with the full category list, then reselects the current category or
        /// falls back to the first entry.
        /// </summary>
        public void LoadCategories()//首次加载全部显示
        {
            this.SelectCategories("summary", -1);
            this.SetDefaultCategories();
        }

        /// <summary>
        /// Recomputes every badge from Bean.SaleOrder when the badge setting is on. Each category
        /// is zeroed, then receives the quantity of every order line in it. The running total
        /// counts a weighed line as 1 and any other line by its quantity. Example: 3 of a normal
        /// item plus a 0.45 weighed line in one category show 3.45 on that category and 4 on the
        /// total entry. Items on the current page then show the quantity of their first matching
        /// line.
        /// </summary>
        public void RefreshData(bool _isRefreshNavigator = true, string _action = "", SaleItemData SelitemData = null, int ritcode = 0)
        {
            if (otherSettingProxy.GetItemSignShow())
            {
                List<CategoryData> tempCategory = m_categoryList;
                SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;

                var saleItems = saleOrder == null ? new List<SaleItemData>() : saleOrder.ItemList;
                var items = m_pageData.Data;
                // Nothing is updated before categories and a page of items have been loaded.
                if (tempCategory == null) return;
                if (items == null) return;

                decimal item_sum = 0;
                {
                    foreach (var category in tempCategory)
                    {
                        category.SelectedQuantity = 0;
                        if (saleItems.Count > 0)
                        {
                            foreach (var si in saleItems)
                            {
                                if (category.CategoryId == si.ItemData.CategoryId)
                                {
                                    category.SelectedQuantity += si.SaleQuantity;

                                    if (si.ItemData.DefaultOptionData.IsWeight == "Y")
                                    {
                                        item_sum += 1;
                                    }
                                    else
                                    {
                                        item_sum += si.SaleQuantity;
                                    }
                                }
                            }
                        }
                    }
                    // The total is stored only when the first category is the entry with id -1.
                    if (tempCategory.Count > 0 && tempCategory[0].CategoryId == -1)
                    {
                        tempCategory[0].SelectedQuantity = item_sum;
                    }
                }

                {
                    foreach (ItemData item in items)
                    {
                        item.SelectedQuantity = 0;
                        if (saleItems.Count > 0)
                        {
                            SaleItemData _si = saleItems.Find(f => f.ItemData.ItemId == item.ItemId);
                            if (_si != null)
                            {
                                item.SelectedQuantity += _si.SaleQuantity;
                            }
                        }
                    }
                }

                if (_isRefreshNavigator) this.navigator.Refresh();
                // After a cell click, Update repaints only the areas already invalidated; other
                // callers get Refresh, which invalidates and repaints the whole grid.
                if (_action == "cell-click")
                {
                    this.dg.Update();
                }
                else
                {
                    this.dg.Refresh();
                }
                SetEnabled(true);
            }
            else
            {
                {
                    List<CategoryData> tempCategory = m_categoryList;
                    SaleOrderData saleOrder = this.mainForm.Bean.SaleOrder;
                    var saleItems = saleOrder == null ? new List<SaleItemData>() : saleOrder.ItemList;

                    var items = m_pageData.Data;
                    if (tempCategory == null) return;
                    if (items == null) return;
                    {
                        List<CategoryData> _categoryList = tempCategory.FindAll(f => f.SelectedQuantity > 0);
                        if (_categoryList.Count > 0)
                        {
                            _categoryList.ForEach(f => f.SelectedQuantity = 0);
                        }
                        {
                            List<ItemData> _itemList = items.FindAll(f => f.SelectedQuantity > 0);
                            if (_itemList.Count > 0)
                            {
                                _itemList.ForEach(f => f.SelectedQuantity = 0);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// One-time setup of the strip, the search box and the footer layout. The popup is offset
        /// against its own width: with the designer width of 450, OffsetLeft becomes -350 and the
        /// arrow sits 360 in. Tip badges show SelectedQuantity and stay hidden at 0.
        /// </summary>
        private void InitFace()
        {
            this.navigator.ChildProperties.OffsetLeft = 100 - this.navigator.ChildProperties.Width;
            this.navigator.ChildProperties.ArrowLefOffset = this.navigator.ChildProperties.Width - 90;
            this.navigator.ChildProperties.OffsetRight = 10;
            this.navigator.TipData.Font = new Font("微软雅黑", 10f, FontStyle.Bold);
            this.navigator.TipData.Raduis = 11;
            this.navigator.TipData.DisplayMember = "SelectedQuantity";
            this.navigator.TipData.IgnoreValue = 0;
            this.navigator.AfterSelect = new EventHandler(this.navigator_afterSelect);
            // Picks from the strip and from the popup go to the same handler, so both load the
            // chosen category in the same way.
            this.navigator.AfterPopupFormSelect = new EventHandler(this.navigator_afterSelect);
            this.navigator.AfterDropDownButtonClick = new EventHandler(this.navigator_afterDropdown);

            this.wsSearch.Prompt = "菜品编码、拼音码、名称、辅助编码";
            this.wsSearch.NoFoundPrompt = "未找到菜品！";
            // Typing filters the grid through wsSearch_textChanged; the search box's own drop
            // button is hidden.
            this.wsSearch.TextBox.TextChanged += new EventHandler(this.wsSearch_textChanged);
            this.wsSearch.TextBox.IsShowZero = true;
            this.wsSearch.TextBox.IsOnlyInputChinese = false;
            this.wsSearch.button.Visible = false;
            this.wsSearch.IsSelectTextWhenEnter = false;
            this.wsSearch.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.KeyAndClick;
            this.keyBoardQuery.LinkControl = wsSearch;
            this.keyBoardQuery.LocationReferForm = mainForm;
            this.keyBoardQuery.SetKeyboardStyleHandler = this.SetKeyBoardStyleHandler;
            this.wsSearch.SetFocus(false);

            // On working areas up to 1024 pixels wide, the search box loses 115 pixels and its
            // three neighbours move left by the same amount to stay beside it.
            if (Screen.PrimaryScreen.WorkingArea.Width <= 1024)
            {
                this.wsSearch.Prompt = "编码、拼音、名称、辅助编码";
                this.wsSearch.Width = this.wsSearch.Width-115;
                this.keyBoardQuery.Location = new Point(this.keyBoardQuery.Location.X-115, this.keyBoardQuery.Location.Y);
                this.btnCleanTextBox.Location = new Point(this.btnCleanTextBox.Location.X-115, this.btnCleanTextBox.Location.Y);
                this.allsearch.Location = new Point(this.allsearch.Location.X-115, this.allsearch.Location.Y);
            }
            else
            {
                // On wider screens each button gains 18 pixels and moves left. Previous goes from
                // 423 to 387 and ends at 474, Next from 495 to 477 and ends at 566, and the
                // temporary-item button from 345 to 291 and ends at 384, so none overlap.
                this.btnNext.Width = this.btnNext.Width + 18;
                this.btnNext.Location = new Point(this.btnNext.Location.X - 18, this.btnNext.Location.Y);
                this.btnPrevious.Width = this.btnPrevious.Width + 18;
                this.btnPrevious.Location = new Point(this.btnPrevious.Location.X - 36, this.btnPrevious.Location.Y);
                this.btnTempItem.Width = this.btnTempItem.Width + 18;
                this.btnTempItem.Location = new Point(this.btnTempItem.Location.X - 2 * 27, this.btnTempItem.Location.Y);
            }

            // The all-search toggle is hidden in the designer, but its value, loaded here from the
            // settings, still decides whether empty search text reloads the category.
            allsearch.Value = this.otherSettingProxy.GetAllSearch() == 1;

            this.m_isInit = true;
        }

        /// <summary>
        /// Handles Enter in the search box. Pending window messages are processed first so the text
        /// read below is current. Each case is tried in turn: a scale barcode is added by
        /// IsBarScale itself; a payment code (not for "desk" callers) starts a payment; anything
        /// else selects a tile.
        /// </summary>
        public void ItemEnter()
        {
            Application.DoEvents();
            string text = this.wsSearch.TextBox.Text.Trim();

            if (IsBarScale(text))
            {
                mainForm.chooseView.chooseList.RefreshsingData();
            }
            else if (this.mainForm.Caller != "desk" && IsPaymentBarcode(text, out string paymentCode))
            {
                this.view.cart.Pay(paymentCode, text.Trim());
                this.wsSearch.TextBox.Text = "";
            }
            else
            {
                // An empty grid leaves nothing to select, so the text is cleared instead.
                if (dg.RowCount < 1)
                {
                    this.ClearSearchText();
                    return;
                }
                // All-digit text, optionally with a leading minus, is matched against ItemCode
                // across the full item list, not just the shown category. wsSearch_textChanged
                // does not filter on digits, so the grid still shows its earlier content here.
                if (Regex.Match(text, @"^-?[0-9]\d*$").Success)
                {
                    List<ItemData> item = new List<ItemData>();
                    item = listItemData.Where(x => x.ItemCode == text.Trim()).ToList();
                    if (item != null && item.Count > 0)
                    {
                        ItemData _item = item[0];
                        SelectItemData(_item);
                        this.mainForm.chooseView.chooseList.RefreshsingData();
                        this.view.cart.cartList.dg.Refresh();
                        this.view.cart.SetFocus();
                    }
                    else
                    {
                        this.wsSearch.TextBox.Text = "";
                        this.wsSearch.TextBox.Focus();
                    }
                }
                else
                {
                    // Non-numeric text adds whichever tile is current in the grid, which after a
                    // text search is a tile from the filtered results.
                    if (dg.CurrentRow.Index >= 0 && dg.CurrentRow.Index < this.dg.RowCount)
                    {
                        ItemData item = this.dg.CurrentCell.Value as ItemData;

                        SelectItemData(item);
                        this.mainForm.chooseView.chooseList.RefreshsingData();
                        this.view.cart.cartList.dg.Refresh();
                        this.view.cart.SetFocus();
                    }
                    else
                    {
                        this.wsSearch.TextBox.Text = "";
                        this.wsSearch.TextBox.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid as a list of tiles. The column count is taken from the current width
        /// before the columns are cleared. There are no scroll bars, because paging is done by the
        /// buttons. Row height is ItemHeight, so the rows fill the grid exactly.
        /// </summary>
        private void SetGridStyle()
        {
            //Init DataGrid
            DataGridViewEx grid = this.dg;
            int columnCount = GetColumnCount();
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            grid.ViewMode = GridViewMode.ListView;
            grid.VirtualMode = true;           
            grid.ScrollBars = ScrollBars.None;
            grid.SuppressKeyPress = true;
            grid.ClickSpeedSpan = 0;
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MultiSelect = false;
            grid.HideSelection = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.IsDrawCellOutBorder = true;
            grid.ShowCellToolTips = false;
            // Rows and list-view tiles get the same height, so GetRowCount and the painted rows
            // agree.
            grid.RowTemplate.Height = grid.ListViewItemParameters.Height = ItemHeight;
            grid.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            grid.Font = new Font("微软雅黑", 12);
            grid.BackgroundColor = Color.FromArgb(255, 252, 225);
            grid.CellBorderColor = Color.FromArgb(210, 210, 210);
            grid.CellBorderWidth = 1;
            grid.SelectedCellBorderColor = Color.FromArgb(250, 0, 0);
            grid.SelectedCellBorderWidth = 1;
            grid.IsIgnoreCurrentCellBackground = true;

            grid.ColumnHeadersVisible = false;
            grid.ColumnHeadersHeight = 22;
            grid.ColumnHeaderRowCount = 1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.ListViewItemParameters.Space = 5;
            grid.ListViewItemParameters.Radius = 12;
            grid.DisableBackColor = Color.FromArgb(200, 150, 150, 150);
            grid.DisableForeColor = Color.White;
            grid.DisableBorderWidth = 5;
            grid.DisableCircleScale = 12;
            grid.DisableFont = new Font("微软雅黑", 20, FontStyle.Bold);
            if (!m_isBinded)
            {
                // m_isBinded is set right after, so later rebuilds do not attach this click
                // handler again.
                grid.AfterCellMouseDownClick += new CustomDataGridViewCellMouseEventHandler(this.dg_afterCellMouseDownClick);
            }
            grid.Click += dg_click;
            m_isBinded = true;
            //Init DataGridColumns
            for (int i = 0; i < columnCount; i++)
            {
                var col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(m_cellPadding);
                col.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                // Each column binds to a "C" plus index property, e.g. "C0"; every tile part's
                // DisplayMember starts with this name, as in "C0.ItemName", so the part reads from
                // the item held in that column's cell.
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;
                grid.CrossColumns.Add(col);

                if (ViewMode == ChooseViewMode.text)
                {
                    SetCellItems_Text(col);
                }
                else//picture
                {
                    SetCellItems_Picture(col);
                }
            }

            // Builds the drawing columns from the CrossColumns list filled above; the grid has
            // none until this runs.
            grid.CreateStyleColumns();
        }

        /// <summary>
        /// A plain click on the grid only hides the cart's options popup when it is showing.
        /// </summary>
        private void dg_click(object sender, EventArgs e)
        {
            if (this.mainForm.chooseView.cart.cartList.frmoptions != null && this.mainForm.chooseView.cart.cartList.frmoptions.Visible == true)
            {
                this.mainForm.chooseView.cart.cartList.frmoptions.Visible = false;
            }
        }

        /// <summary>
        /// Stacks seven parts in each picture tile, drawn from bottom to top: a rounded bottom bar,
        /// the picture, the name, the price, the promotion tag, the selected-quantity circle and
        /// the remaining-quantity label. All of them read from the same column property.
        /// </summary>
        private void SetCellItems_Picture(DataGridViewRichLabelColumnEx _col)
        {
            //01.BottomBackground
            RichLabelItem item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.BottomFill;
            item.BorderColor = Color.FromArgb(220, 220, 220);
            item.SelectedBorderColor = Color.FromArgb(250, 0, 0);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(85, 85, 85);
            item.BackColor = Color.FromArgb(245, 245, 245);
            item.SelectedBackColor = Color.FromArgb(220, 220, 220);
            item.Height = 28;
            item.OffsetX = -3;
            item.OffsetY = 8;
            item.OffsetWidth = 6;
            item.IsFillLine = true;
            item.ArcArgs = new ArcArgsData { LeftTop = 0, RightTop = 0, LeftBottom = 12, RightBottom = 12 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //02.ItemImage
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.ParentFill;
            item.LabelType = RichLabelType.Picture;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;
            item.OffsetY = 0;
            // Keeps m_marginBottom pixels under the picture free for the bottom bar and the price.
            item.BottomMargin = m_marginBottom;
            item.DisplayMember = _col.DataPropertyName + ".PictureData.FileName";
            _col.Items.Add(item);

            //03.ItemName
            item = new RichLabelItem();
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;
            item.OffsetY = 0;
            // Names are cut at 11 characters for small tiles and 16 for large ones, via
            // GetItemMaxLength.
            item.MaxLength = GetItemMaxLength();
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            _col.Items.Add(item);

            //04.PriceData
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.BottomLeft;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 1, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(255, 100, 89);
            // The retail price is placed into this format string, one pixel larger than the name
            // font and in bold.
            item.Format = "¥{0}";
            item.IsFillLine = true;
            item.OffsetX = 3;
            item.OffsetY = 5;
            item.DisplayMember = _col.DataPropertyName + ".PriceData.RetailPrice";//__价目数据.零售价
            _col.Items.Add(item);

            //05.FavStatus
            item = new RichLabelItem()
            {
                Name = "FavStatus",
                Dock = ContentItemDockStyle.TopLeft,
                LabelType = RichLabelType.Ellipse,
                Font = new System.Drawing.Font(this.dg.Font.FontFamily, ItemFont - 1, FontStyle.Bold),
                BorderWidth = 3,
                BorderColor = Color.White,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(255, 50, 50),
                Width = 28,
                Height = 28,
                OffsetX = 0,
                OffsetY = -this.m_cellPadding-4,
                DisplayMember = _col.DataPropertyName + ".FavStatus"
            };

            _col.Items.Add(item);


            //06.SelectedQuantity
            item = new RichLabelItem()
            {
                Name = "SelectedQuantityView",
                Dock = ContentItemDockStyle.TopRight,
                LabelType = RichLabelType.Circle,
                Quality = System.Drawing.Text.TextRenderingHint.AntiAlias,
                Font = new Font(this.dg.Font.FontFamily, ItemFont - 1, FontStyle.Bold),
                BorderWidth = 3,
                BorderColor = Color.White,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(255, 50, 50),
                Width = 28,
                Height = 28,
                OffsetX = this.m_cellPadding,
                OffsetY = -this.m_cellPadding - 1,
                DisplayMember = _col.DataPropertyName + ".SelectedQuantityView"

            };
            _col.Items.Add(item);

            //07.RemainQuantity
            item = new RichLabelItem();
            item.Name = "RemainQuantityView";
            item.Dock = ContentItemDockStyle.BottomCenter;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont - 2, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = item.BorderColor = item.SelectedBorderColor = Color.FromArgb(200, 0, 0, 0);
            item.Radius = 6;
            item.OffsetX = 0;
            item.OffsetWidth = 2;
            item.TextOffsetX = 2;
            // Pulled up by the same m_marginBottom that is kept free below the picture.
            item.OffsetY = -m_marginBottom;
            item.IsFillLine = false;
            item.DisplayMember = _col.DataPropertyName + ".RemainQuantityView";
            _col.Items.Add(item);
        }

        /// <summary>
        /// Same layers as the picture layout, minus the picture. The name font is two points larger
        /// and moved down 20 pixels, and the bottom bar is 33 pixels tall instead of 28.
        /// </summary>
        private void SetCellItems_Text(DataGridViewRichLabelColumnEx _col)
        {
            //01.BottomBackground
            RichLabelItem item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.BottomFill;
            item.BorderColor = Color.FromArgb(220, 220, 220);
            item.SelectedBorderColor = Color.FromArgb(250, 0, 0);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(100, 100, 100);
            item.BackColor = Color.FromArgb(245, 245, 245);
            item.SelectedBackColor = Color.FromArgb(220, 220, 220);
            item.Height = 33;
            item.OffsetX = -3;
            item.OffsetY = 8;
            item.OffsetWidth = 6;
            item.IsFillLine = true;
            item.ArcArgs = new ArcArgsData { LeftTop = 0, RightTop = 0, LeftBottom = 12, RightBottom = 12 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            //02.ItemName
            item = new RichLabelItem();
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 2);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;
            item.OffsetY = 20;
            item.MaxLength = GetItemMaxLength();
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            _col.Items.Add(item);

            //03.PriceData
            item = new RichLabelItem();
            item.Dock = ContentItemDockStyle.BottomLeft;
            item.Quality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont + 2, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(255, 100, 89);
            item.Format = "¥{0}";
            item.IsFillLine = true;
            item.OffsetX = 3;
            item.OffsetY = 5;
            item.DisplayMember = _col.DataPropertyName + ".PriceData.RetailPrice";//__价目数据.零售价
            _col.Items.Add(item);

            //04.FavStatus
            item = new RichLabelItem()
            {
                Name = "FavStatus",
                Dock = ContentItemDockStyle.TopLeft,
                LabelType = RichLabelType.Ellipse,
                Font = new System.Drawing.Font(this.dg.Font.FontFamily, ItemFont - 1, FontStyle.Bold),
                BorderWidth = 3,
                BorderColor = Color.White,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(255, 50, 50),
                Width = 28,
                Height = 28,
                OffsetX = 0,
                OffsetY = -this.m_cellPadding - 4,
                DisplayMember = _col.DataPropertyName + ".FavStatus"
            };

            _col.Items.Add(item);

            //05.SelectedQuantity
            item = new RichLabelItem()
            {
                Name = "SelectedQuantityView",
                Dock = ContentItemDockStyle.TopRight,
                LabelType = RichLabelType.Circle,
                Font = new Font(this.dg.Font.FontFamily, ItemFont - 1, FontStyle.Bold),
                BorderWidth = 3,
                BorderColor = Color.White,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(255, 50, 50),
                Width = 28,
                Height = 28,
                OffsetX = this.m_cellPadding,
                OffsetY = -this.m_cellPadding - 4,
                DisplayMember = _col.DataPropertyName + ".SelectedQuantityView"
            };
            _col.Items.Add(item);

            //06.RemainQuantity
            item = new RichLabelItem();
            item.Name = "RemainQuantityView";
            item.Dock = ContentItemDockStyle.BottomCenter;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(this.dg.Font.FontFamily, ItemFont - 2, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = Color.White;
            item.BackColor = item.SelectedBackColor = item.BorderColor = item.SelectedBorderColor = Color.FromArgb(200, 0, 0, 0);
            item.Radius = 6;
            item.OffsetX = 0;
            item.OffsetWidth = 2;
            item.TextOffsetX = 2;
            item.OffsetY = -m_marginBottom;
            item.IsFillLine = false;
            item.DisplayMember = _col.DataPropertyName + ".RemainQuantityView";
            _col.Items.Add(item);
        }

        /// <summary>
        /// Content callback chosen by the part's Name. The bottom bar gets a single space in place
        /// of bound text. Codes longer than 14 characters keep their first 12 plus an ellipsis,
        /// e.g. 15 characters become 12 and "…".
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            ItemData item = _cellData as ItemData;
            object result = _defaultData;
            switch (_item.Name)
            {
                case "BottomBackground":
                    result = " ";
                    break;
                case "ItemCode":
                    {
                        if (result.ToString().Length > 14)
                            result = result.ToString().Substring(0, 12) + "…";
                    }
                    break;
                case "RemainQuantity":
                    {
                        if (item == null)
                        {
                            result = "";
                        }
                        
                        else
                        {
                            // Limit 0 shows nothing. A negative limit is clamped to 0; formatting
                            // 0 with "#.####" gives an empty string, which fails to parse and
                            // leaves 0, so it also shows nothing. A positive 2.5000 is printed as
                            // 2.5 inside the remaining-quantity text.
                            if(item.LimitQuantity != 0)
                            {
                                decimal limitQuantity = 0;
                                limitQuantity = item.LimitQuantity <= 0 ? 0 : item.LimitQuantity;
                                if (!decimal.TryParse(limitQuantity.ToString("#.####"), out limitQuantity))
                                {
                                    //转换不成功，则显示2位小数
                                    limitQuantity = decimal.Round(limitQuantity, 2, MidpointRounding.AwayFromZero);
                                }
                                result = $"剩余:{limitQuantity}份";
                                if (limitQuantity == 0)
                                {
                                    result = "";
                                }
                            }
                            else
                            {
                                result = "";
                            }
                            
                        }
                          
                    }
                    break;
                case "SelectedQuantity":
                    // A weighed item that has been selected shows a fixed one-character marker
                    // instead of its quantity.
                    if (item.DefaultOptionData.IsWeight == "Y" && item.SelectedQuantity != 0)
                    {
                        result = "秤";
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Name length limit per size mode; any mode other than the two listed keeps the default of
        /// 11.
        /// </summary>
        private int GetItemMaxLength()
        {
            int result = 11;
            switch (this.SizeMode)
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

        private int GetRowCount()
        {
            // Rows are counted against the grid height, e.g. 406 / 135 = 3.
            int result = this.dg.Height / (this.ItemHeight == 0 ? 1 : this.ItemHeight);
            return result;
        }

        /// <summary>
        /// A grid narrower than one tile gives 0 columns, and then a page size of 0.
        /// </summary>
        private int GetColumnCount()
        {
            int result = this.dg.Width / this.ItemWidth;
            return result;
        }

        /// <summary>
        /// Tiles per page, e.g. 3 rows × 4 columns = 12; SelectItems slices the category by this
        /// number.
        /// </summary>
        private int GetPageSize()
        {
            int result = this.GetRowCount() * this.GetColumnCount();
            return result;
        }

        /// <summary>
        /// "previous" stops at page 0. "next" moves on only while the next page's first index is
        /// below m_allcnt: with 25 items and 12 per page, page 1 moves to page 2 because 24 &lt;
        /// 25, and page 2 stays because 36 is not. The current category is reloaded only when the
        /// index changed.
        /// </summary>
        private void ScrollPage(string _action)
        {
            PaginationResult<List<ItemData>> pageData = this.m_pageData;
            bool dataChanged = false;
            switch (_action)
            {
                case "previous":
                    if (pageData.PageIndex > 0)
                    {
                        pageData.PageIndex -= 1;
                        dataChanged = true;
                    }
                    break;
                case "next":
                    if ((pageData.PageIndex + 1) * this.GetPageSize() < this.m_allcnt)
                    {
                        pageData.PageIndex += 1;
                        dataChanged = true;
                    }
                    break;
            }

            if (dataChanged)
            {
                this.SelectItems("buttons_page", this.m_currentCategory.CategoryId);
            }
        }

        /// <summary>
        /// Sends a copy with the new status to UpdateSaleStatus, and changes the shown item only
        /// when no error message came back, so a failed update leaves the tile as it was. Without a
        /// current cell it does nothing.
        /// </summary>
        private void SetSaleStatus(bool _isDisabled)
        {
            if (this.dg.CurrentCell == null) return;
            ItemData item = this.dg.CurrentCell.Value as ItemData;
            ItemData newItemData = Serial.Copy(item) as ItemData;
            newItemData.SaleStatus = _isDisabled ? SaleState.Out : SaleState.During;
            SQLResult<bool> result = this.UpdateSaleStatus(newItemData, _isDisabled ? "1" : "0");
            if (string.IsNullOrEmpty(result.ErrMessage))
            {
                item.SaleStatus = newItemData.SaleStatus;
            }
        }

        /// <summary>
        /// Needs the IsAllowTempItem parameter set to "Y"; when it is missing, its default "N"
        /// blocks the action and shows the prompt. The dialog fills a new ItemData, which reaches
        /// the cart only if the dialog returns OK.
        /// </summary>
        private void AddTempItem()
        {
            //判断是否允许创建临时菜
            if (SystemParmProxy.GetValue("IsAllowTempItem", "N") != "Y")
            {
                MessageBox.Show("请在后台【设置-销售设置】中开启临时菜品，并进行数据下传");
                return;
            }
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item.ItemData _tempitem = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData();
            FrmTempItem dialog = new FrmTempItem(_tempitem);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                view.cart.AddItem(_tempitem);
            }
        }
        #endregion


        #region 私有方法
        /// <summary>
        /// Full rebuild: makes sure the item cache is loaded, tags promoted items, sets the page
        /// size, reloads categories when needed, clears the search, rebuilds the grid when needed
        /// and reloads the current category.
        /// </summary>
        public void ResetView()
        {
            bool isNeedDock = false;
            if (SystemParmProxy.itemDataList == null || SystemParmProxy.itemDataList.Count < 1)
            {
                SystemParmProxy.SetItemDataList();
            }
            listItemData = SystemParmProxy.itemDataList;
            List<RegularData> regularDataList = SystemParmProxy.regularDataList;
            foreach (RegularData item in regularDataList)
            {
                // Only the four single-item discount types tag items, and only while the rule
                // passes the date, time, weekday and member-type checks.
                if (item.DiscountType == DiscountType.RatioBySingle || item.DiscountType == DiscountType.RatioHalfBySingle || item.DiscountType == DiscountType.FixPriceBySingle || item.DiscountType == DiscountType.PresentBySingle)
                {
                    if(this.ValidateTime(item) && this.VaildateItemEnable(item))
                    {                        
                        string dishav = "";

                        if (item.DiscountType == SmartPosPro.LocalMode.BizCom.DiscountType.RatioBySingle)
                        {
                            dishav = "折";
                        }
                        if (item.DiscountType == SmartPosPro.LocalMode.BizCom.DiscountType.RatioHalfBySingle)
                        {
                            dishav = "半";
                        }
                        if (item.DiscountType == SmartPosPro.LocalMode.BizCom.DiscountType.FixPriceBySingle)
                        {
                            dishav = "特";
                        }
                        if (item.DiscountType == SmartPosPro.LocalMode.BizCom.DiscountType.PresentBySingle)
                        {
                            dishav = "送";
                        }
                        // The tag goes on the first item with the rule's id and a positive id. A
                        // ratio discount tags it only when its default option allows discounts;
                        // the other three types always do.
                        ItemData dish = listItemData.Find(x => x.ItemId.Equals(item.ItemId));
                        if (dish != null && dish.ItemId > 0)
                        {
                            if (item.DiscountType != SmartPosPro.LocalMode.BizCom.DiscountType.RatioBySingle || dish.DefaultOptionData.IsAllowDiscount == "Y")
                            {
                                dish.FavStatus = dishav;
                                dish.FavName = item.Name;
                            }
                        }
                    }
                }
            }

            // Must come before any SelectItems call, since SelectItems divides the item count by
            // this size.
            this.m_pageData.PageSize = this.GetPageSize();
            // A "desk" caller reloads categories only after a data download has set the flag, and
            // clears the flag once it has; every other caller reloads them each time.
            if (SystemParmProxy.ib_DataDishDown && mainForm.Caller == "desk")
            {
                this.LoadCategories();
                SystemParmProxy.ib_DataDishDown = false;
            }
            else if (mainForm.Caller != "desk")
            {
                this.LoadCategories();
            }
            this.wsSearch.TextBox.Text = "";

            // For "desk" callers the dish-table setting asks for one grid rebuild and is reset to
            // 0 once used.
            if (mainForm.Caller == "desk")
            {
                if (otherSettingProxy.GetdishTable() == 1)
                {
                    isNeedDock = true;
                    otherSettingProxy.SetdishTableParamete(0);
                }
            }
            // Columns are rebuilt on the host's first initialisation or when the dish-table flag
            // asked for it; otherwise the existing columns are kept.
            if (!mainForm.IsInit || isNeedDock == true)
                this.SetGridStyle();

            isNeedDock = false;

            // Reloads the current page of the current category so it matches the new page size.
            if (this.m_currentCategory != null)
            {
                this.SelectItems("default_resetView", this.m_currentCategory.CategoryId);
            }
        }

        //检查时间在打折促销或特价菜中是否有效
        private bool ValidateTime(RegularData _regular)
        {
            // A missing rule never counts as active.
            if (_regular == null)
            {
                return false;
            }
            bool result = true;

            System.DateTime nowDate = System.DateTime.Now;
            // The string round-trip drops fractions of a second, and Date then drops the time, so
            // both bounds below compare whole days.
            nowDate = DateTime.Parse(nowDate.ToString());
            nowDate = nowDate.Date;
            //检查是否有效日期
            if (!string.IsNullOrEmpty(_regular.FromDate))
            {
                // Both ends are inclusive: a rule is active from the first day through the last
                // day, and an empty bound is left open.
                result = result && !(nowDate < DateTime.Parse(_regular.FromDate).Date);
            }
            if (!string.IsNullOrEmpty(_regular.ToDate))
            {
                result = result && !(nowDate > DateTime.Parse(_regular.ToDate).Date);
            }

            bool result2 = true;
            //检查有效时间
            System.DateTime nowTime = System.DateTime.Now;
            nowTime = DateTime.Parse(nowTime.ToString());
            // Times are compared as fixed-width "HHmmss" strings, so string order equals time
            // order, e.g. "093000" is before "140000". Both bounds are inclusive.
            string strNowTime = nowTime.ToString("HHmmss");
            if (!string.IsNullOrEmpty(_regular.FromTime))
            {
                string strFromTime = FormatTime(_regular.FromTime);
                result2 = result2 && !(strNowTime.CompareTo(strFromTime) < 0);
            }
            if (!string.IsNullOrEmpty(_regular.ToTime))
            {
                string strToTime = FormatTime(_regular.ToTime);
                result2 = result2 && !(strNowTime.CompareTo(strToTime) > 0);
            }

            //检查有效星期
            //选择了星期
            int week = _regular.Week;
            // A week value of -1 turns the weekday check off.
            bool ignoreweek = (week == -1 || ValidateWeek(week));
            return result && result2 && ignoreweek;
        }

        //检查星期是否有效
        private bool ValidateWeek(int _week)
        {
            //星期按位存储：周日1、周一2、周二4……周六64，127表示全部
            DateTime nowdate = System.DateTime.Now;
            // The result needs today's bit in the mask: a Monday-to-Friday mask of 62
            // (2+4+8+16+32) on a Wednesday, bit 8, gives 62 & 8 = 8, so the rule is active.
            WeekEnum nowweek = (WeekEnum)(byte)(1 << (int)nowdate.DayOfWeek);
            WeekEnum week = (WeekEnum)(byte)_week;
            if (week == WeekEnum.All)
            {
                return true;
            }
            return (week & nowweek) == nowweek;
        }

        //检查菜品是否有效
        private bool VaildateItemEnable(RegularData _regular)
        {
            // Only member type ids -2, -1 and 0 pass; a rule tied to any other id never tags items
            // on this screen.
            bool result = false;
            switch (_regular.MemberTypeId)
            {
                case -2:
                    result = true;
                    break;
                case -1:
                    result = true;
                    break;
                case 0:
                    result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns a time into "HHmmss". Dashes and colons are removed; a value of up to four digits
        /// gets "00" seconds; the result is left-padded with zeros and cut to its last six
        /// characters. Example: "9:30" becomes "930", then "93000", then "093000". Empty input
        /// gives "000000".
        /// </summary>
        private string FormatTime(string oritime)
        {
            string str = "000000";
            if (string.IsNullOrEmpty(oritime))
            {
                return str;
            }
            str = oritime.Replace("-", "").Replace(":", "").Trim();
            if (str.Length <= 4)
            {
                str += "00";
            }
            str = "000000" + str;
            str = str.Substring(str.Length - 6);
            return str;
        }


        /// <summary>
        /// Loads the sell-off records for the tenant. Every item whose limit is 0 or more is first
        /// set to -999; then each record gives the first item with its id that record's remaining
        /// quantity. SetEnabled then disables items with a remaining quantity of 0, while -999,
        /// being non-zero, leaves items sellable with no remaining label.
        /// </summary>
        public void InitSellOffData()
        {
            SellOffDao sellOffDao = new SellOffDao();
            SellOffQuery query = new SellOffQuery();
            query.qty = 0;
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SQLResult<List<SellOffData>> goods = sellOffDao.Select(query);

            var tempListItem = listItemData.Where(x => x.LimitQuantity >= 0).ToList();
            if (tempListItem != null && tempListItem.Count() > 0)
            {
                foreach (ItemData it in tempListItem)
                {
                    it.LimitQuantity = -999;
                }
            }//首先将出现售卖记录的菜品库存设置为-999.无记录的菜品聚不受库存影响
            foreach (var _item in goods.Data)
            {
                var goodslist = listItemData.Where(x => x.ItemId == _item.ItemId).ToList();
                if (goodslist != null && goodslist.Count > 0)
                {
                    goodslist[0].LimitQuantity = _item.RemainQuantity;
                }
            }
            SetEnabled();
            this.dg.Refresh();
        }

        /// <summary>
        /// Binds the list to the strip. A parent id of -1 builds the strip itself; any other id
        /// opens the popup. If the last loaded category is not in the new list, the first entry's
        /// id is recorded, so picking that first category next is treated as a repeat and only
        /// clears the search.
        /// </summary>
        public void ShowCategoriesSummary(long _parentId, List<CategoryData> _list)
        {

            this.navigator.DataSource = _list;
            this.navigator.DisplayMember = "CategoryName";
            this.navigator.ValueMember = "CategoryId";
            if (_parentId == -1)
            {
                this.navigator.Create(true);
            }
            else
            {
                this.navigator.ShowDoropDownForm(_list);
            }

            if (_list != null && _list.Count > 0 && _list.Find(f => f.CategoryId == m_lastCategoryId) == null)
            {
                this.m_lastCategoryId = _list[0].CategoryId;
            }
        }

        /// <summary>
        /// Shows the same category list in the popup only, leaving the strip and m_categoryList
        /// unchanged.
        /// </summary>
        public void ShowCategoriesAll(long _parentId, List<CategoryData> _list)
        {
            this.navigator.DataSource = _list;
            this.navigator.DisplayMember = "CategoryName";
            this.navigator.ValueMember = "CategoryId";
            this.navigator.ShowDoropDownForm(_list);
        }

        /// <summary>
        /// Before binding, pictures with an empty name or one containing "http" are pointed at the
        /// Uploads folder under the startup path, using the part after the last '/'. A name ending
        /// in "/b.png" becomes Uploads\b.png. If that file does not exist, the default picture is
        /// used. Names rewritten this way no longer contain "http", so later passes leave them
        /// alone.
        /// </summary>
        public void ShowItems(string _action = "")
        {
            List<ItemData> _list = this.m_pageData.Data;
            foreach (ItemData item in _list)
            {
                if (string.IsNullOrEmpty(item.PictureData.FileName) || item.PictureData.FileName.Contains("http"))
                {
                    string icoPath = item.PictureData.FileName ?? "";
                    icoPath = icoPath.Substring(icoPath.LastIndexOf("/") + 1);
                    item.PictureData.FileName = Application.StartupPath + "\\Uploads\\" + icoPath;
                    if (!System.IO.File.Exists(item.PictureData.FileName))
                    {
                        item.PictureData.FileName = System.IO.Path.Combine(AppTool.GetRunPath(), @"Resources\ItemPictures", "default.png");
                    }
                }
            }
            // Binds the page with the current column count, so the list is laid out in rows of
            // that many tiles.
            this.dg.SetListViewSource<ItemData>(_list, this.dg.Columns.Count);
            SetEnabled(true);
        }

        /// <summary>
        /// Sets each tile's enabled look. A tile marked disabled gets one label and a limit of
        /// exactly 0 gets another; every other tile is enabled and its IsDisabled is reset to "0".
        /// Passing false, or an empty grid, changes nothing.
        /// </summary>
        public void SetEnabled(bool ib_show = true)
        {
            List<ItemData> _list = this.m_pageData.Data;
            if (this.dg.Rows.Count == 0) return;
            if (ib_show)
            {
                foreach (DataGridViewRow row in this.dg.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        ItemData _item = cell.Value as ItemData;
                        if (_item != null)
                        {
                            if (_item.IsDisabled == "1")
                            {
                                this.dg.SetCellEnable(cell, false, "停售");
                            }
                            else if (_item.LimitQuantity == 0)
                            {
                                this.dg.SetCellEnable(cell, false, "售罄");
                            }
                            else
                            {
                                _item.IsDisabled = "0";
                                this.dg.SetCellEnable(cell, true, "");
                            }
                            // SaleStatus is Out exactly when the limit is 0, so a tile disabled by
                            // IsDisabled with stock left stays During and can still be clicked.
                            _item.SaleStatus = _item.LimitQuantity == 0 ? SaleState.Out : SaleState.During;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the current category selected if it is still in the strip's list; otherwise the
        /// first entry is selected and becomes current. Items are not loaded here; ResetView does
        /// that afterwards.
        /// </summary>
        private void SetDefaultCategories()
        {
            if (this.m_currentCategory != null)
            {
                List<CategoryData> items = this.navigator.DataSource as List<CategoryData>;
                if (items != null)
                {
                    int index = items.FindIndex(f => f.CategoryId == m_currentCategory.CategoryId);
                    if (index >= 0)
                    {
                        this.navigator.SetCurrentItem(index, false);
                        return;
                    }
                }
            }
            this.navigator.SetCurrentItem(0, false);
            if (this.m_categoryList.Count > 0)
            {
                this.m_currentCategory = this.m_categoryList[0];
            }
        }

        //上边的类别区域
        public void SelectCategories(string _action, long _categoryId)
        {
            // Loads the category cache on first use. A "summary" request rebuilds the strip and
            // records the list in m_categoryList; any other action only opens the popup. Errors
            // are logged and shown, and not rethrown.
            try
            {
                if (SystemParmProxy.itemCategoryDataList == null || SystemParmProxy.itemCategoryDataList.Count < 1)
                {
                    SystemParmProxy.SetItemCategoryDataList();
                }
                if (_action == "summary")
                {
                    this.ShowCategoriesSummary(_categoryId, SystemParmProxy.itemCategoryDataList);
                    m_categoryList = SystemParmProxy.itemCategoryDataList;
                }
                else
                {
                    this.ShowCategoriesAll(_categoryId, SystemParmProxy.itemCategoryDataList);
                }
            }
            catch (Exception er)
            {
                GLog.Instance.WriteLog(string.Format("ChooseList:[{0}]", er.Message), GLogEnum.Exception);
                MessageBox.Show("ChooseList:" + er.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //中间菜品列表
        private void SelectItems(string _action, long _categoryId)
        {
            // Fills m_pageData with one page of a category. A category-selection action restarts
            // at page 0; any other action keeps the current index.
            var pageData = m_pageData;
            try
            {
                if (_action.Contains("category-afterSelect"))
                {
                    pageData.PageIndex = 0;
                }

                List<ItemData> itemList = new List<ItemData>();

                // Ids above 0 filter by category; 0 or below, such as the -1 entry, use the whole
                // item list.
                if (_categoryId > 0)
                {
                    itemList = listItemData.Where(x => x.CategoryId == _categoryId).ToList();

                }
                else
                {
                    itemList = listItemData;
                }

                // Rounds the page count up; a page size of 0 makes this decimal division throw,
                // and the catch below reports it.
                int pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(itemList.Count) / pageData.PageSize));
                m_pagecnt = pageCount;
                m_allcnt = itemList.Count();
                if ((pageData.PageIndex * pageData.PageSize) < itemList.Count)
                {
                    // Takes up to one page from the page's first index: with 25 items, 12 per
                    // page, page 2 starts at 24 and takes min(12, 1) = 1 item.
                    List<ItemData> folderListRange = itemList.GetRange(pageData.PageIndex * pageData.PageSize, ((itemList.Count - (pageData.PageIndex * pageData.PageSize)) > pageData.PageSize ? pageData.PageSize : (itemList.Count - (pageData.PageIndex * pageData.PageSize))));
                    m_pageData.Data = folderListRange;
                }
                else
                    m_pageData.Data = itemList;

                this.ShowItems(_action);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("ChooseList1:[{0}]", ex.Message), GLogEnum.Exception);
                MessageBox.Show("ChooseList1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards to SellAssistor with the same arguments and returns its result unchanged.
        /// </summary>
        private SQLResult<bool> SelectSaleStatus(ItemData _itemData, int _sellQuantity, bool _isIgnoreSaleState=false)
        {
            return SellAssistor.SelectSaleStatus(_itemData, _sellQuantity, _isIgnoreSaleState);
        }

        /// <summary>
        /// An error message from the proxy is logged, shown and returned. An exception is turned
        /// into ErrMessage the same way, so callers only have to check ErrMessage.
        /// </summary>
        private SQLResult<bool> UpdateSaleStatus(ItemData _itemData, string _value)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                result = this.itemProxy.UpdateDisabledState(_itemData, _value);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("ChooseList4:[{0}]", result.ErrMessage), GLogEnum.Exception);
                    MessageBox.Show("ChooseList4:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("ChooseList3:[{0}]", ex.Message), GLogEnum.Exception);
                MessageBox.Show("ChooseList3:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Pick from the search popup: a real item goes to the cart and is logged. The search text
        /// is cleared and the badges and view are refreshed even when nothing was picked.
        /// </summary>
        public void wsSearch_afterSelect(object sender, object _data)
        {
            ItemData itemData = _data as ItemData;
            if (itemData != null)
            {
                GLog.Instance.WriteLog(string.Format("搜索框添加菜品[{0}/{1}]代号[{2}]", itemData.ItemId, itemData.ItemName, itemData.ItemCode), GLogEnum.Operation);
                this.SelectItemData(itemData);
            }
            this.ClearSearchText();
            mainForm.chooseView.chooseList.RefreshsingData();
            mainForm.chooseView.Refresh();
        }

        /// <summary>
        /// Empty text with all-search off hides the clear button and reloads the current category
        /// from page 0. All-digit text is left alone, so ItemEnter can match it as a code. Any
        /// other text, including empty text when all-search is on, shows the clear button and
        /// filters the list.
        /// </summary>
        public void wsSearch_textChanged(object sender, object _data)
        {
            mainForm.CurDg = "1";
            string _searchText = this.wsSearch.TextBox.Text;

            if (string.IsNullOrEmpty(_searchText) && (!this.allsearch.Value))
            {
                this.btnCleanTextBox.Visible = false;
                this.SelectItems("category-afterSelect", m_currentCategory.CategoryId);
                this.m_lastCategoryId = m_currentCategory.CategoryId;
            }
            else
            {
                if (Regex.Match(_searchText, @"^-?[0-9]\d*$").Success)
                {
                    return;
                }
                this.btnCleanTextBox.Visible = true;
                this.SelectItemList(_searchText);
            }
        }

        /// <summary>
        /// Needs a configured prefix found anywhere in the text, a length over 11, and a barcode
        /// that HandleBarcode accepted. The item is added to the cart as part of that check.
        /// IndexOf with an empty prefix returns 0, so the separate empty check is what turns it
        /// away.
        /// </summary>
        private bool IsBarScale(string text)
        {
            BarScaleProxy barproxy = new BarScaleProxy();
            string _prefix = barproxy.BarCodePrefix;
            if (text.IndexOf(_prefix) > -1 && _prefix != "" && text.Length > 11 && this.HandleBarcode(barproxy, text))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-reads the code-pay flag on each call. Input must be at least 18 digits. The first
        /// prefix group also needs 16 to 24 characters, which after the earlier check means 18 to
        /// 24. The second group has no upper length limit. Any match is returned as "SXP"; e.g. 18
        /// digits starting "13" return true with that code.
        /// </summary>
        public bool IsPaymentBarcode(string inputText, out string paymentCode)
        {
            paymentCode = "";
            otherSettingProxy.GetCodePayOpen();
            if (otherSettingProxy.CodePayOpen)
            {
                if (string.IsNullOrEmpty(inputText) || inputText.Length < 18)
                    return false;
                Regex regex1 = new Regex(@"^[0-9]*$");
                if (!regex1.IsMatch(inputText))
                    return false;

                if (inputText.StartsWith("25") || inputText.StartsWith("26") || inputText.StartsWith("27") || inputText.StartsWith("28") || inputText.StartsWith("29") || inputText.StartsWith("30"))
                {
                    if (inputText.Length >= 16 && inputText.Length <= 24)
                        paymentCode = "ZFB";
                }

                string[] wxFirstCode = { "10", "11", "12", "13", "14", "15" };

                if (inputText.Length > 2 && wxFirstCode.Contains(inputText.Substring(0, 2)))
                    paymentCode = "WX";

                if (!string.IsNullOrEmpty(paymentCode))
                    paymentCode = "SXP";
                else
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Lays out the search popup at 535×365 with six read-only columns: row number, code,
        /// mnemonic, name, price with one decimal, and a filler column that takes the remaining
        /// width.
        /// </summary>
        public void InitSearchPopupForm(Form _dialog, DataGridView _grid)
        {
            _dialog.Width = 535;
            _dialog.Height = 365;

            DataGridViewEx dataGrid = _grid as DataGridViewEx;

            //Init DataGrid
            dataGrid.Columns.Clear();
            dataGrid.CrossColumns.Clear();
            dataGrid.VirtualMode = true;
            dataGrid.AllowUserToAddRows = false;
            dataGrid.AutoGenerateColumns = false;
            dataGrid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10);
            dataGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            dataGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGrid.ColumnHeadersHeight = 30;
            dataGrid.ColumnHeaderRowCount = 1;
            dataGrid.CrossColumns.Clear();
            dataGrid.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGrid.Font = new System.Drawing.Font("微软雅黑", 12);

            //Init DataGridColumns
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = "行号";
            col.Name = "RecNo";
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.Width = 50;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.ValueType = typeof(string);
            col.ReadOnly = true;
            dataGrid.CrossColumns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "编号";
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.MinimumWidth = 75;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.ValueType = typeof(string);
            col.DataPropertyName = "ItemCode";
            col.ReadOnly = true;
            dataGrid.CrossColumns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "拼音码";
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.MinimumWidth = 75;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.ValueType = typeof(string);
            col.DataPropertyName = "Mnemonic";
            col.ReadOnly = true;
            dataGrid.CrossColumns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "品名";
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.MinimumWidth = 90;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.ValueType = typeof(string);
            col.DataPropertyName = "ItemName";
            col.ReadOnly = true;
            dataGrid.CrossColumns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "价格";
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.DefaultCellStyle.Format = "N1";
            col.MinimumWidth = 70;
            col.Width = 75;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.ValueType = typeof(string);
            col.DataPropertyName = "PriceData.RetailPrice";
            col.ReadOnly = true;
            dataGrid.CrossColumns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "";
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.MinimumWidth = 20;
            col.Width = 20;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.ValueType = typeof(string);
            col.ReadOnly = true;
            dataGrid.CrossColumns.Add(col);
            dataGrid.CreateStyleColumns();
        }


        public void SetFocus()
        {
            this.wsSearch.TextBox.Focus();
        }

        /// <summary>
        /// Clearing the text raises wsSearch_textChanged, which can reload the grid; the dispose
        /// check keeps this from running on a disposed control.
        /// </summary>
        public void ClearSearchText()
        {
            if (this != null && !this.Disposing && !this.IsDisposed)
            {
                this.wsSearch.TextBox.Text = "";
                this.wsSearch.TextBox.Focus();
            }
        }

        /// <summary>
        /// Parses a scale barcode into an item code, a quantity and an amount. Parse errors are
        /// shown and return false; an unknown code returns false. A barcode with only an amount
        /// gets its quantity from amount ÷ retail price, e.g. 12.60 / 25.20 = 0.5. Exceptions,
        /// including a zero price, are shown and return false.
        /// </summary>
        private bool HandleBarcode(BarScaleProxy barproxy, string _inputtext)
        {
            string freshItemNo = string.Empty;
            decimal DealQty = 0;
            decimal DealMny = 0;
            try
            {
                SQLResult<bool> parseresult = barproxy.ParseBarcode(_inputtext, ref freshItemNo, ref DealQty, ref DealMny);

                if (!string.IsNullOrEmpty(parseresult.ErrMessage))
                {
                    SysUIAssistor.ShowPromptWithOffset(parseresult.ErrMessage, "", 30, null, true);
                    return false;
                }
                if (parseresult.Data)
                {
                    //根据bar_code 获取菜品重量
                    List<ItemData> item = new List<ItemData>();
                    item = listItemData.Where(x => x.ItemCode == freshItemNo.Trim()).ToList();
                    if (item != null && item.Count > 0)
                    {
                        ItemData _item = item[0];
                        decimal dealqty = DealQty;
                        if (DealQty <= 0 && DealMny > 0)
                        {
                            dealqty = DealMny / _item.PriceData.RetailPrice;
                        }

                        // When IsWeightCode is false, the quantity is rounded to AccuracyWeight
                        // places, or to 3 when that is 0 or less, e.g. 0.45678 becomes 0.457.
                        if (!barproxy.IsWeightCode)
                        {
                            int AccuracyWeight = Convert.ToInt32(barproxy.AccuracyWeight);

                            if (AccuracyWeight > 0)
                            {
                                dealqty = Math.Round(dealqty, AccuracyWeight);
                            }
                            else//这里是特殊的，如果没设置默认保留3位小数
                            {
                                dealqty = Math.Round(dealqty, 3);
                            }
                        }
                        GLog.Instance.WriteLog(string.Format("搜索框添加扫条形码[{3}]菜品[{0}/{1}]代号[{2}]金额[{4}]数量[{5}]", _item.ItemId, _item.ItemName, _item.ItemCode, _inputtext, DealMny.ToString("0.#####"), dealqty.ToString("0.#####")), GLogEnum.Operation);
                        SaleItemData selectItemData = SaleOrderTool.CreateSaleItemData(_item, dealqty);

                        // The cart line needs an order to belong to, so one is created first when
                        // none exists.
                        if (this.mainForm.Bean.SaleOrder == null)
                        {
                            this.mainForm.Bean.CreateInitOrder();
                        }

                        // When IsWeightCode is false, the line's sale and original amounts are set
                        // to the barcode amount rather than left to the line.
                        if (!barproxy.IsWeightCode)
                        {
                            selectItemData.SaleAmount = DealMny;
                            selectItemData.OriginalAmount = DealMny;
                        }

                        view.cart.AddItem(selectItemData);

                    }
                    else
                    {
                        return false;
                    }
                }

                return parseresult.Data;
            }
            catch (Exception er)
            {
                SysUIAssistor.ShowErrorMessage(er.Message);
            }
            return false;
        }

        /// <summary>
        /// When no items are cached, the item service is queried with the text. Otherwise items
        /// whose code, name, mnemonic or auxiliary code contain the text are kept; blank text keeps
        /// all items. Every match is bound at once, without paging, and replaces m_pageData.Data.
        /// </summary>
        private void SelectItemList(string _searchText)
        {
            try
            {
                List<ItemData> itemData = new List<ItemData>();
                if (this.listItemData == null || this.listItemData.Count < 1)
                {
                    ItemQuery _query = new ItemQuery()
                    {
                        TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                        SearchText = _searchText,
                        IsAttachChildItem = "1",
                        IsAttachProperty = "1"
                    };
                    SQLResult<List<ItemData>> result = itemProxy.Select(_query);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                        return;
                    }
                    itemData = result.Data;
                }
                else if (!string.IsNullOrWhiteSpace(_searchText))
                {
                    itemData = listItemData.Where(x => x.ItemCode.Contains(_searchText) || x.ItemName.Contains(_searchText)
                        || x.Mnemonic.Contains(_searchText) || x.AuxiliaryCode.Contains(_searchText)).ToList();
                }
                else
                {
                    itemData = listItemData.ToList();
                }
                this.m_pageData.Data = itemData;
                this.dg.SetListViewSource<ItemData>(itemData, this.dg.Columns.Count);
                SetEnabled(true);
            }
            catch (Exception er)
            {
                SysUIAssistor.ShowErrorMessage(er.Message);
                return;
            }
        }

        /// <summary>
        /// Returns whether the cart accepted the item; exceptions are shown and count as not added.
        /// </summary>
        private bool SelectItemData(ItemData _itemData)
        {
            try
            {
                return this.view.cart.AddItem(_itemData);
            }
            catch (Exception er1)
            {
                SysUIAssistor.ShowErrorMessage(er1.Message);
                return false;
            }
        }

        public void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard)
        {
            SysUIAssistor.SetKeyboardStyle(_keyBoard, true);
        }

        /// <summary>
        /// Moves the current tile with the arrow keys; Up and Down repaint the grid, and the page
        /// keys go to the grid. Enabled states are reapplied after every key.
        /// </summary>
        public void ProcessKey(Keys keyCodee)
        {
            switch (keyCodee)
            {
                case Keys.Up:
                    this.PreRow();
                    this.dg.Refresh();
                    break;
                case Keys.Down:
                    this.NextRow();
                    this.dg.Refresh();
                    break;
                case Keys.Left:
                    this.LeftRow();
                    break;
                case Keys.Right:
                    this.RightRow();
                    break;
                case Keys.PageUp:
                    this.dg.PageUp();
                    break;
                case Keys.PageDown:
                    this.dg.PageDown();
                    break;
            }
            SetEnabled(true);
        }

        /// <summary>
        /// Keeps the column when moving up, clamped to the last cell index in the current row; on
        /// the top row it does nothing.
        /// </summary>
        public void PreRow()
        {
            if (this.dg.CurrentCell.RowIndex == 0)
            {
                return;
            }
            else
            {
                int _colindex = this.dg.CurrentCell.ColumnIndex;
                if (_colindex > this.dg.CurrentRow.Cells.Count - 1)
                {
                    _colindex = this.dg.CurrentRow.Cells.Count - 1;
                }
                this.dg.CurrentCell = this.dg[_colindex, this.dg.CurrentCell.RowIndex - 1];
            }
        }

        /// <summary>
        /// Counts the filled cells at the start of the next row and clamps the column to them: if
        /// the last row holds 2 items and the cursor is in column 3, it lands in column 1. On the
        /// last row it does nothing.
        /// </summary>
        public void NextRow()
        {
            int nextcolumns = 0;
            int nowcolumns = 0;
            if (this.dg.CurrentCell.RowIndex < this.dg.Rows.Count - 1)
            {
                for (int i = 0; i < this.dg.Rows[this.dg.CurrentCell.RowIndex + 1].Cells.Count; i++)
                {
                    if (this.dg.Rows[this.dg.CurrentCell.RowIndex + 1].Cells[i].Value == null)
                    {
                        break;
                    }
                    else
                    {
                        nextcolumns = nextcolumns + 1;
                    }
                }

                nowcolumns = this.dg.CurrentCell.ColumnIndex;

                if ((nextcolumns - 1) < nowcolumns)
                {
                    nowcolumns = nextcolumns - 1;
                }

                this.dg.CurrentCell = this.dg[nowcolumns, this.dg.CurrentCell.RowIndex + 1];
            }
        }

        /// <summary>
        /// Moves right only when the next column in this row holds an item, so the cursor never
        /// lands on the empty cells after the last tile.
        /// </summary>
        public void RightRow()
        {
            int nextcolumns = 0;
            int nowcolumns = 0;

            nowcolumns = this.dg.CurrentCell.ColumnIndex;

            for (int i = 0; i < this.dg.CurrentRow.Cells.Count; i++)
            {
                if (this.dg.CurrentRow.Cells[i].Value == null)
                {
                    break;
                }
                else
                {
                    nextcolumns = nextcolumns + 1;
                }
            }

            if ((nowcolumns + 1) < nextcolumns)
            {
                this.dg.CurrentCell = this.dg[nowcolumns + 1, this.dg.CurrentCell.RowIndex];
            }
        }

        public void LeftRow()
        {
            int nowcolumns = 0;

            nowcolumns = this.dg.CurrentCell.ColumnIndex;

            if ((nowcolumns - 1) >= 0)
            {
                this.dg.CurrentCell = this.dg[nowcolumns - 1, this.dg.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// Saves the all-search toggle as 1 or 0; OnLoad and wsSearch_textChanged depend on it.
        /// </summary>
        private void allsearch_Click(object sender, EventArgs e)
        {
            int i = 0;
            if (allsearch.Value)
            {
                i = 1;
            }
            this.otherSettingProxy.SetAllSearch(i);
        }

        private void bannerFooter_Click(object sender, EventArgs e)
        {
            if (this.mainForm.chooseView.cart.cartList.frmoptions != null && this.mainForm.chooseView.cart.cartList.frmoptions.Visible == true)
            {
                this.mainForm.chooseView.cart.cartList.frmoptions.Visible = false;
            }
        }

        private void btn_MouseEnter(object sender, EventArgs e)
        {
            RoundLabel btn = sender as RoundLabel;
            if (btn == null) return;
            btn.ForColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Restores each button's designer colour: the temporary-item button its own, the paging
        /// buttons a shared one.
        /// </summary>
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            RoundLabel btn = sender as RoundLabel;
            if (btn == null) return;

            string btnName = btn.Name;
            if (btnName == "btnTempItem")
            {
                btn.ForColor = Color.FromArgb(255, 195, 0);
            }
            else
            {
                btn.ForColor = Color.FromArgb(232, 233, 238);
            }

        }
        #endregion

        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of a 570×520 control: a 50-pixel category strip, then a work panel with
        /// the 570×406 grid above a 64-pixel footer holding the search box, keyboard icon,
        /// all-search toggle and buttons. SetGridStyle replaces several grid settings at runtime,
        /// such as the grid view mode and header rows, and InitFace moves or resizes the footer
        /// controls for the screen width.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseList));
            this.bannerTop = new System.Windows.Forms.Panel();
            this.navigatecc = new System.Windows.Forms.Panel();
            this.navigator = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.allsearch = new Microsoft.WinControls.Default.CheckIconEx();
            this.btnCleanTextBox = new System.Windows.Forms.Label();
            this.keyBoardQuery = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.wsSearch = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.btnPrevious = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnNext = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.btnTempItem = new Evmetor.Client.WinApps.POS.SysBase.Com.RoundLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bannerTop.SuspendLayout();
            this.navigatecc.SuspendLayout();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.bannerTop.Controls.Add(this.navigatecc);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Padding = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.bannerTop.Size = new System.Drawing.Size(570, 50);
            this.bannerTop.TabIndex = 1;
            this.bannerTop.Click += new System.EventHandler(this.buttons_click);
            // 
            // navigatecc
            // 
            this.navigatecc.BackColor = System.Drawing.Color.White;
            this.navigatecc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.navigatecc.Controls.Add(this.navigator);
            this.navigatecc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigatecc.Location = new System.Drawing.Point(4, 1);
            this.navigatecc.Margin = new System.Windows.Forms.Padding(0);
            this.navigatecc.Name = "navigatecc";
            this.navigatecc.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.navigatecc.Size = new System.Drawing.Size(562, 48);
            this.navigatecc.TabIndex = 3;
            // 
            // navigator
            // 
            this.navigator.ArrowStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollArrowStyle.Image;
            this.navigator.ArrowWidth = 40;
            this.navigator.BackColor = System.Drawing.Color.White;
            this.navigator.BorderColor = System.Drawing.Color.Transparent;
            this.navigator.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.More;
            this.navigator.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.LeftTop = 16;
            this.navigator.ChildProperties.ArcArgsData.RightBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.RightTop = 16;
            this.navigator.ChildProperties.ArcArgsData.Shape = null;
            this.navigator.ChildProperties.ArrowBottomOffset = 0;
            this.navigator.ChildProperties.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.navigator.ChildProperties.ArrowHeight = 15;
            this.navigator.ChildProperties.ArrowLefOffset = 15;
            this.navigator.ChildProperties.ArrowRigthOffset = -30;
            this.navigator.ChildProperties.ArrowTopOffset = 0;
            this.navigator.ChildProperties.ArrowWidth = 20;
            this.navigator.ChildProperties.BackColor = System.Drawing.Color.WhiteSmoke;
            this.navigator.ChildProperties.BorderColor = System.Drawing.Color.DarkGray;
            this.navigator.ChildProperties.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.navigator.ChildProperties.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Center;
            this.navigator.ChildProperties.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Top;
            this.navigator.ChildProperties.Height = 300;
            this.navigator.ChildProperties.ItemForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.navigator.ChildProperties.ItemPadding = new System.Windows.Forms.Padding(10);
            this.navigator.ChildProperties.LinkControl = null;
            this.navigator.ChildProperties.OffsetBottom = 0;
            this.navigator.ChildProperties.OffsetLeft = 0;
            this.navigator.ChildProperties.OffsetRight = 0;
            this.navigator.ChildProperties.OffsetTop = 0;
            this.navigator.ChildProperties.Opacity = 1D;
            this.navigator.ChildProperties.ShadowColor = System.Drawing.Color.FromArgb(254, 100, 88);
            this.navigator.ChildProperties.ShadowWidth = 0;
            this.navigator.ChildProperties.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.navigator.ChildProperties.Width = 450;
            this.navigator.DataSource = null;
            this.navigator.DisabledImageColor = System.Drawing.Color.FromArgb(60, 100, 100, 100);
            this.navigator.DisplayMember = null;
            this.navigator.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.Text;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.Default;
            this.navigator.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.navigator.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.navigator.ItemBackColor = System.Drawing.Color.White;
            this.navigator.ItemForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.navigator.ItemPaddingSpace = 7;
            this.navigator.Location = new System.Drawing.Point(8, 3);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.navigator.Name = "navigator";
            this.navigator.Padding = new System.Windows.Forms.Padding(1);
            this.navigator.SelectedItemBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.navigator.SelectedItemForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.navigator.Size = new System.Drawing.Size(544, 40);
            this.navigator.TabIndex = 1;
            this.navigator.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.navigator.ValueMember = null;
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Controls.Add(this.bannerFooter);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 50);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(570, 470);
            this.bannerWork.TabIndex = 2;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.FromArgb(255, 252, 225);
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
            this.dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersVisible = false;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Default;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDefaultCell = true;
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
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new System.Drawing.Size(570, 406);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(10, 10, 10);
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.GridView;
            this.dg.VirtualMode = true;
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.bannerFooter.Controls.Add(this.allsearch);
            this.bannerFooter.Controls.Add(this.btnCleanTextBox);
            this.bannerFooter.Controls.Add(this.keyBoardQuery);
            this.bannerFooter.Controls.Add(this.wsSearch);
            this.bannerFooter.Controls.Add(this.btnPrevious);
            this.bannerFooter.Controls.Add(this.btnNext);
            this.bannerFooter.Controls.Add(this.btnTempItem);
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 406);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(570, 64);
            this.bannerFooter.TabIndex = 25;
            this.bannerFooter.Click += new System.EventHandler(this.bannerFooter_Click);
            // 
            // allsearch
            // 
            this.allsearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("allsearch.BackgroundImage")));
            this.allsearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.allsearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.allsearch.Location = new System.Drawing.Point(362, 17);
            this.allsearch.Margin = new System.Windows.Forms.Padding(4);
            this.allsearch.Name = "allsearch";
            this.allsearch.Size = new System.Drawing.Size(55, 29);
            this.allsearch.TabIndex = 202;
            this.toolTip1.SetToolTip(this.allsearch, "纯扫码模式");
            this.allsearch.Value = true;
            this.allsearch.Visible = false;
            this.allsearch.Click += new System.EventHandler(this.allsearch_Click);
            // 
            // btnCleanTextBox
            // 
            this.btnCleanTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCleanTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCleanTextBox.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.关闭;
            this.btnCleanTextBox.Location = new System.Drawing.Point(280, 20);
            this.btnCleanTextBox.Name = "btnCleanTextBox";
            this.btnCleanTextBox.Size = new System.Drawing.Size(20, 20);
            this.btnCleanTextBox.TabIndex = 201;
            this.btnCleanTextBox.Visible = false;
            this.btnCleanTextBox.Click += new System.EventHandler(this.buttons_click);
            // 
            // keyBoardQuery
            // 
            this.keyBoardQuery.BackColor = System.Drawing.Color.Gainsboro;
            this.keyBoardQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardQuery.BackgroundImage")));
            this.keyBoardQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardQuery.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.keyBoardQuery.IsDisabledHideKey = false;
            this.keyBoardQuery.IsEnterAsTab = false;
            this.keyBoardQuery.IsFocused = false;
            this.keyBoardQuery.IsSelectTextWhenEnter = false;
            this.keyBoardQuery.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardQuery.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardQuery.KeyboardOffsetX = -260;
            this.keyBoardQuery.KeyboardOffsetY = 0;
            this.keyBoardQuery.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardQuery.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardQuery.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.Full;
            this.keyBoardQuery.KeyBorderColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.keyBoardQuery.KeyBorderIndent = 2;
            this.keyBoardQuery.KeyBorderRadius = 16;
            this.keyBoardQuery.KeyClickBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.keyBoardQuery.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardQuery.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardQuery.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardQuery.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardQuery.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardQuery.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardQuery.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardQuery.KeyForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.keyBoardQuery.KeyMoneyBackColor = System.Drawing.Color.Linen;
            this.keyBoardQuery.KeyMoneyForeColor = System.Drawing.Color.FromArgb(255, 100, 89);
            this.keyBoardQuery.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardQuery.KeySpace = 2;
            this.keyBoardQuery.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardQuery.LinkControl = null;
            this.keyBoardQuery.Location = new System.Drawing.Point(308, 12);
            this.keyBoardQuery.LocationReferForm = null;
            this.keyBoardQuery.Margin = new System.Windows.Forms.Padding(4);
            this.keyBoardQuery.Name = "keyBoardQuery";
            this.keyBoardQuery.Radius = 8;
            this.keyBoardQuery.Size = new System.Drawing.Size(54, 38);
            this.keyBoardQuery.TabIndex = 200;
            // 
            // wsSearch
            // 
            this.wsSearch.BackColor = System.Drawing.Color.White;
            this.wsSearch.Binder.DisplayMember = null;
            this.wsSearch.Binder.ListName = null;
            this.wsSearch.Binder.TailMemeber = null;
            this.wsSearch.Binder.ValueMemeber = null;
            this.wsSearch.BorderColor = System.Drawing.Color.Silver;
            this.wsSearch.Config = null;
            this.wsSearch.Data = null;
            this.wsSearch.DelaySearchSpan = 250;
            this.wsSearch.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Top;
            this.wsSearch.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.wsSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.wsSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.wsSearch.EnterText = "222333";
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
            this.wsSearch.Location = new System.Drawing.Point(4, 12);
            this.wsSearch.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.wsSearch.Name = "wsSearch";
            this.wsSearch.NoFoundPrompt = null;
            this.wsSearch.Padding = new System.Windows.Forms.Padding(7, 14, 5, 14);
            this.wsSearch.PreviousText = "";
            this.wsSearch.PreviousValue = "";
            this.wsSearch.Prompt = null;
            this.wsSearch.Radius = 16;
            this.wsSearch.ReadOnly = false;
            this.wsSearch.SearchHandler = null;
            this.wsSearch.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.Manual;
            this.wsSearch.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.DropDown;
            this.wsSearch.SelectForm = null;
            this.wsSearch.Size = new System.Drawing.Size(304, 36);
            this.wsSearch.TabIndex = 147;
            this.wsSearch.tag = null;
            this.wsSearch.Value = "";
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.White;
            this.btnPrevious.BorderLableColor = System.Drawing.Color.White;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.FontColor = System.Drawing.Color.Black;
            this.btnPrevious.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Location = new System.Drawing.Point(423, 10);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.PaintImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
            this.btnPrevious.Radian = 12;
            this.btnPrevious.Size = new System.Drawing.Size(69, 40);
            this.btnPrevious.TabIndex = 63;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.ViewWay = Evmetor.Client.WinApps.POS.SysBase.Com.ImageView.WayView.Image;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            this.btnPrevious.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnPrevious.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.White;
            this.btnNext.BorderLableColor = System.Drawing.Color.White;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.FontColor = System.Drawing.Color.Black;
            this.btnNext.ForColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(495, 10);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.PaintImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
            this.btnNext.Radian = 12;
            this.btnNext.Size = new System.Drawing.Size(71, 40);
            this.btnNext.TabIndex = 24;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.ViewWay = Evmetor.Client.WinApps.POS.SysBase.Com.ImageView.WayView.Image;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            this.btnNext.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnNext.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // btnTempItem
            // 
            this.btnTempItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTempItem.BackColor = System.Drawing.Color.White;
            this.btnTempItem.BorderLableColor = System.Drawing.Color.White;
            this.btnTempItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTempItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTempItem.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTempItem.FontColor = System.Drawing.Color.Black;
            this.btnTempItem.ForColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnTempItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnTempItem.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.time;
            this.btnTempItem.Location = new System.Drawing.Point(345, 10);
            this.btnTempItem.LocationView = Evmetor.Client.WinApps.POS.SysBase.Com.ImageView.LocationView.Left;
            this.btnTempItem.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnTempItem.Name = "btnTempItem";
            this.btnTempItem.PaintImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.time;
            this.btnTempItem.Radian = 12;
            this.btnTempItem.Size = new System.Drawing.Size(75, 40);
            this.btnTempItem.TabIndex = 62;
            this.btnTempItem.Tag = "seat";
            this.btnTempItem.Text = "临时菜";
            this.btnTempItem.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTempItem.ViewWay = Evmetor.Client.WinApps.POS.SysBase.Com.ImageView.WayView.ImageText;
            this.btnTempItem.Click += new System.EventHandler(this.buttons_click);
            this.btnTempItem.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.btnTempItem.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // ChooseList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.Name = "ChooseList";
            this.Size = new System.Drawing.Size(570, 520);
            this.bannerTop.ResumeLayout(false);
            this.navigatecc.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
