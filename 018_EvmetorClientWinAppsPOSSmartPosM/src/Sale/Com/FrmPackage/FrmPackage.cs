/*
 * Lets the user pick the child items of a sale line, which come in selection groups, and writes
 * the choices back onto that line. On load, InitFace hooks the Enter/Esc keys and the callbacks of
 * tabsProperties and gs, and ShowData passes the SaleItemData to the processor for display.
 * Picking a tab shows that group's children, and each item click refreshes the summary.
 * GetPropertyConfig, SetPropertyItem_Content and the content, style and title handlers decide how
 * groups and items are drawn, sharing m_currentGroup and m_lastGroupTitle. Confirming checks that
 * every group's checked quantity equals its SelectQty, then rebuilds the line's ChildItems, adds
 * the surcharges to its prices and closes with OK; cancelling closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.GroupSelect;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index;
using Evmetor.Client.WinApps.POS.SmartLog;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.FrmPackage
{
    public partial class FrmPackage : FlatDialogBase
    {
        #region 变量
        FrmMain mainForm;
        ChooseView view;
        FrmPackageProcessor processor;
        /// <summary>
        /// Group of the tab checked last; SetGroupTitle reads its Id, so a tab must have been
        /// checked before group titles are drawn.
        /// </summary>
        ItemPackageGroupData m_currentGroup;
        private Font m_titleFont = new Font("微软雅黑", 12, FontStyle.Bold);
        private Font m_tailFont = new Font("微软雅黑", 11, FontStyle.Regular);
        private Font m_smallFont = new Font("微软雅黑", 10, FontStyle.Regular);
        private Font m_indexFont = new Font("微软雅黑", 10, FontStyle.Bold);
        /// <summary>
        /// Created lazily on first use in SetPropertyItem_Content from gs's font family, then
        /// reused by every later configuration.
        /// </summary>
        private Font m_priceFont;
        private Font m_countFont;
        /// <summary>
        /// Name of the group titled last by SetGroupTitle; SetGroupStyle compares against it to
        /// decide whether a group gets a top gap. An empty value means no group has been titled
        /// since the last tab change.
        /// </summary>
        private string m_lastGroupTitle = string.Empty;
        #endregion

        #region 属性
        public SaleItemData SaleItemData { get; set; }

        public string DefaultPropertyCode { get; set; }
        #endregion

        #region 构造方法

        /// <summary>
        /// _defaultPropertyCode is only stored in DefaultPropertyCode; nothing in this form reads
        /// it back.
        /// </summary>
        public FrmPackage(FrmMain _mainForm, ChooseView _view, string _defaultPropertyCode = "all")
        {
            mainForm = _mainForm;
            view = _view;
            DefaultPropertyCode = _defaultPropertyCode;

            // Must run before the processor is built below, because the processor is handed this
            // form and the designer controls only exist after this call.
            InitializeComponent();

            IsShowCloseButton = false;
            processor = new FrmPackageProcessor(this, new SmartPosPro.Proxy.BaseInfo.Item.ItemProxy());
        }

        #endregion

        #region 事件处理

        #region 窗体级事件

        protected override void OnLoad(EventArgs e)
        {
            // InitFace has to run before ShowData so that the tab and gs callbacks are in place
            // when the processor first fills them; the summary is then shown for the loaded state.
            base.OnLoad(e);
            base.OnSizeChanged(e);

            InitFace();

            ShowData(SaleItemData);

            processor.ShowSummary();
        }

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the window and all its children bottom to top with
        /// double buffering, which keeps the owner-drawn controls from flickering while they
        /// repaint.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // turn on WS_EX_COMPOSITED
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Form.OnActivated is what raises the Activated event, so overriding it with an empty body
        /// means no Activated handlers run for this form.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }
        /// <summary>
        /// Gets key events from the whole dialog because InitFace sets KeyPreview. Enter runs the
        /// same Save as the confirm button, and Esc sets DialogResult to Cancel, which closes a
        /// modal dialog.
        /// </summary>
        void form_keyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    Save();
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }
        #endregion

        #region 内部控件级事件
        /// <summary>
        /// Clearing m_lastGroupTitle makes the first group shown for the new tab start with no top
        /// gap in SetGroupStyle.
        /// </summary>
        void tabs_afterChecked(object sender, EventArgs e)
        {
            m_lastGroupTitle = string.Empty;
            // The tab items' data are ItemPackageGroupData objects; any other object turns into
            // null here and is passed on to the processor as null.
            ItemPackageGroupData group = tabsProperties.GetCurrentData<Object>() as ItemPackageGroupData;
            m_currentGroup = group;
            processor.ShowChild(group);
            SetEnabled();
        }

        void gs_afterChecked(object sender, EventArgs e)
        {
            processor.ShowSummary();
        }

        private void gsicc_scroll(object sender, ScrollEventArgs e)
        {
            gs.Refresh();
        }
        /// <summary>
        /// Every button is routed here and told apart by its Name string, so renaming a control in
        /// the designer silently stops its case from matching. The click is logged with the
        /// control's name and text before it is handled.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.SaleLog);
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    gs.PageUp();
                    break;
                case "btnNext":
                    gs.PageDown();
                    break;
                case "btnClear":
                    ClearCheckedItems();
                    break;
                case "btnConfirm":
                    Save();
                    break;
                case "btnClose":
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }

            // Runs after every button, including paging and clearing, so the previous and next
            // buttons match the page position gs now reports.
            SetEnabled();
        }
        #endregion

        #endregion

        #region 公共方法
        #region 数据呈现

        /// <summary>
        /// The title label shows the line's item name. The processor's Bean is initialised with the
        /// sale line before the item data is shown, so the Bean already holds the line when display
        /// starts.
        /// </summary>
        public void ShowData(SaleItemData _saleItemData)
        {
            lblTitle.Text = _saleItemData.ItemName;

            processor.Bean.InitSaleData(_saleItemData);

            processor.ShowData(_saleItemData.ItemData);
            SetEnabled();
        }
        #endregion

        /// <summary>
        ///  动态调整属性类宽度和高度
        /// </summary>
        public void ReLocation_tabs()
        {
            // Nothing to resize when the tab strip has no item controls or is not placed in a
            // parent yet.
            if (tabsProperties.Controls == null || tabsProperties.Controls.Count == 0 || tabsProperties.Parent == null)
            { return; }

            //开始处理
            Control.ControlCollection nodes = tabsProperties.Controls;
            // When the last item control sits below the strip's own Y, both the strip and its
            // parent grow to reach its bottom edge. For example, a last item at Y 70 with height
            // 55 sets both heights to 125; when it does not sit lower, the heights stay as they
            // are.
            if (nodes[nodes.Count - 1].Location.Y > tabsProperties.Location.Y)
            {
                tabsProperties.Parent.Height = tabsProperties.Height = nodes[nodes.Count - 1].Location.Y + nodes[nodes.Count - 1].Height;
            }
        }
        #endregion

        #region 私有方法

        #region 数据呈现

        #region 界面初始化

        void InitFace()
        {
            // KeyPreview sends key events to the form before the focused control, which form_keyUp
            // needs for Enter and Esc to work anywhere in the dialog.
            KeyPreview = true;
            this.KeyUp += new KeyEventHandler(form_keyUp);

            //设置属性组
            tabsProperties.DisplayMember = "Name";
            tabsProperties.ValueMember = "Id";
            tabsProperties.AfterChecked = new EventHandler(tabs_afterChecked);

            //属性值列表 
            gs.GetGroupConfigHandler = new GetGroupSelectConfigHandler(GetPropertyConfig);
            gs.SetGroupHandler = new SetControlPropertiesHandler(SetGroupStyle);
            gs.SetGroupTitleHandler = new SetControlPropertiesHandler(SetGroupTitle);
            gs.GetItemContentHandler = new GetRichItemContentHandler(GetPropertyItemContentHandler);
            gs.AfterItemClick = new EventHandler(gs_afterChecked);

            // Centres the dialog horizontally over the main form and puts it a sixth of the spare
            // height down. For example, a 1280 by 1024 main form at (0,0) and a 1024 by 768 dialog
            // give X = 256 / 2 = 128 and Y = 256 / 6 = 42, using integer division.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(mainForm.Location.X + (mainForm.Size.Width - this.Size.Width) / 2, mainForm.Location.Y + (mainForm.Size.Height - this.Size.Height) / 6);
        }
        #endregion

        #region 数据配置
        /// <summary>
        /// 获得属性配置数据
        /// </summary>
        GroupConfig GetPropertyConfig(object _data)
        {
            // Builds the display configuration for one ItemPackageGroupData. Its items come from
            // the group's ChildItems, and each item's checked state is read and written through
            // the item's Checked member as "1" or "0", the same values ValidateData tests.
            ItemPackageGroupData propertyData = _data as ItemPackageGroupData;

            GroupConfig cfg = new GroupConfig();
            cfg.ItemDataSourceMember = "ChildItems";
            cfg.IsAllowEmpty = true;
            cfg.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            //分组配置
            SetGroupConfig_Special(propertyData, cfg);

            //---------------------------------------------------------
            #region 设置Header信息
            cfg.HeaderStyle.TitlePadding = new System.Windows.Forms.Padding(2, 14, 0, 2);
            cfg.HeaderStyle.TitleFont = m_titleFont;
            cfg.HeaderStyle.DisplayMember = "Name";
            cfg.HeaderStyle.OwnerMember = "Owner";
            cfg.HeaderStyle.TailPadding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            cfg.HeaderStyle.TailForeColor = Color.FromArgb(50, 50, 50);
            cfg.HeaderStyle.TailFont = m_tailFont;
            #endregion
            #region 设置Item属性(ItemStyle)
            cfg.ItemStyle.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cfg.ItemStyle.Width = 140;
            cfg.ItemStyle.Height = 60;
            cfg.ItemStyle.Radius = 16;
            cfg.ItemStyle.Margin = new System.Windows.Forms.Padding(0);
            cfg.ItemStyle.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);

            cfg.ItemStyle.BorderColor = Color.Silver;
            cfg.ItemStyle.ForeColor = Color.FromArgb(0, 0, 0);
            cfg.ItemStyle.BackColor = Color.FromArgb(255, 255, 255);

            cfg.ItemStyle.SelectedFont = gs.Font;
            cfg.ItemStyle.SelectedBorderColor = Color.FromArgb(255, 100, 89);
            cfg.ItemStyle.SelectedForeColor = Color.FromArgb(255, 100, 89);
            cfg.ItemStyle.SelectedBackColor = Color.FromArgb(255, 245, 244);

            cfg.ItemStyle.MouseOverForeColor = Color.Red;
            cfg.ItemStyle.MouseOverBackColor = Color.WhiteSmoke;
            cfg.ItemStyle.DisplayMember = "ItemName";
            cfg.ItemStyle.ValueMember = "Checked";
            cfg.ItemStyle.StatusMember = "Checked";
            cfg.ItemStyle.StatusTrueValue = "1";
            cfg.ItemStyle.StatusFalseValue = "0";
            #endregion

            SetPropertyItem_Content(propertyData, cfg);

            return cfg;
        }
        /// <summary>
        /// Single choice is used only for a group with IsMultiSelect "N" and SelectQty 1. For
        /// example, "N" with SelectQty 2, or any "Y" group, allows several items to be checked.
        /// Empty selections are always allowed, so the rule on counts is enforced only by
        /// ValidateData at save time.
        /// </summary>
        void SetGroupConfig_Special(ItemPackageGroupData _propertyData, GroupConfig _cfg)
        {
            if ((_propertyData.IsMultiSelect == "N" && _propertyData.SelectQty == 1))
            {
                _cfg.IsOnlySelectOne = true;
            }
            else
            {
                _cfg.IsOnlySelectOne = false;
            }
            _cfg.IsAllowEmpty = true;
        }
        

        /// <summary>
        /// 设置属性值显示样式
        /// </summary>
        GroupConfig SetPropertyItem_Content(ItemPackageGroupData _propertyData, GroupConfig _cfg)
        {
            // Adds the labels drawn inside each item box; num is the side of the square corner
            // button, and x and y are base offsets.
            int num = 20;
            int x = 2;
            int y = 2;


            #region 属性内存值下标
            // Only multi-select groups get the top-left "sub" button that shows SelectedQuantity,
            // and the red count badge added further down. Single-select items show just the name
            // and the surcharge.
            if (_propertyData.IsMultiSelect == "Y")
            {
                RichLabelItem indexLabel = new RichLabelItem();
                indexLabel.Name = "sub";

                indexLabel.Dock = ContentItemDockStyle.LeftTop;
                indexLabel.LabelType = RichLabelType.Button;

                indexLabel.ParentColor = _cfg.ItemStyle.SelectedBackColor;

                indexLabel.BorderColor = Color.Orange;
                indexLabel.ForeColor = Color.FromArgb(255, 255, 255);
                indexLabel.BackColor = Color.Orange;

                indexLabel.MouseOverForeColor = Color.FromArgb(200, Color.Red.R, Color.Red.G, Color.Red.B);
                indexLabel.DisplayMember = "SelectedQuantity";
                indexLabel.Font = m_indexFont;
                indexLabel.Text = "清";
                indexLabel.Width = num;
                indexLabel.Height = num;
                indexLabel.OffsetX = x + 4;
                indexLabel.OffsetY = y + 13;
                indexLabel.IsFillLine = false;
                indexLabel.ClickOffsetX = 5;
                indexLabel.ClickOffsetY = 10;
                indexLabel.IsHotArea = true;
                indexLabel.Tag = _propertyData;

                _cfg.ChildItems.Add(indexLabel);
            }
            #endregion

            #region 属性值
            // The Name values "ItemName" and "PackageAddPrice" are the keys
            // GetPropertyItemContentHandler switches on, so they must stay as they are for the
            // truncation and price formatting to apply.
            RichLabelItem valueLabel = new RichLabelItem();
            valueLabel.Name = "ItemName";
            valueLabel.Dock = ContentItemDockStyle.Default;
            valueLabel.LabelType = RichLabelType.Label;

            valueLabel.Font = m_smallFont;
            valueLabel.ForeColor = Color.FromArgb(70, 70, 70);
            valueLabel.SelectedForeColor = Color.FromArgb(255, 100, 89);
            valueLabel.DisplayMember = "ItemName";
            valueLabel.Width = 100;
            valueLabel.Height = 30;
            valueLabel.OffsetX = 0;
            valueLabel.OffsetY = y + 4;
            valueLabel.IsFillLine = true;
            valueLabel.IsDefaultContent = false;
            valueLabel.Tag = _propertyData;
            _cfg.ChildItems.Add(valueLabel);
            #endregion



            #region 值+价格
            valueLabel = new RichLabelItem();
            valueLabel.Name = "PackageAddPrice";
            valueLabel.Dock = ContentItemDockStyle.Down;
            valueLabel.LabelType = RichLabelType.Label;

            // The ?? assignment creates the font once and reuses it for every later group instead
            // of building a new Font each call.
            valueLabel.Font = m_priceFont ?? (m_priceFont = new System.Drawing.Font(gs.Font.FontFamily, 9));
            valueLabel.ForeColor = Color.FromArgb(100, 100, 100);
            valueLabel.SelectedForeColor = Color.FromArgb(255, 100, 89); ;
            valueLabel.DisplayMember = "PackageAddPrice";
            valueLabel.Width = 100;
            valueLabel.Height = 20;
            valueLabel.OffsetX = 1;
            valueLabel.OffsetY = -4;
            valueLabel.IsFillLine = true;
            valueLabel.Format = "加价:{0}元";
            valueLabel.IsDefaultContent = false;
            valueLabel.Tag = _propertyData;
            _cfg.ChildItems.Add(valueLabel);
            #endregion


            #region 属性内存值
            if (_propertyData.IsMultiSelect == "Y")
            {
                valueLabel = new RichLabelItem();
                valueLabel.Dock = ContentItemDockStyle.RightTop;
                valueLabel.LabelType = RichLabelType.Ellipse;
                //内存值
                valueLabel.Font = m_countFont ?? (m_countFont = new System.Drawing.Font(gs.Font.FontFamily, 10, FontStyle.Bold));
                valueLabel.ForeColor = Color.White;
                valueLabel.BackColor = Color.Red;
                valueLabel.DisplayMember = "SelectedQuantity";
                //下标输入标示位置属性设置
                valueLabel.Width = 20;
                valueLabel.Height = 20;
                valueLabel.OffsetX = 3;
                valueLabel.OffsetY = -5;
                valueLabel.IsFillLine = false;
                valueLabel.Tag = _propertyData;
                _cfg.ChildItems.Add(valueLabel);
            }
            #endregion
            return _cfg;
        }

        /// <summary>
        /// 获得属性值内容数据
        /// </summary>
        Object GetPropertyItemContentHandler(Graphics _g, Object _caller, RichLabelItem _item, Object _itemData, Object _defaultData, int _lineCount)
        {
            // Called for each label being drawn. The group comes from the label's Tag, set in
            // SetPropertyItem_Content, and text starts as the default value read through the
            // label's DisplayMember.
            ItemPackageGroupData propertyData = _item.Tag as ItemPackageGroupData;
            ItemData itemdata = _itemData as ItemData;
            Object text = _defaultData;
            switch (_item.Name)
            {
                case "ItemName":
                    // In a multi-select group, an item with a quantity above zero moves its text
                    // to offset 6 instead of 2. The same label object is changed on every call, so
                    // the offset follows the item being drawn at that moment.
                    if (propertyData.IsMultiSelect == "Y" && itemdata.SelectedQuantity > 0) _item.OffsetX = 6;
                    else _item.OffsetX = 2;
                    if (!string.IsNullOrEmpty(itemdata.ChildSpecName))
                    {
                        text = "" + _defaultData + "(" + itemdata.ChildSpecName + ")";
                    }
                    // The name, plus any spec in brackets, is cut to five characters. For example,
                    // "Chicken Wings" with spec "Large" becomes "Chicken Wings(Large)" and is
                    // shown as "Chick...".
                    if(text != null && text.ToString().Length > 5)
                    {
                        text = text.ToString().Substring(0, 5) + "...";
                    }
                    break;
                case "PackageAddPrice":
                    if (propertyData.IsMultiSelect == "Y" && itemdata.SelectedQuantity > 0) _item.OffsetX = 6;
                    else _item.OffsetX = 1;
                    decimal dTemp;
                    // A value that does not parse leaves dTemp at 0. Zero gives an empty string,
                    // so items without a surcharge show no price; for example "2.5000" is shown as
                    // "2.5".
                    decimal.TryParse(_defaultData.ToString(), out dTemp);
                    text = (dTemp != 0 ? dTemp.ToString("0.####") : string.Empty);
                    break;
            }
            // Recomputes the paging buttons each time content is asked for, so they follow the
            // page state of gs while it draws.
            SetEnabled();
            return text;
        }
        /// <summary>
        /// A group whose name differs from the group titled just before gets a 10-pixel top gap.
        /// The first group after a tab change has an empty m_lastGroupTitle and so gets none.
        /// </summary>
        void SetGroupStyle(Control _sender)
        {
            Group g = _sender as Group;

            //设置GroupItem的padding，让分组之间有空白区域
            ItemPackageGroupData data = g.DataSource as ItemPackageGroupData;
            if (data.Name != m_lastGroupTitle && m_lastGroupTitle != string.Empty)
                g.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            else
                g.Padding = new System.Windows.Forms.Padding(0);
        }

        /// <summary>
        /// The title is the group name cut to eight characters, followed on a second line by the
        /// number of children and SelectQty. For example, "Beverage Choices" with 4 children and
        /// SelectQty 2 shows "Beverage..." and then "4选2". A group with no children shows "选2个"
        /// instead.
        /// </summary>
        void SetGroupTitle(Control _sender)
        {
            Group g = _sender as Group;
            ItemPackageGroupData data = g.DataSource as ItemPackageGroupData;
            //title样式设置
            string strTitle = data.Name;
            if (strTitle.Length > 8) strTitle = strTitle.Substring(0, 8) + "...";
            if (data.ChildItems != null && data.ChildItems.Count > 0)
            {
                strTitle += string.Format("\n{0}选{1}", data.ChildItems.Count, data.SelectQty.ToString("0.##"));
            }
            else
            {
                strTitle += string.Format("\n选{0}个", data.SelectQty.ToString("0.##"));
            }
            g.Title.Text = strTitle;

            //tail处理
            if (m_currentGroup.Id == -1)
                g.Tail.Text = "---";
            else
                g.Tail.Text = "";
            // Recorded for SetGroupStyle's comparison with the group that follows.
            m_lastGroupTitle = data.Name;

        }

        #endregion

        #endregion

        #region 函数级操作

        #region 确认
        /// <summary>
        /// Nothing changes when validation fails. Otherwise the line's ChildItems is emptied and
        /// rebuilt from the checked items returned through Serial.Copy, so earlier child lines are
        /// replaced, not kept alongside the new ones.
        /// </summary>
        void Save()
        {
            if (!ValidateData()) { return; }
            //检查属性分组,然后把属性设置添加到菜品属性，计算出对应的菜品售价,刷新界面
            List<ItemData> itemList = Serial.Copy(processor.Bean.GetCheckedItems()) as List<ItemData>;
            
            //处理选择项
            processor.Bean.SaleData.ChildItems.Clear();
            foreach (ItemData item in itemList)
            {
                // SaleQuantity is PackageQuantity times SelectedQuantity. For example, 2 per
                // package picked 3 times gives 6.
                SaleItemData saleItemData = SaleOrderTool.CreateSaleItemData(item);
                saleItemData.SaleQuantity = item.PackageQuantity * item.SelectedQuantity;//数量，套餐数量*选择数量
                processor.Bean.SaleData.ChildItems.Add(saleItemData);

                //加价的处理
                decimal   totalSubPrice = saleItemData.PackageAddPrice * item.SelectedQuantity;//只需返回当前子菜品被选中的数量就可以了
                // The surcharge is PackageAddPrice times SelectedQuantity. For example, 1.5 times
                // 3 adds 4.5 to each of the line's price fields and to its PackageAddPrice.
                // Because it is added to the current values, the line's prices must not already
                // include this surcharge.
                processor.Bean.SaleData.OriginalPrice += totalSubPrice;
                processor.Bean.SaleData.SalePrice += totalSubPrice;
                processor.Bean.SaleData.VipPrice += totalSubPrice;
                processor.Bean.SaleData.ItemVipPrice += totalSubPrice;
                processor.Bean.SaleData.PackageAddPrice += totalSubPrice;

                // The item's VipPrice and the retail price in its PriceData are raised by the same
                // amount only when those objects exist.
                if (processor.Bean.SaleData.ItemData != null)
                {
                    processor.Bean.SaleData.ItemData.VipPrice += totalSubPrice;
                    if (processor.Bean.SaleData.ItemData.PriceData != null)
                    {
                        processor.Bean.SaleData.ItemData.PriceData.RetailPrice += totalSubPrice;
                    }
                }
            }
            // Check marks are cleared in the Bean, in gs and in the summary before the dialog
            // returns OK.
            this.ClearCheckedItems();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Walks every group of the line's item and stops at the first group whose checked quantity
        /// differs from SelectQty, showing a prompt and returning false.
        /// </summary>
        bool ValidateData()
        {
            ItemData itemData = processor.Bean.SaleData.ItemData;
            List<ItemData> checkItemList = processor.Bean.GetCheckedItems();

            bool validSuccess = true;
            foreach (ItemPackageGroupData groupData in itemData.ChildItemGroups)
            {
                //验证数量
                decimal checkedItemQty = 0;
                // In multi-select groups, the SelectedQuantity of each checked item is summed. For
                // example, quantities 1 and 2 match a SelectQty of 3.
                if (groupData.IsMultiSelect == "Y")
                {
                    //同组下多选计算方式
                    //判定规则：SelectQuantity相加和=属性组中的SelectQty
                    foreach (ItemData item in groupData.ChildItems)
                    {
                        if (item.Checked == "1")
                            checkedItemQty += item.SelectedQuantity;
                    }
                }
                else
                {
                    //同组下单选计算方式
                    //判定规则：SelectQty
                    foreach (ItemData item in groupData.ChildItems)
                    {
                        // In single-select groups, every checked item is set to SelectedQuantity 1
                        // before counting. This also fixes the quantity that Save later multiplies
                        // with.
                        if (item.Checked == "1")
                        {
                            item.SelectedQuantity = 1;
                            checkedItemQty += item.SelectedQuantity;
                        }
                    }
                }
                // The two sides are compared as strings rounded to two decimals, so 3 and 3.00 are
                // equal, and values that round to the same two decimals also pass.
                if (checkedItemQty.ToString("0.##") != groupData.SelectQty.ToString("0.##"))
                {
                    SysUIAssistor.ShowPrompt(string.Format("分组[{0}]需要选择{1}个菜品,当前已选择[{2}]个", groupData.Name, groupData.SelectQty.ToString("0.##"), checkedItemQty.ToString("0.##")), "", 0, 0, 0, null, false);
                    return false;
                }
            }
            return validSuccess;
        }
        #endregion
        /// <summary>
        /// Resets check state in the Bean and in gs, then refreshes the summary so the summary
        /// reflects the cleared state.
        /// </summary>
        void ClearCheckedItems()
        {
            processor.Bean.ClearCheckStatus();
            gs.ClearCheckedItems();
            processor.ShowSummary();
        }

        /// <summary>
        /// Sets the result on the containing ParentForm rather than on this dialog itself.
        /// </summary>
        void Close()
        {
            ParentForm.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Each paging button is enabled only while gs reports it can move a page in that
        /// direction.
        /// </summary>
        public void SetEnabled()
        {
            btnPrevious.Enabled = gs.IsCanPageUp();
            btnNext.Enabled = gs.IsCanPageDown();
        }
        #endregion

        #endregion
    }
}
