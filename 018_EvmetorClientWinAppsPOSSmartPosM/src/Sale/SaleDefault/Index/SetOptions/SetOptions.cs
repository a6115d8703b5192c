/*
 * A modal dialog for picking attached options, such as specs and tastes, for one sale item. OnLoad
 * resizes the window, wires the handlers in InitFace and passes SaleItemData to the processor,
 * which fills the controls. Checking a tab or a navigator category copies the current group, keeps
 * only the matching category and hands it to processor.ShowChild, which renders it in gs. gs then
 * calls back into this form for group config, group padding, titles and per-item label content.
 * Confirm or Enter validates the choice, stores the checked items on the bean's sale data and
 * closes with OK. The handlers share m_currentGroup, m_currentCategory, m_page, m_lastCategoryId
 * and m_lastGroupTitle.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DropDownIcon;
using Microsoft.WinControls.Default.GroupSelect;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default.ScrollNavigate;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions
{
    public class SetOptions : FlatDialogBase
    {
        FrmMain mainForm;
        SetOptionsProcessor processor;
        /// <summary>
        /// These two fonts are shared by every GroupConfig that GetPropertyConfig builds, for the
        /// group header title and tail.
        /// </summary>
        Font m_titleFont = new Font("微软雅黑", 12, FontStyle.Bold);
        Font m_tailFont = new Font("微软雅黑", 11, FontStyle.Regular);
        /// <summary>
        /// The tab item last checked; every copy passed to ShowChild is built from it. It is null
        /// until a tab is checked, so paging and navigator selection dereference it only after
        /// that.
        /// </summary>
        AttachPropertyData m_currentGroup;
        /// <summary>
        /// On the spec tab this is the group itself; otherwise it is the navigator entry whose
        /// PropertyId filters m_currentGroup.Properties.
        /// </summary>
        AttachPropertyData m_currentCategory;

        /// <summary>
        /// The processor is created last, once InitializeComponent has built the controls; mainForm
        /// is kept for centering in InitFace.
        /// </summary>
        public SetOptions(FrmMain _mainForm, Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose.ChooseView _view, string _defaultPropertyCode = "all")
        {
            mainForm = _mainForm;
            DefaultPropertyCode = _defaultPropertyCode;
            InitializeComponent();
            IsShowCloseButton = false;
            this.processor = new SetOptionsProcessor(this, new ItemProxy());
        }

        /// <summary>
        /// Must be set before the form loads, because OnLoad passes it to ShowData, which reads its
        /// ItemData.
        /// </summary>
        public SaleItemData SaleItemData { get; set; }

        public string DefaultPropertyCode { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer client width is 1024; any other width means the form was scaled, so it
            // is resized to give bannerWork a 1000x475 work area.
            if (Width != 1024)
            {
                // Keeps the margin around bannerWork and adds the target size; for example Width
                // 1100 with bannerWork 1060 gives a client width of 1040.
                var w = Width - bannerWork.Width + 1000;
                var h = Height - bannerWork.Height + 475;
                ClientSize = new Size(w, h);
            }
            // Runs size-change handling again after the manual resize.
            base.OnSizeChanged(e);

            // InitFace wires the handlers before ShowData fills the controls, so events raised
            // while filling reach them; the summary is refreshed last.
            this.InitFace();
            this.ShowData(this.SaleItemData);
            this.processor.ShowSummary();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // Sets one extra extended window style bit on top of the base parameters each time
                // the handle is created.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Empty override: base.OnActivated is not called, so the Activated event is not raised for
        /// this form.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }

        /// <summary>
        /// Gets keys before the focused control because InitFace sets KeyPreview; Enter runs the
        /// same Save as the Confirm button.
        /// </summary>
        private void form_keyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.Save();
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// Called when a tab is checked; it resets paging and title tracking so the new group
        /// starts on page 0 with a fresh header sequence.
        /// </summary>
        private void tabs_afterChecked(object sender, EventArgs e)
        {
            m_page = 0;
            m_lastGroupTitle = "";
            // The tab data must be an AttachPropertyData; otherwise item is null and the next line
            // throws.
            var item = tabsProperties.GetCurrentData<object>() as AttachPropertyData;
            m_currentGroup = item;

            // The spec group is shown whole, with no category strip, and it becomes its own
            // category for NextprePage.
            if (item.PropertyCode == "spec")
            {
                ptype.Visible = false;
                m_currentCategory = item;
                processor.ShowChild(item);
                SetEnabled();
                return;
            }
            properties = item.Properties;
          
            // Item-specific entries (ItemId > 0) sort first, then by PropertyId.
            properties = properties.OrderByDescending(o => o.ItemId).ThenBy(o => o.PropertyId).ToList();
            foreach (var p in properties)
            {
                // These objects are shared with the group, so the Contains check keeps the marker
                // from being appended again each time the tab is checked.
                if (p.ItemId > 0 && !p.PropertyName.Contains("(私有)"))
                {
                    p.PropertyName = p.PropertyName + "(私有)";
                }
            }
            // Clearing DataSource first forces the navigator to rebind, even when the same list
            // instance is assigned.
            this.navigator.DataSource = null;
            this.navigator.DataSource = properties;
            this.navigator.DisplayMember = "PropertyName";
            this.navigator.ValueMember = "PropertyId";
            this.navigator.Create(true);
            navigator.Refresh();
            this.navigator.SetCurrentItem(0);
            
            // The early returns below leave ptype's visibility as it was; it is set to visible
            // only when the full path runs or the tab has no categories.
            if (properties.Count > 0)
            {
                this.m_currentCategory = properties[0] as AttachPropertyData;
                // 如果同一分类，则不刷新
                if (m_currentCategory != null && m_currentCategory.CategoryId == m_lastCategoryId)
                {
                    return;
                }

                // A trimmed copy of the group: the same header fields but only the properties
                // whose PropertyId matches the first category, so ShowChild renders one category.
                var data = new AttachPropertyData();
                data.CategoryId = m_currentGroup.CategoryId;
                data.ItemId = m_currentGroup.ItemId;
                data.Items = m_currentGroup.Items;
                data.IsIncludeQuantity = m_currentGroup.IsIncludeQuantity;
                data.Owner = m_currentGroup.Owner;
                data.PropertyCode = m_currentGroup.PropertyCode;
                data.PropertyId = m_currentGroup.PropertyId;
                data.PropertyName = m_currentGroup.PropertyName;
                var list = m_currentGroup.Properties.Cast<AttachPropertyData>().Where(x => x.PropertyId == m_currentCategory.PropertyId).ToList();
                data.Properties.AddRange(list);
                // No matching property means nothing is rendered and m_lastCategoryId stays as it
                // was.
                if (list.Count < 1)
                {
                    return;
                }
                // The filtered properties are the same objects as in the group and navigator, so
                // the first name is blanked only while ShowChild renders and then restored;
                // otherwise the tab and navigator labels would stay empty.
                var saveCategory = data.Properties[0].PropertyName;
                data.Properties[0].PropertyName = "";
                processor.ShowChild(data);
                SetEnabled();

                // 设置当前分类
                m_lastCategoryId = m_currentCategory.PropertyId;
                data.Properties[0].PropertyName = saveCategory;
            }

            ptype.Visible = true;
        }

        private void gs_afterChecked(object sender, EventArgs e)
        {
            // Each item click in gs refreshes the checked-items summary.
            processor.ShowSummary();
        }

        private void gsicc_scroll(object sender, ScrollEventArgs e)
        {
            // Repaints gs when its host panel scrolls.
            this.gs.Refresh();
        }

        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text));
            // Dispatches on the control Name, so these cases must match the designer names; the
            // Close and Cancel buttons both cancel.
            switch ((sender as Control).Name)
            {
                case "btnPrevious":
                    this.NextprePage(-1);
                    break;
                case "btnNext":
                    this.NextprePage(1);
                    break;
                case "btnClear":
                    this.ClearCheckedItems();
                    break;
                case "btnConfirm":
                    this.Save();
                    break;
                case "btnClose":
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
            SetEnabled();
        }


        /// <summary>
        /// Zero-based page of the current category's items; it is reset to 0 by tab and navigator
        /// changes.
        /// </summary>
        public int m_page = 0;
        public int m_pagecnt = 25;
        /// <summary>
        /// Moves by page (-1 or +1) and redraws the current category with m_page updated, using 25
        /// items per page; m_currentGroup and m_currentCategory must already be set.
        /// </summary>
        public void NextprePage(int page)
        {
            m_page += page;
            // Below the first page the value clamps to 0 and nothing is redrawn.
            if (m_page < 0)
            {
                m_page = 0;
                return;
            }
            var data = new AttachPropertyData();
            data.CategoryId = m_currentGroup.CategoryId;
            data.ItemId = m_currentGroup.ItemId;
            data.Items = m_currentGroup.Items;
            data.IsIncludeQuantity = m_currentGroup.IsIncludeQuantity;
            data.Owner = m_currentGroup.Owner;
            data.PropertyCode = m_currentGroup.PropertyCode;
            data.PropertyId = m_currentGroup.PropertyId;
            data.PropertyName = m_currentGroup.PropertyName;
            var list = m_currentGroup.Properties.Cast<AttachPropertyData>().Where(x => x.PropertyId == m_currentCategory.PropertyId).ToList();
            if (list.Count < 1)
            {
                return;
            }
            data.Properties.AddRange(list);
            var saveCategory = data.Properties[0].PropertyName;
            // The cast to decimal keeps the division fractional before Math.Ceiling: 60 items give
            // 3 pages, numbered 0 to 2.
            var count = (decimal)data.Properties[0].Items.Count;
            // Past the last page, for example m_page 3 of 3, it steps back to 2 and returns
            // without redrawing; with 0 items, Max(-1, 0) puts it back on 0.
            if (m_page >= Math.Ceiling(count / 25))
            {
                m_page = Convert.ToInt16(Math.Max(Math.Ceiling(count / 25) - 1, 0));
                return;
            }

            // Same blank-and-restore of the first property name as in tabs_afterChecked.
            data.Properties[0].PropertyName = "";
            processor.ShowChild(data);
            data.Properties[0].PropertyName = saveCategory;
            SetEnabled();
        }

        public void ShowData(SaleItemData _saleItemData)
        {
            // The bean receives the sale data before the processor shows the item, so the
            // processor works against that sale.
            this.processor.Bean.InitSaleData(_saleItemData);
            this.processor.ShowData(_saleItemData.ItemData);
            SetEnabled();
        }

        private void InitFace()
        {
            this.KeyPreview = true;
            this.KeyUp += this.form_keyUp;

            this.tabsProperties.DisplayMember = "PropertyName";
            this.tabsProperties.ValueMember = "PropertyId";
            this.tabsProperties.AfterChecked = tabs_afterChecked;

            // gs calls these for every group and item it draws, so the handlers below run during
            // each ShowChild render.
            this.gs.GetGroupConfigHandler = this.GetPropertyConfig;
            this.gs.SetGroupHandler = this.SetGroupStyle; // 设置分组属性
            this.gs.SetGroupTitleHandler = this.SetGroupTitle;
            this.gs.GetItemContentHandler = this.GetPropertyItemContentHandler;
            this.gs.AfterItemClick = gs_afterChecked;

            this.StartPosition = FormStartPosition.Manual;
            // Centers horizontally and places the dialog one sixth of the spare height down; a
            // 1920x1080 main form at (0,0) gives (448, 52) for a 1024x768 dialog.
            this.Location = new Point(mainForm.Location.X + (mainForm.Size.Width - this.Size.Width) / 2, mainForm.Location.Y + (mainForm.Size.Height - this.Size.Height) / 6);

            // With the designer popup width of 450, the popup is shifted left by 350 and its arrow
            // sits 360 from its left edge.
            this.navigator.ChildProperties.OffsetLeft = 100 - this.navigator.ChildProperties.Width; // offset 100
            this.navigator.ChildProperties.ArrowLefOffset = this.navigator.ChildProperties.Width - 90;
            this.navigator.ChildProperties.OffsetRight = 10;

            this.navigator.TipData.Font = new Font("微软雅黑", 10, FontStyle.Bold);
            this.navigator.TipData.Raduis = 11;
            // The navigator badge shows each category's SelectedQuantity, with 0 as the ignored
            // value.
            this.navigator.TipData.DisplayMember = "SelectedQuantity";
            this.navigator.TipData.IgnoreValue = 0;
            // Inline selection and selection from the popup list go through the same handler.
            this.navigator.AfterSelect = navigator_afterSelect;
            this.navigator.AfterPopupFormSelect = navigator_afterSelect;
            this.navigator.AfterDropDownButtonClick = navigator_afterDropdown;
        }

        private void navigator_afterDropdown(object sender, EventArgs e)
        {
            // Rebinds the current tab's sorted categories before opening the popup list over them.
            this.navigator.DataSource = this.properties;
            this.navigator.DisplayMember = "PropertyName";
            this.navigator.ValueMember = "PropertyId";
            this.navigator.ShowDoropDownForm(properties);
        }

        /// <summary>
        /// Title of the last group header drawn in gs; SetGroupTitle updates it and SetGroupStyle
        /// compares against it.
        /// </summary>
        string m_lastGroupTitle = "";
        /// <summary>
        /// Starts at -99, a value no real id is expected to match, so the first category shown
        /// always renders.
        /// </summary>
        long m_lastCategoryId=-99;
        /// <summary>
        /// The current tab's sorted categories, bound to the navigator and its popup.
        /// </summary>
        List<AttachPropertyData> properties = new List<AttachPropertyData>();
        private void navigator_afterSelect(object sender, EventArgs e)
        {
            this.m_page = 0;
            // The selected category comes from the sender's Tag.
            this.m_currentCategory = sender.GetProperty<AttachPropertyData>("Tag", null);
            // Skips the redraw when m_currentCategory.CategoryId equals m_lastCategoryId.
            if (m_currentCategory != null && m_currentCategory.CategoryId == m_lastCategoryId)
            {
                return;
            }
            var data = new AttachPropertyData();
            data.CategoryId = m_currentGroup.CategoryId;
            data.ItemId = m_currentGroup.ItemId;
            data.Items = m_currentGroup.Items;
            data.IsIncludeQuantity = m_currentGroup.IsIncludeQuantity;
            data.Owner = m_currentGroup.Owner;
            data.PropertyCode = m_currentGroup.PropertyCode;
            data.PropertyId = m_currentGroup.PropertyId;
            data.PropertyName = m_currentGroup.PropertyName;
            var list = m_currentGroup.Properties.Cast<AttachPropertyData>().Where(x => x.PropertyId == m_currentCategory.PropertyId).ToList();
            data.Properties.AddRange(list);
            // Unlike the tab path, this renders even when no property matches; the Count checks
            // guard the blank-and-restore of the first name.
            var saveCategory = "";
            if (data.Properties.Count>0)
            {
                saveCategory = data.Properties[0].PropertyName;
                data.Properties[0].PropertyName = "";
            }
            processor.ShowChild(data);
            SetEnabled();

            // 设置当前分类
            m_lastCategoryId = m_currentCategory.PropertyId;
            if (data.Properties.Count > 0)
            {
                data.Properties[0].PropertyName = saveCategory;
            }
        }

        /// <summary>
        /// gs calls this once per group. The base config allows an empty selection,
        /// SetGroupConfig_Special then overrides it for spec and taste, and the item content labels
        /// are appended last.
        /// </summary>
        private GroupConfig GetPropertyConfig(object _data)
        {
            var attachPropertyData = _data as AttachPropertyData;
            var cfg = new GroupConfig();
            cfg.ItemDataSourceMember = "Items";
            cfg.IsAllowEmpty = true;
            cfg.Padding = new Padding(0, 0, 0, 0);
            this.SetGroupConfig_Special(attachPropertyData, cfg);

            cfg.HeaderStyle.TitlePadding = new Padding(2, 14, 0, 2);
            cfg.HeaderStyle.TitleFont = this.m_titleFont;
            cfg.HeaderStyle.DisplayMember = "PropertyName"; // 返回当前分组属性类型名称
            cfg.HeaderStyle.OwnerMember = "Owner";
            cfg.HeaderStyle.TailPadding = new Padding(0, 15, 0, 0);
            cfg.HeaderStyle.TailForeColor = Color.FromArgb(50, 50, 50);
            cfg.HeaderStyle.TailFont = this.m_tailFont;

            cfg.ItemStyle.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cfg.ItemStyle.Width = 188;
            cfg.ItemStyle.Height = 85;
            cfg.ItemStyle.Radius = 16;

            cfg.ItemStyle.Margin = new Padding(0);
            cfg.ItemStyle.Padding = new Padding(0, 5, 5, 5);

            cfg.ItemStyle.BorderColor = Color.Silver;
            cfg.ItemStyle.ForeColor = Color.FromArgb(0, 0, 0);
            cfg.ItemStyle.BackColor = Color.FromArgb(255, 255, 255);
            cfg.ItemStyle.SelectedFont = this.gs.Font;
            cfg.ItemStyle.SelectedBorderColor = Color.FromArgb(255, 100, 89);
            cfg.ItemStyle.SelectedForeColor = Color.FromArgb(255,100,89);
            cfg.ItemStyle.SelectedBackColor = Color.FromArgb(255, 245, 244);
            cfg.ItemStyle.MouseOverForeColor = Color.Red;
            cfg.ItemStyle.MouseOverBackColor = Color.WhiteSmoke;
            cfg.ItemStyle.DisplayMember = "AttachPropertyItemName";
            // Check state binds to the Checked member, using the strings "1" and "0" as true and
            // false.
            cfg.ItemStyle.ValueMember = "Checked";

            cfg.ItemStyle.StatusMember = "Checked";
            cfg.ItemStyle.StatusTrueValue = "1";
            cfg.ItemStyle.StatusFalseValue = "0";
            this.SetPropertyItem_Content(attachPropertyData, cfg);
            return cfg;
        }

        /// <summary>
        /// Spec requires exactly one choice and taste allows any number including none; other codes
        /// keep the defaults set in GetPropertyConfig.
        /// </summary>
        private void SetGroupConfig_Special(AttachPropertyData _propertyData, GroupConfig _cfg)
        {
            switch (_propertyData.PropertyCode)
            {
                case "spec": // 规格						
                    _cfg.IsOnlySelectOne = true; // 只能选择一个
                    _cfg.IsAllowEmpty = false; // 不允许全不选
                    break;
                case "taste": // 口味
                    _cfg.IsOnlySelectOne = false; // 可以选择多个
                    _cfg.IsAllowEmpty = true; // 允许全不选
                    break;
            }
        }

        /// <summary>
        /// Builds the labels drawn inside each item tile: name and price always, and two 20x20
        /// quantity labels when IsIncludeQuantity is the string "1". Each label's Tag holds the
        /// group so GetPropertyItemContentHandler can read IsIncludeQuantity.
        /// </summary>
        private GroupConfig SetPropertyItem_Content(AttachPropertyData _propertyData, GroupConfig _cfg)
        {
            var w = 20;
            var fixedLeft = 2;
            var fixedTop = 2;
            RichLabelItem item;
            if (_propertyData.IsIncludeQuantity == "1")// 带数量的
            {
                // The top-left "sub" label is a clickable hot area showing Quantity, placed at (6,
                // 15) from the fixed offsets.
                item = new RichLabelItem();
                item.Name = "sub";
                item.Dock = ContentItemDockStyle.TopLeft;
                item.LabelType = RichLabelType.CustomCircleWithQuantity;
                item.ParentColor = _cfg.ItemStyle.SelectedBackColor;
                item.BorderColor = Color.Orange;
                item.ForeColor = Color.FromArgb(255, 255, 255);
                item.BackColor = Color.Orange;
                item.MouseOverForeColor = Color.FromArgb(200, Color.Red.R, Color.Red.G, Color.Red.B);
                item.DisplayMember = "Quantity";
                item.Font = new Font("微软雅黑", 10, FontStyle.Bold);
                item.Text = "清";
                item.Width = w;
                item.Height = w;
                item.OffsetX = fixedLeft + 4;
                item.OffsetY = fixedTop+13;
                item.IsFillLine = false;
                item.ClickOffsetX = 5;
                item.ClickOffsetY = 10;
                item.IsHotArea = true;
                item.Tag = _propertyData;
                _cfg.ChildItems.Add(item);
            }

            // 设置属性文字
            item = new RichLabelItem();
            item.Name = "PropertyItemName";
            item.Dock = ContentItemDockStyle.TopCenter;
            item.LabelType = RichLabelType.Text;
            item.Font = new Font(this.gs.Font.FontFamily, 12);
            item.ForeColor = Color.FromArgb(70, 70, 70);
            item.SelectedForeColor = Color.FromArgb(255, 100, 89);
            item.DisplayMember = "PropertyItemName";
            item.Width = 100;
            item.Height = 30;
            item.OffsetX = 0;
            item.OffsetY = fixedTop + 4;
            item.IsFillLine = true;
            item.IsDefaultContent = false;
            item.Tag = _propertyData;
            _cfg.ChildItems.Add(item);

            // 设置价格
            item = new RichLabelItem();
            item.Name = "Price";
            item.Dock = ContentItemDockStyle.BottomCenter;
            item.LabelType = RichLabelType.Text;
            item.Font = new Font(this.gs.Font.FontFamily, 9);
            item.ForeColor = Color.FromArgb(100, 100, 100);
            item.SelectedForeColor = Color.FromArgb(255, 100, 89);
            item.DisplayMember = "Price";
            item.Width = 100;
            item.Height = 20;
            item.OffsetX = 1;
            item.OffsetY = -4;
            item.IsFillLine = true;
            item.Format = "单价:{0}元";
            item.IsDefaultContent = false;
            item.Tag = _propertyData;
            _cfg.ChildItems.Add(item);
            if (_propertyData.IsIncludeQuantity == "1")// 带数量的
            {
                // Top-right badge that also shows Quantity; it has no Name, so the content handler
                // passes its data through unchanged.
                item = new RichLabelItem();
                item.Dock = ContentItemDockStyle.TopRight;
                item.LabelType = RichLabelType.PeakChildRight_TR_go;
                item.Font = new Font(this.gs.Font.FontFamily, 10, FontStyle.Bold);
                item.ForeColor = Color.White;
                item.BackColor = Color.Red;
                item.DisplayMember = "Quantity";
                item.Width = w;
                item.Height = w;
                item.OffsetX = 3;
                item.OffsetY = -5;
                item.IsFillLine = false;
                item.Tag = _propertyData;
                _cfg.ChildItems.Add(item);
                
            }

            return _cfg;
        }

        /// <summary>
        /// gs calls this for each label as it draws, passing the bound value in _defaultData, and
        /// draws whatever it returns.
        /// </summary>
        private object GetPropertyItemContentHandler(Graphics _g, object _caller, RichLabelItem _item, object _itemData, object _defaultData, int _lineCount)
        {
            AttachPropertyData propertyData = _item.Tag as AttachPropertyData;
            AttachPropertyItemData dataBean = _itemData as AttachPropertyItemData;
            object contentValue = _defaultData;

            switch (_item.Name)
            {
                case "PropertyItemName":
                    // When an item has a quantity above 0, the name moves right to 6 to make room
                    // for the quantity circle; otherwise it sits at 2.
                    if (propertyData.IsIncludeQuantity == "1" && dataBean.Quantity > 0)
                    {
                        _item.OffsetX = 6;
                    }
                    else
                    {
                        _item.OffsetX = 2;
                    }
                    break;
                case "Price":
                    if (propertyData.IsIncludeQuantity == "1" && dataBean.Quantity > 0)
                    {
                        _item.OffsetX = 6;
                    }
                    else
                    {
                        _item.OffsetX = 1;
                    }
                    // A zero price draws as an empty string, and other prices pass through to the
                    // label's Format. The value must parse as a decimal or this throws.
                    contentValue = decimal.Parse(_defaultData.ToString()) == 0 ? "" : _defaultData;
                    break;
            }
            this.SetEnabled();
            return contentValue;
        }

        /// <summary>
        /// Adds 10 pixels of top padding when a group's title (its owner's name, or its own name)
        /// differs from the previous one, except for the first group after a reset.
        /// </summary>
        private void SetGroupStyle(System.Windows.Forms.Control _sender)
        {
            var groupControl = (_sender as Group);
            var dataBean = groupControl.DataSource as AttachPropertyData;
            if ((dataBean.Owner != null ? dataBean.Owner.PropertyName : dataBean.PropertyName) != m_lastGroupTitle && m_lastGroupTitle != "")
            {
                groupControl.Padding = new Padding(0, 10, 0, 0);
            }
            else
            {
                groupControl.Padding = new Padding(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// An owner's name is shown only on the first of its consecutive groups, with each group's
        /// own name in the tail; for groups A and B under X, then C under Y, the titles are X,
        /// empty, Y.
        /// </summary>
        private void SetGroupTitle(System.Windows.Forms.Control _sender)
        {
            var groupControl = (_sender as Group);
            var dataBean = groupControl.DataSource as AttachPropertyData;
            if (dataBean.Owner != null)
            {

                groupControl.Title.Text = dataBean.Owner.PropertyName != m_lastGroupTitle ? dataBean.Owner.PropertyName : "";
                groupControl.Tail.Text = dataBean.PropertyName;
                m_lastGroupTitle = dataBean.Owner.PropertyName;
            }
            else
            {
                groupControl.Title.Text = dataBean.PropertyName;
                // A group without an owner gets "---" as its tail only when the current tab's
                // PropertyId is -1.
                groupControl.Tail.Text = m_currentGroup.PropertyId != -1 ? "" : "---";
                m_lastGroupTitle = dataBean.PropertyName;
            }
        }

        private void Save()
        {
            // 数据验证
            if (!this.ValidateData())
            {
                return;
            }

            // 获取选择数据
            var checkedItems = this.processor.Bean.GetCheckedItems();
            // The copy is stored before ClearCheckedItems resets the bean's check state.
            this.processor.Bean.SaleData.AttachPropertyItemList = Serial.Copy(checkedItems) as List<AttachPropertyItemData>;

            ClearCheckedItems();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns false and shows a prompt when the item has a spec property but none of the
        /// checked items is a spec.
        /// </summary>
        private bool ValidateData()
        {
            var itemData = this.processor.Bean.SaleData.ItemData as ItemData;
            List<AttachPropertyItemData> pi = this.processor.Bean.GetCheckedItems();

            bool pass = true;

            // 如果是套餐子菜，则跳过验证
            if (itemData.ParentId > 0) return pass;

            // Both lookups match on PropertyCode equal to "spec"; the first searches the item's
            // definitions and the second the current picks.
            if (itemData.AttachPropertyList.GetChildObject<AttachPropertyData>("PropertyCode", "spec", "=") != null
                && pi.GetChildObject<AttachPropertyItemData>("PropertyCode", "spec", "=") == null)
            {
                MessageBox.Show("您必须选一个规格", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                pass = false;
            }
            return pass;
        }

        /// <summary>
        /// Clears the bean's state and the gs visuals, then refreshes the summary.
        /// </summary>
        private void ClearCheckedItems()
        {
            this.processor.Bean.ClearCheckStatus();
            this.gs.ClearCheckedItems();
            this.processor.ShowSummary();
        }

        private void Close()
        {
            // Sets the DialogResult of the parent form, not this form's.
            this.ParentForm.DialogResult = DialogResult.Cancel;
        }

        public void SetEnabled()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            FrmSet_PrintTicket f = new FrmSet_PrintTicket();
            f.ShowDialog();
        }

        private IContainer components;
        private ButtonEx btnCancel;
        private ButtonEx btnConfirm;
        private ButtonEx btnPrevious;
        private ButtonEx btnNext;
        private ButtonEx btnClear;
        private Panel bannerBottom;
        private Panel bannerTop;
        private LineSpeator spline;
        /// <summary>
        /// OnLoad reads its size to compute the scaled client size.
        /// </summary>
        public Panel bannerWork;
        public GroupSelectEx gs;
        public Label lblCheckedSummary;
        public Panel plTip;
        public Label lblTip;
        public CheckBoxListEx tabsProperties;
        private TitlePanel windowTitle;
        private SysLabel lblTitle;
        /// <summary>
        /// Category strip container; hidden for the spec tab.
        /// </summary>
        private Panel ptype;
        private PanelEx navigatecc;
        private ScrollNavigatorEx navigator;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: title bar, tab strip, category strip, tip and summary row, the
        /// scrolling work panel that hosts gs, and the bottom buttons, all of which route to
        /// buttons_click. The designer ClientSize of 1024x768 is the width OnLoad checks against.
        /// </summary>
        private void InitializeComponent()
        {
            BorderParameters borderParameters1 = new BorderParameters();
            this.lblTitle = new SysLabel();
            this.bannerWork = new Panel();
            this.gs = new GroupSelectEx();
            this.plTip = new Panel();
            this.lblTip = new Label();
            this.lblCheckedSummary = new Label();
            this.bannerBottom = new Panel();
            this.btnNext = new ButtonEx();
            this.btnConfirm = new ButtonEx();
            this.btnCancel = new ButtonEx();
            this.btnClear = new ButtonEx();
            this.btnPrevious = new ButtonEx();
            this.bannerTop = new Panel();
            this.tabsProperties = new CheckBoxListEx();
            this.spline = new LineSpeator();
            this.windowTitle = new TitlePanel();
            this.ptype = new Panel();
            this.navigatecc = new PanelEx();
            this.navigator = new ScrollNavigatorEx();
            this.contentPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.plTip.SuspendLayout();
            this.bannerBottom.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.windowTitle.SuspendLayout();
            this.ptype.SuspendLayout();
            this.navigatecc.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.plTip);
            this.contentPanel.Controls.Add(this.ptype);
            this.contentPanel.Controls.Add(this.bannerTop);
            this.contentPanel.Controls.Add(this.windowTitle);
            this.contentPanel.Controls.Add(this.bannerBottom);
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Location = new Point(10, 10);
            this.contentPanel.Size = new Size(1004, 748);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerBottom, 0);
            this.contentPanel.Controls.SetChildIndex(this.windowTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerTop, 0);
            this.contentPanel.Controls.SetChildIndex(this.ptype, 0);
            this.contentPanel.Controls.SetChildIndex(this.plTip, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.BackColor = Color.Transparent;
            borderParameters1.BackColor = Color.White;
            borderParameters1.Color = Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new Font("微软雅黑", 20.25F);
            this.lblTitle.ForeColor = Color.FromArgb(255, 195, 0);
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new Point(210, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(578, 40);
            this.lblTitle.TabIndex = 157;
            this.lblTitle.Text = "菜品特性设置";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTitle.TextRenderingHint = TextRenderingHint.SystemDefault;
            // 
            // bannerWork
            // 
            this.bannerWork.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.bannerWork.BackColor = Color.White;
            this.bannerWork.Controls.Add(this.gs);
            this.bannerWork.Location = new Point(0, 217);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new Size(1004, 452);
            this.bannerWork.TabIndex = 137;
            this.bannerWork.Scroll += new ScrollEventHandler(this.gsicc_scroll);
            // 
            // gs
            // 
            this.gs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gs.BackColor = Color.White;
            this.gs.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.gs.GetItemContentHandler = null;
            this.gs.Location = new Point(2, 0);
            this.gs.Margin = new Padding(5, 5, 5, 5);
            this.gs.Name = "gs";
            this.gs.Padding = new Padding(6, 6, 0, 6);
            this.gs.Size = new Size(997, 138);
            this.gs.TabIndex = 1;
            this.gs.TextQuality = TextRenderingHint.SystemDefault;
            // 
            // plTip
            // 
            this.plTip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.plTip.Controls.Add(this.lblTip);
            this.plTip.Controls.Add(this.lblCheckedSummary);
            this.plTip.Location = new Point(0, 171);
            this.plTip.Name = "plTip";
            this.plTip.Size = new Size(1004, 43);
            this.plTip.TabIndex = 155;
            // 
            // lblTip
            // 
            this.lblTip.BackColor = Color.White;
            this.lblTip.Dock = DockStyle.Left;
            this.lblTip.Font = new Font("微软雅黑", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblTip.ForeColor = Color.Gray;
            this.lblTip.Location = new Point(0, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new Padding(15, 0, 0, 0);
            this.lblTip.Size = new Size(208, 43);
            this.lblTip.TabIndex = 4;
            this.lblTip.Text = "操作提示：请选择菜品特性选项";
            this.lblTip.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCheckedSummary
            // 
            this.lblCheckedSummary.AutoSize = true;
            this.lblCheckedSummary.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblCheckedSummary.ForeColor = Color.Red;
            this.lblCheckedSummary.Location = new Point(3, 15);
            this.lblCheckedSummary.Name = "lblCheckedSummary";
            this.lblCheckedSummary.Padding = new Padding(60, 0, 0, 0);
            this.lblCheckedSummary.Size = new Size(60, 19);
            this.lblCheckedSummary.TabIndex = 1;
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.btnNext);
            this.bannerBottom.Controls.Add(this.btnConfirm);
            this.bannerBottom.Controls.Add(this.btnCancel);
            this.bannerBottom.Controls.Add(this.btnClear);
            this.bannerBottom.Controls.Add(this.btnPrevious);
            this.bannerBottom.Dock = DockStyle.Bottom;
            this.bannerBottom.Location = new Point(0, 669);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new Size(1004, 79);
            this.bannerBottom.TabIndex = 154;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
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
            this.btnNext.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.FocusForeColor = Color.Silver;
            this.btnNext.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnNext.ForeColor = Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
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
            this.btnNext.Location = new Point(146, 11);
            this.btnNext.Margin = new Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnNext.MouseOverBorderColor = Color.Empty;
            this.btnNext.MouseOverForeColor = Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new Size(98, 55);
            this.btnNext.TabIndex = 151;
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
            // btnConfirm
            // 
            this.btnConfirm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConfirm.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnConfirm.BackColor = Color.FromArgb(255, 195, 0);
            this.btnConfirm.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnConfirm.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnConfirm.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = Cursors.Hand;
            this.btnConfirm.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnConfirm.DisabledBorderColor = Color.Silver;
            this.btnConfirm.DisableForeColor = SystemColors.GrayText;
            this.btnConfirm.FaltStyle = FlatStyle.Flat;
            this.btnConfirm.FlatStyle = FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnConfirm.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnConfirm.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnConfirm.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnConfirm.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new Point(832, 11);
            this.btnConfirm.Margin = new Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new Size(138, 56);
            this.btnConfirm.TabIndex = 50;
            this.btnConfirm.Text = "确定Enter";
            this.btnConfirm.TextAlign = ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new EventHandler(this.buttons_click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.FromArgb(232, 233, 238);
            this.btnCancel.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancel.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnCancel.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DisabledBackColor = Color.FromArgb(232, 233, 238);
            this.btnCancel.DisabledBorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancel.DisableForeColor = SystemColors.GrayText;
            this.btnCancel.FaltStyle = FlatStyle.Flat;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnCancel.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancel.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnCancel.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnCancel.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = true;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new Point(679, 11);
            this.btnCancel.Margin = new Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btnCancel.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btnCancel.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new Size(138, 56);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "取消Esc";
            this.btnCancel.TextAlign = ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.buttons_click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClear.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnClear.BackColor = Color.FromArgb(232, 233, 238);
            this.btnClear.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnClear.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnClear.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnClear.CornerTip.ForeColor = Color.White;
            this.btnClear.CornerTip.Height = 20;
            this.btnClear.CornerTip.MinValue = 99;
            this.btnClear.CornerTip.OffsetY = 0;
            this.btnClear.CornerTip.OffseX = 0;
            this.btnClear.CornerTip.Value = 0;
            this.btnClear.CornerTip.Width = 25;
            this.btnClear.Cursor = Cursors.Hand;
            this.btnClear.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnClear.DisabledBorderColor = Color.Silver;
            this.btnClear.DisableForeColor = SystemColors.GrayText;
            this.btnClear.FaltStyle = FlatStyle.Flat;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnClear.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnClear.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnClear.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnClear.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnClear.IgnoreFocused = false;
            this.btnClear.IgnoreMouseOver = true;
            this.btnClear.IgnoreMouseOverOffset = false;
            this.btnClear.Image = null;
            this.btnClear.ImageGrayLevelWhenDisable = 60;
            this.btnClear.ImageOffsetX = 6;
            this.btnClear.ImageOffsetY = 3;
            this.btnClear.IsAloneLayoutImage = false;
            this.btnClear.IsCallMouseDownWhenEnter = true;
            this.btnClear.IsHideVriticalBorder = false;
            this.btnClear.IsIgnoreBrushBorder = false;
            this.btnClear.IsIgnoreEnter = false;
            this.btnClear.IsProcessImageWhenDisable = true;
            this.btnClear.IsProcessTransparentBackground = true;
            this.btnClear.IsShowTip = false;
            this.btnClear.Location = new Point(526, 11);
            this.btnClear.Margin = new Padding(5, 0, 3, 0);
            this.btnClear.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btnClear.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btnClear.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnClear.Name = "btnClear";
            this.btnClear.Radius = 8;
            this.btnClear.Size = new Size(138, 56);
            this.btnClear.TabIndex = 152;
            this.btnClear.Text = "清除选择";
            this.btnClear.TextAlign = ContentAlignment.BottomCenter;
            this.btnClear.TextOffsetX = 0;
            this.btnClear.TextOffsetY = 1;
            this.btnClear.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnClear.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnClear.Tip.Count = 0;
            this.btnClear.Tip.Font = new Font("微软雅黑", 9F);
            this.btnClear.Tip.ForeColor = Color.White;
            this.btnClear.Tip.OffsetY = 0;
            this.btnClear.Tip.OffseX = 0;
            this.btnClear.Tip.Radius = 8;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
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
            this.btnPrevious.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.FocusForeColor = Color.Silver;
            this.btnPrevious.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnPrevious.ForeColor = Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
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
            this.btnPrevious.Location = new Point(31, 11);
            this.btnPrevious.Margin = new Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnPrevious.MouseOverBorderColor = Color.Empty;
            this.btnPrevious.MouseOverForeColor = Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new Size(98, 55);
            this.btnPrevious.TabIndex = 150;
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
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.tabsProperties);
            this.bannerTop.Controls.Add(this.spline);
            this.bannerTop.Dock = DockStyle.Top;
            this.bannerTop.Location = new Point(0, 61);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new Size(1004, 60);
            this.bannerTop.TabIndex = 153;
            // 
            // tabsProperties
            // 
            this.tabsProperties.Align = HorizontalAlignment.Center;
            this.tabsProperties.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabsProperties.ArrangeMode = ArrangeMode.Horizontal;
            this.tabsProperties.BackColor = Color.White;
            this.tabsProperties.DataSource = null;
            this.tabsProperties.DisabledMember = null;
            this.tabsProperties.DisabledValue = null;
            this.tabsProperties.DisplayMember = null;
            this.tabsProperties.Font = new Font("微软雅黑", 16F, FontStyle.Bold);
            this.tabsProperties.ForeColor = Color.FromArgb(40, 40, 40);
            this.tabsProperties.GetItemContentHandler = null;
            this.tabsProperties.GridParameter = null;
            this.tabsProperties.IsAllowEmpty = false;
            this.tabsProperties.IsCanMoveParent = false;
            this.tabsProperties.IsFullBounds = true;
            this.tabsProperties.IsIgnoreChecked = false;
            this.tabsProperties.IsOnlySelectOne = true;
            this.tabsProperties.IsProcessing = false;
            this.tabsProperties.ItemArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.tabsProperties.ItemBackColor = Color.White;
            this.tabsProperties.ItemBorderColor = Color.Empty;
            this.tabsProperties.ItemCheckBoxBackColorMember = null;
            this.tabsProperties.ItemCursor = Cursors.Default;
            this.tabsProperties.ItemForeColor = Color.Gray;
            this.tabsProperties.ItemHeight = 55;
            this.tabsProperties.ItemMargin = new Padding(0, 9, 0, -2);
            this.tabsProperties.ItemOffsetWidth = 0;
            this.tabsProperties.ItemPadding = new Padding(20, 0, 20, 0);
            this.tabsProperties.ItemRadius = 16;
            this.tabsProperties.ItemStyle = CheckBoxCustomStyle.Default;
            this.tabsProperties.ItemWidth = 0;
            this.tabsProperties.Location = new Point(0, -2);
            this.tabsProperties.MouseOverBackColor = Color.White;
            this.tabsProperties.MouseOverForeColor = Color.Black;
            this.tabsProperties.Name = "tabsProperties";
            this.tabsProperties.Padding = new Padding(60, 0, 0, 0);
            this.tabsProperties.SelectedBackColor = Color.FromArgb(40, 40, 40);
            this.tabsProperties.SelectedBorderColor = Color.FromArgb(40, 40, 40);
            this.tabsProperties.SelectedBottomLineOffsetY = 0;
            this.tabsProperties.SelectedBottomLineWidth = 3;
            this.tabsProperties.SelectedFont = new Font("微软雅黑", 16F, FontStyle.Bold);
            this.tabsProperties.SelectedForeColor = Color.FromArgb(255, 195, 0);
            this.tabsProperties.SelectedStyle = SelectedStyle.Default;
            this.tabsProperties.Size = new Size(1004, 60);
            this.tabsProperties.StatusFalseValue = null;
            this.tabsProperties.StatusMember = null;
            this.tabsProperties.StatusTrueValue = null;
            this.tabsProperties.TabIndex = 26;
            this.tabsProperties.TextOffsetY = 0;
            this.tabsProperties.TextQuality = TextRenderingHint.AntiAlias;
            this.tabsProperties.ValueMember = null;
            // 
            // spline
            // 
            this.spline.Direction = SplitLineDirection.Horizontal;
            this.spline.Dock = DockStyle.Bottom;
            this.spline.LineColorA = Color.LightGray;
            this.spline.LineColorB = Color.White;
            this.spline.LinePattern = null;
            this.spline.Location = new Point(0, 58);
            this.spline.Name = "spline";
            this.spline.OffsetLength = 0;
            this.spline.ShadowColor = Color.Empty;
            this.spline.ShadowType = SplitShadowType.None;
            this.spline.ShadowWidth = 0;
            this.spline.Size = new Size(1004, 2);
            this.spline.TabIndex = 27;
            // 
            // windowTitle
            // 
            this.windowTitle.BackColor = Color.FromArgb(40, 40, 40);
            this.windowTitle.CloseButtonStyle = CloseButtonStyle.Flat;
            this.windowTitle.Controls.Add(this.lblTitle);
            this.windowTitle.Dock = DockStyle.Top;
            this.windowTitle.Location = new Point(0, 0);
            this.windowTitle.Name = "windowTitle";
            this.windowTitle.Size = new Size(1004, 61);
            this.windowTitle.TabIndex = 156;
            // 
            // ptype
            // 
            this.ptype.BackColor = Color.FromArgb(255, 252, 225);
            this.ptype.Controls.Add(this.navigatecc);
            this.ptype.Dock = DockStyle.Top;
            this.ptype.Location = new Point(0, 121);
            this.ptype.Margin = new Padding(0);
            this.ptype.Name = "ptype";
            this.ptype.Padding = new Padding(4, 1, 4, 1);
            this.ptype.Size = new Size(1004, 50);
            this.ptype.TabIndex = 157;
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
            this.navigatecc.CustomBoderStyle = CustomBorderStyle.RoundRect;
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
            this.navigatecc.Size = new Size(996, 48);
            this.navigatecc.TabIndex = 3;
            // 
            // navigator
            // 
            this.navigator.ArrowStyle = NavigateScrollArrowStyle.Arrow;
            this.navigator.ArrowWidth = 40;
            this.navigator.BackColor = Color.White;
            this.navigator.BorderColor = Color.Transparent;
            this.navigator.ButtonStyle = SelectButtonStyle.DropDown;
            this.navigator.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.LeftTop = 16;
            this.navigator.ChildProperties.ArcArgsData.RightBottom = 16;
            this.navigator.ChildProperties.ArcArgsData.RightTop = 16;
            this.navigator.ChildProperties.ArcArgsData.Shape = null;
            this.navigator.ChildProperties.ArrowBottomOffset = 0;
            this.navigator.ChildProperties.ArrowDockStyle = ArrowDockStyle.Top;
            this.navigator.ChildProperties.ArrowHeight = 15;
            this.navigator.ChildProperties.ArrowLefOffset = 15;
            this.navigator.ChildProperties.ArrowRigthOffset = -30;
            this.navigator.ChildProperties.ArrowTopOffset = 0;
            this.navigator.ChildProperties.ArrowWidth = 20;
            this.navigator.ChildProperties.BackColor = Color.WhiteSmoke;
            this.navigator.ChildProperties.BorderColor = Color.DarkGray;
            this.navigator.ChildProperties.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.navigator.ChildProperties.FormHorizontalAlign = FormHorizontalAlign.Center;
            this.navigator.ChildProperties.FormVerticalAlign = FormVerticalAlign.Bottom;
            this.navigator.ChildProperties.Height = 300;
            this.navigator.ChildProperties.ItemForeColor = Color.FromArgb(40, 40, 40);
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
            this.navigator.DisplayStyle = DisplayStyle.Text;
            this.navigator.Dock = DockStyle.Fill;
            this.navigator.FaceStyle = NavigateScrollStyle.Default;
            this.navigator.Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.navigator.ForeColor = Color.FromArgb(255, 195, 0);
            this.navigator.ItemBackColor = Color.White;
            this.navigator.ItemForeColor = Color.FromArgb(40, 40, 40);
            this.navigator.ItemPaddingSpace = 7;
            this.navigator.Location = new Point(8, 3);
            this.navigator.Margin = new Padding(3, 4, 3, 4);
            this.navigator.Name = "navigator";
            this.navigator.Padding = new Padding(1);
            this.navigator.SelectedItemBackColor = Color.FromArgb(255, 195, 0);
            this.navigator.SelectedItemForeColor = Color.FromArgb(40, 40, 40);
            this.navigator.Size = new Size(980, 42);
            this.navigator.TabIndex = 1;
            this.navigator.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.navigator.ValueMember = null;
            // 
            // SetOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(1024, 768);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = Color.Empty;
            this.contentPanel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.plTip.ResumeLayout(false);
            this.plTip.PerformLayout();
            this.bannerBottom.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.windowTitle.ResumeLayout(false);
            this.ptype.ResumeLayout(false);
            this.navigatecc.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
