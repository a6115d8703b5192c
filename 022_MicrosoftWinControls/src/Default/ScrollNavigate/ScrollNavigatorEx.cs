/*
 * Shows a horizontal strip of selectable items built from a DataTable or a list, and pages them
 * inside the icc panel. In Text display style the previous/next arrow labels do the paging; in any
 * other style a drop-down button opens a ScrollNavigatorChildForm popup instead. Create turns
 * DataSource rows into ScrollItemFlat or ScrollItemRound controls kept in m_items, all hidden at
 * first, and ScrollPage with the SetVisible_* helpers then decides which run of items fits the
 * panel width. Item visibility is the only paging state: the first and last visible items are read
 * back to find where the next page starts. Selection goes through SetCurrentItem, and callers are
 * told through public delegate fields such as AfterSelect.
 */
namespace Microsoft.WinControls.Default.ScrollNavigate
{
    using Microsoft.Common;
    using Microsoft.WinControls.Base;
    using Microsoft.WinControls.Common;
    using Microsoft.WinControls.ComModel;
    using Microsoft.WinControls.Default.DropDownIcon;
    using Microsoft.WinControls.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 扩展分屏滚动
    /// </summary>
    public class ScrollNavigatorEx : UserControl
    {
        #region property viriables
        /// <summary>
        /// Drawn as the one-pixel outer frame in OnPaintBackground.
        /// </summary>
        private Color m_borderColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// Chooses the item class in CreateItem; it is read only when items are built, so a change
        /// needs a new Create call.
        /// </summary>
        private NavigateScrollStyle m_faceStyle;
        private Color m_itemForeColor = Color.Black;
        private Color m_itemBackColor = Color.White;
        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        private Color m_selectedItemBackColor = Color.White;
        /// <summary>
        /// These three values are copied only into round-style items by CreateItem, but into every
        /// item by RefreshUI.
        /// </summary>
        private int m_itemSpace = 0;
        private int m_selectItemRadius = 0;
        private int m_itemWidth = 0;
        private NavigateScrollArrowStyle m_arrowStyle;
        private Color m_disabledImageColor = Color.Empty;
        private int m_itemPaddingSpace = 10;
        private TextRenderingHint m_textRenderingHint = TextRenderingHint.SystemDefault;
        /// <summary>
        /// Text shows the previous/next arrows; any other value shows the drop-down button instead,
        /// as SetDisplayStyle applies.
        /// </summary>
        private DisplayStyle m_diplayStyle;
        /// <summary>
        /// Applied as the width of both arrows and the drop-down button at the end of SetFace.
        /// </summary>
        private int m_arrowWidth = 35;
        /// <summary>
        /// Handed to each item as its TipData when the item is created.
        /// </summary>
        private NumericTipData m_tipData = new NumericTipData();
        #endregion

        #region global variables
        /// <summary>
        /// Last item clicked; it becomes the popup's LinkControl in Text display style when the
        /// popup is first built.
        /// </summary>
        private ScrollItemBase m_curItem = null;
        /// <summary>
        /// Items in data order; each item's Index equals its position here, which the paging code
        /// relies on when it turns a visible item's Index back into a list position.
        /// </summary>
        private List<ScrollItemBase> m_items = new List<ScrollItemBase>();
        /// <summary>
        /// Created lazily by SetPopupVisible and disposed together with this control.
        /// </summary>
        private ScrollNavigatorChildForm m_popupForm = null;
        /// <summary>
        /// Toggle state for the drop-down button; popupForm_afterHide resets it when the popup
        /// hides itself.
        /// </summary>
        private bool m_popupVisible = false;
        private bool m_dropdownIsLoaded = false;
        #endregion

        #region object structure
        public ScrollNavigatorEx()
        {
            // The child controls must exist first, because SetDisplayStyle shows or hides them;
            // user painting with double buffering then cuts flicker while items are shown and
            // hidden.
            this.InitializeComponent();

            this.SetDisplayStyle();
            
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Reapplies the style bits just set to the control.
            this.UpdateStyles();
        }

        #endregion

        #region override methods
        /// <summary>
        /// Adds an extended window style bit to the creation parameters, so it is present on every
        /// window handle created for this control.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        #endregion

        #region events
        /// <summary>
        /// Public delegate fields rather than events; each is invoked directly after a null check,
        /// and AfterDeactivate is copied into the popup only when the popup is first built.
        /// </summary>
        public EventHandler AfterSelect;
        public EventHandler AfterDeactivate;
        public EventHandler AfterDropDownButtonClick;
        public EventHandler AfterPopupFormSelect;
        #endregion

        #region property methods
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        public NavigateScrollStyle FaceStyle
        {
            get { return m_faceStyle; }
            set { m_faceStyle = value; }
        }

        /// <summary>
        /// Gets or sets the ScrollNavigatorEx component arrow's style.
        /// </summary>
        public NavigateScrollArrowStyle ArrowStyle
        {
            get { return m_arrowStyle; }
            set 
            { 
                m_arrowStyle = value;

                // Redraws the arrows at once instead of waiting for the next load or paging step.
                this.SetFace();
            }
        }

        /// <summary>
        /// Gets or sets the width of ScrollNavigatorEx component arrow.
        /// </summary>
        public int ArrowWidth
        {
            get { return m_arrowWidth; }
            set 
            { 
                m_arrowWidth = value;

                // Also resizes the arrows and the drop-down button, since SetFace ends by applying
                // ArrowWidth.
                this.SetFace();
            }
        }
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set
            {
                m_itemForeColor = value;
                // The arrow labels take the new colour at once; items receive it only on Create or
                // RefreshUI.
                this.btnPrevious.ForeColor = this.btnNext.ForeColor = this.ItemForeColor;
            }
        }
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            // Stored only; existing items see it after RefreshUI, and the arrow labels use it
            // again on mouse leave.
            set { m_itemBackColor = value; }
        }
        public Color SelectedItemForeColor
        {
            get { return m_selectedItemForeColor; }
            set { m_selectedItemForeColor = value; }
        }
        public Color SelectedItemBackColor
        {
            get { return m_selectedItemBackColor; }
            set { m_selectedItemBackColor = value; }
        }
        public int ItemSpace
        {
            get { return m_itemSpace; }
            set { m_itemSpace = value; }
        }
        public int SelectItemRadius
        {
            get { return m_selectItemRadius; }
            set { m_selectItemRadius = value; }
        }
        public int ItemWidth
        {
            get { return m_itemWidth; }
            set { m_itemWidth = value; }
        }
        public Color DisabledImageColor
        {
            get
            {
                // Color.Empty makes SetFace dim disabled arrows with its fixed setting; any other
                // colour is passed to GetDisableImage instead.
                return m_disabledImageColor;
            }
            set
            {
                m_disabledImageColor = value;
            }
        }

        /// <summary>
        /// 获取或设置图标、文字之间的空白区域
        /// </summary>
        public int ItemPaddingSpace
        {
            get { return m_itemPaddingSpace; }
            set { m_itemPaddingSpace = value; }
        }

        /// <summary>
        /// Gets or sets the rendering mode for text associated with the item.
        /// </summary>
        public TextRenderingHint TextRenderingHint
        {
            get { return m_textRenderingHint; }
            set { m_textRenderingHint = value; }
        }

        /// <summary>
        /// 滚动内容的显式方式
        /// </summary>
        public DisplayStyle DisplayStyle
        {
            get { return m_diplayStyle; }
            set 
            { 
                m_diplayStyle = value;
                // Swaps the arrows and the drop-down button immediately.
                this.SetDisplayStyle();
            }
        }

        public SelectButtonStyle ButtonStyle
        {
            // Forwarded straight to the drop-down button, with no local copy.
            get { return this.btnDropDown.ButtonStyle; }
            set
            {
                this.btnDropDown.ButtonStyle = value;
            }
        }

        /// <summary>
        /// 获取或设置是滚动条件发生改变的数个当前值记录数据对象
        /// </summary>
        public NumericTipData TipData
        {
            get { return m_tipData; }
            set { m_tipData = value; }
        }

        /// <summary>
        /// Gets or sets the property to display item text
        /// </summary>
        public String DisplayMember { get; set; }

        /// <summary>
        /// Gets or sets the property as item value
        /// </summary>
        public String ValueMember { get; set; }

        /// <summary>
        /// Gets or sets data source.
        /// Support DataTable、List
        /// </summary>
        public Object DataSource { get; set; }  

        /// <summary>
        /// Content serialization makes the designer save the inner settings of this object rather
        /// than replace the object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData ChildProperties
        {
            get
            {
                return this.m_chidProperties;
            }
            set
            {
                this.m_chidProperties = value;
            }
        }

        private FormFaceExtensionData m_chidProperties = new FormFaceExtensionData();
        #endregion

        #region public methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies arrow images, colours and widths once the control is loaded, when BackColor
            // and the designer-set style properties are final.
            this.SetFace();

            this.SetDisplayStyle();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Graphics g = e.Graphics;
            // The rectangle is one pixel smaller than the control because DrawRectangle covers
            // Width+1 by Height+1 pixels; the 1-pixel Padding keeps the docked children off this
            // frame.
            Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (Pen borderPen = new Pen(this.BorderColor))
            {
                g.DrawRectangle(borderPen, rectangle);
            }
        }

        /// <summary>
        /// 创建控件内容
        /// </summary>
        public void Create(bool _isLayout = false)
        {
            // Hides the panel while its contents are rebuilt, and disposes the old items because
            // clearing Controls does not dispose them.
            this.icc.Visible = false;
            this.icc.Controls.Clear();
            foreach (ScrollItemBase oldItem in this.m_items)
            {
                oldItem.Dispose();
            }
            this.m_curItem = null;
            this.m_items = new List<ScrollItemBase>();
            // Plain assignment, so repeated Create calls keep a single drop-down handler.
            this.btnDropDown.CustomClick = btnDropdown_click;

            // With no source or no DisplayMember the control is left empty and icc stays hidden.
            if (this.DataSource == null
                || string.IsNullOrEmpty(DisplayMember))
            {
                return;
            }

            // One Graphics object serves every InitFace call and is disposed after the items are
            // built.
            Graphics g = this.CreateGraphics();

            Object source = this.DataSource;
            // Only an object whose runtime type name is exactly DataTable takes the table path;
            // everything else is treated as a list.
            string tagName = source.GetType().Name;
            if (tagName == "DataTable")
            {
                DataTable dataSource = source as DataTable;

                for (int _six = 0; _six < dataSource.Rows.Count; _six++)
                {
                    DataRow data = dataSource.Rows[_six] as DataRow;

                    string _text = "" ;

                    // A missing display column gives the item empty text rather than an exception.
                    if (dataSource.Columns.Contains(this.DisplayMember))
                    {
                        _text = data[this.DisplayMember].ToString();
                    }

                    // The row itself is passed on as the item's data.
                    this.CreateItem(g, data, _six, _text);
                }

                // Items are added once, after all are built, in index order; they stay hidden
                // until a paging step shows them.
                this.icc.Controls.AddRange(this.m_items.ToArray());
            }
            else
            {
                List<Object> dataList = Entity.ConvertObjectToList<Object>(source);

                // 创建滚动单元
                for (int _six = 0; _six < dataList.Count; _six++)
                {
                    Object data = dataList[_six];
                    string _text = Entity.GetValue<string>(data, this.DisplayMember);
                    this.CreateItem(g, data, _six, _text);
                }

                this.icc.Controls.AddRange(this.m_items.ToArray());
            }

            g.Dispose();
            // Decides from the total item width whether the drop-down button is needed.
            this.SetBtnDropdownVisible();

            this.icc.Visible = true;

            // Only a layout request shows the first page; without it the freshly built items stay
            // hidden until a later paging step.
            if (_isLayout)
            {
                this.ScrollPage("init");
                this.SetBtnDropdownVisible();
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshUI()
        {
            // Arrow labels take ItemBackColor here, while SetFace sets them to BackColor;
            // whichever runs last wins.
            this.icc.BackColor = this.BackColor;
            this.btnPrevious.BackColor = this.ItemBackColor;
            this.btnNext.BackColor = this.ItemBackColor;

            Graphics g = this.CreateGraphics();
            // Each item gets the current appearance values, has its face rebuilt from its own Data
            // and Text, and has its checked state reapplied, so a restyle keeps the selection.
            foreach (ScrollItemBase item in this.m_items)
            {
                item.ItemForeColor = this.ItemForeColor;
                item.ItemBackColor = this.ItemBackColor;
                item.SelectedItemForeColor = this.SelectedItemForeColor;
                item.SelectedItemBackColor = this.SelectedItemBackColor;
                item.SelectItemRadius = this.SelectItemRadius;
                item.ItemSpace = this.ItemSpace;
                item.ItemWidth = this.ItemWidth;
                item.TextRenderingHint = this.TextRenderingHint;

                item.InitFace(g, this, item.Data, item.Text);

                item.SetStatus(item.Checked);

                item.Refresh();
            }

            g.Dispose();

            this.Refresh();
        }

        /// <summary>
        /// 显示子集面板 
        /// </summary>
        /// <param name="_dataSource"></param>
        public void ShowChildLevelForm(Object _dataSource, BindConfig _binder = null)
        {
            
        }

        /// <summary>
        /// show drop-down form
        /// </summary>
        /// <param name="_dataSource"></param>
        public void ShowDoropDownForm(Object _dataSource, BindConfig _binder = null)
        {
            // An empty or null source hides any open popup and shows nothing; the popup is not
            // created for it.
            if (this.GetSourceCount(_dataSource) == 0)
            {
                if (this.m_popupForm != null)
                {
                    this.m_popupForm.Visible = false;
                }
                return;
            }

            // Without a binder, the popup uses this control's own DisplayMember and ValueMember.
            if (_binder == null)
            {
                _binder = new BindConfig();
                _binder.DisplayMember = this.DisplayMember;
                _binder.ValueMemeber = this.ValueMember;
            }

            // SetPopupVisible(false) only builds the popup hidden here; the Show call below is
            // what displays it.
            if (this.m_popupForm == null)
            {
                this.SetPopupVisible(false);
            }
            ScrollNavigatorChildForm popupForm = this.m_popupForm; ;
            popupForm.Show();
            popupForm.BringToFront();
            popupForm.ShowData(_dataSource, _binder);
        }

        /// <summary>
        /// 获取当前值
        /// </summary>
        /// <returns></returns>
        public ScrollItemBase GetCurrentItem()
        {
            // Returns the first checked item in list order, or null when nothing is checked.
            foreach (ScrollItemBase item in this.m_items)
            {
                if (item.Checked)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 设置当前值
        /// </summary>
        /// <param name="_index"></param>
        public void SetCurrentItem(int _index, bool _isTriggerClick = false)
        {
            // Indexes at or beyond Count are ignored without error. The single-argument call
            // resolves to the private overload, which checks only this item, and AfterSelect
            // receives the item as sender with null event args.
            if (_index < this.m_items.Count)
            {
                ScrollItemBase item = this.m_items[_index];
                this.SetCurrentItem(item);
                if (_isTriggerClick && AfterSelect != null) 
                { 
                    AfterSelect(item, null); 
                }
            }
        }

        public void SetCurrentItem(ScrollItemBase _item, bool _isTriggerClick = false)
        {
            // Matches by reference, so an item not in m_items changes nothing; the index overload
            // handles the optional AfterSelect call.
            for (int six = 0; six < this.m_items.Count; six++)
            {
                if (this.m_items[six] == _item)
                {
                    this.SetCurrentItem(six, _isTriggerClick);
                }
            }
        }

        public void SetCurrentItem(string _value, bool _isTriggerClick = false)
        {
            // Compares each item's ValueMember value, read from its Data, with the given string.
            // The loop does not stop at a match, so with duplicates every match is selected in
            // turn, the last one stays checked, and AfterSelect may fire more than once.
            for (int six = 0; six < this.m_items.Count; six++)
            {
                if (Entity.GetValue<string>(this.m_items[six].Data, this.ValueMember).Equals(_value.ToString()))
                {
                    this.SetCurrentItem(six, _isTriggerClick);
                }
            }
        }

        /// <summary>
        /// 动态设置图标开关按钮的可见性
        /// </summary>
        private void SetBtnDropdownVisible()
        {
            // The button is hidden when all items together are narrower than icc, or in Text
            // style, and shown otherwise. Example: three 100-wide items in a 321-wide panel total
            // 300, so the button stays hidden.
            int totalWidth = 0;
            foreach (ScrollItemBase item in this.m_items)
            {
                totalWidth += item.Width;
            }

            if (totalWidth < this.icc.Width)
            {
                this.btnDropDown.Visible = false;
                return;
            }


            if (this.m_diplayStyle == DisplayStyle.Text)
            {
                this.btnDropDown.Visible = false;
                return;
            }

            this.btnDropDown.Visible = true;            
        }

        #endregion

        #region private acts
        /// <summary>
        /// when size is changed,recalculate visible item count per a page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollNavigator_sizeChanged(object sender, EventArgs e)
        {
            // There is nothing to page before Create has built items. A resize keeps the first
            // visible item where it can, then rechecks the drop-down button against the new width.
            if (this.DataSource == null 
                || m_items.Count == 0)
            {
                return;
            }

            this.ScrollPage("resize");

            SetBtnDropdownVisible();
        }
        
        /// <summary>
        /// when icc is changed,recalculate visible item count per a page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void icc_SizeChanged(object sender, EventArgs e)
        {
            // Re-flows from item 0; SetVisible_Next sets visibility for every item from its start
            // index on, so a start of 0 covers the whole list.
            this.SetVisible_Next(0);
            this.Refresh();
        }

        /// <summary>
        /// binder ui action
        /// butotns:btnPrevious and btnNext
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // The label's Name picks the direction; any sender not named btnPrevious pages
            // forward.
            this.ScrollPage((sender as Control).Name == "btnPrevious" ? "previous" : "next");
        }

        private void buttons_mouseEnter(object sender, EventArgs e)
        {
            (sender as Control).ForeColor = Color.White;
            (sender as Control).BackColor = Color.FromArgb(255, 200, 200, 200);
        }

        private void buttons_mouseMove(object sender, MouseEventArgs e)
        {
            (sender as Control).ForeColor = Color.White;
            (sender as Control).BackColor = Color.FromArgb(255, 200, 200, 200);
        }

        private void buttons_mouseLeave(object sender, EventArgs e)
        {
            (sender as Control).ForeColor = this.ItemForeColor;
            (sender as Control).BackColor = this.ItemBackColor;
        }

        /// <summary>
        /// bind event to item click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_click(object sender, EventArgs e)
        {
            // Records the clicked item as the popup link, checks it and unchecks the rest, then
            // forwards the item's own click arguments to AfterSelect.
            this.m_curItem = sender as ScrollItemBase;
            this.SetCurrentItem(this.m_curItem);
            if (AfterSelect != null) 
            { 
                AfterSelect(sender, e); 
            }
        }

        private void btnDropdown_click(object sender, EventArgs e)
        {
            // Each click flips the stored state. SetPopupVisible always leaves the form created,
            // so AfterDropDownButtonClick runs only on clicks that leave the popup shown.
            this.m_popupVisible = !this.m_popupVisible;
            this.SetPopupVisible(this.m_popupVisible);
            if (AfterDropDownButtonClick != null) 
            { 
                if (this.m_popupForm == null || this.m_popupForm.Visible) 
                {
                    AfterDropDownButtonClick(sender, e); 
                }
            }           
        }

        private void popupForm_afterSelect(object sender, EventArgs e)
        {
            // The popup's selected control carries its data item in Tag; scrolling to it also
            // checks the matching item and fires AfterSelect through SetCurrentItem.
            object data = (sender as Control).Tag;
            this.ScrollToItem(data);
            if (AfterPopupFormSelect != null) 
            { 
                AfterPopupFormSelect(sender, e); 
            }
        }
        private void popupForm_afterHide(object sender, EventArgs e)
        {
            // Keeps the toggle in step when the popup hides itself, so the next button click opens
            // it again.
            this.m_popupVisible = false;
        }

        /// <summary>
        /// create item
        /// </summary>
        private void CreateItem(Graphics _g, Object _data, int _index, string _text)
        {
            // Builds one hidden item of the class chosen by FaceStyle. It copies the colours, text
            // hint and TipData into the item and wires its click to item_click before InitFace
            // lays it out.
            ScrollItemBase item = null;
            switch (FaceStyle)
            {
                case NavigateScrollStyle.Flat:
                    item = new ScrollItemFlat();
                    item.ItemForeColor = this.ItemForeColor;
                    item.ItemBackColor = this.ItemBackColor;
                    item.SelectedItemForeColor = this.m_selectedItemForeColor;
                    item.SelectedItemBackColor = this.m_selectedItemBackColor;
                    item.Visible = false;
                    item.ItemClick = this.item_click;
                    item.TextRenderingHint = this.TextRenderingHint;
                    item.TipData = this.TipData;

                    item.InitFace(_g, this, _data, _text);

                    break;
                case NavigateScrollStyle.Round:
                    item = new ScrollItemRound();
                    item.ItemForeColor = this.ItemForeColor;
                    item.ItemBackColor = this.ItemBackColor;
                    item.SelectedItemForeColor = this.m_selectedItemForeColor;
                    item.SelectedItemBackColor = this.m_selectedItemBackColor;
                    item.SelectItemRadius = this.SelectItemRadius;
                    item.ItemSpace = this.ItemSpace;
                    item.ItemWidth = this.ItemWidth;
                    item.Visible = false;
                    item.ItemClick = this.item_click;
                    item.TextRenderingHint = this.TextRenderingHint;
                    item.TipData = this.TipData;

                    item.InitFace(_g, this, _data, _text);

                    break;
            }

            // Left docking lines the items up side by side in icc; Index records the list position
            // used by the paging code.
            item.Dock = DockStyle.Left;
            item.Index = _index;

            this.m_items.Add(item);
        }

        private void SetCurrentItem(ScrollItemBase _curItem)
        {
            // Sets every item's status, true only for the given item, so at most one item is
            // checked; passing null unchecks all. No event fires here.
            foreach (ScrollItemBase item in this.m_items)
            {
                item.SetStatus(item == _curItem);
            }
        }

        /// <summary>
        /// 滚动到当前值选项
        /// </summary>
        /// <param name="_item"></param>
        private void ScrollToItem(Object _data)
        {
            ScrollItemBase targetItem = this.GetItemByData(_data);
            // When no child of icc matches the data, or the match is already on screen, nothing
            // happens and the selection is not changed either.
            if (targetItem == null || targetItem.Visible)
            {
                return;
            }

            int firstVisibleIndex = this.GetFirstVisibleIndex();

            // A target after the current page becomes the last visible item; a target before it
            // becomes the first. Example: 100-wide items, 300-wide panel, page 0–1, target 4, so
            // SetVisible_Previous(4) shows items 2, 3 and 4.
            if (targetItem.Index > firstVisibleIndex)
            {
                this.ScrollItem_Next(targetItem);
            }
            else
            {
                this.ScrollItem_Previous(targetItem);
            }

            // The public overload is used, so AfterSelect fires for a popup pick.
            this.SetCurrentItem(targetItem, true);
        }

        private void ScrollItem_Next(ScrollItemBase _scrollItem)
        {
            // Fills the page backward from the target, leaving the target on the right.
            this.SetVisible_Previous(_scrollItem.Index);
        }

        private void ScrollItem_Previous(ScrollItemBase _scrollItem)
        {
            // Fills the page forward from the target, leaving the target on the left.
            this.SetVisible_Next(_scrollItem.Index);
        }

        /// <summary>
        /// Show item data through paging 
        /// </summary>
        /// <param name="_action"></param>
        private void ScrollPage(string _action)
        {
            // The start is the last visible item for next, the first visible item for previous and
            // resize, and 0 for init or when nothing is visible.
            int six = this.GetFirstDisplayItem(_action);

            if (_action == "previous")
            {
                // Moving back starts one before the first visible item; when item 0 is already
                // shown, or nothing is, the page is left as it is.
                six--;
                if (six < 0)
                {
                    six = 0;
                }

                if (this.GetFirstVisibleIndex() < 1)
                {
                    return;
                }
            }
            else if (_action == "next")
            {
                // Moving forward starts one after the last visible item; when that is past the
                // end, the page is left as it is.
                six++;

                if (six > this.m_items.Count - 1)
                {
                    return;
                }

                if (six > this.m_items.Count - 1)
                {
                    six = this.m_items.Count - 1;
                }
            }

            // reset show item's visible
            foreach (ScrollItemBase item in m_items)
            {
                // Every item is hidden before the new page is drawn, so only the chosen run
                // remains visible.
                item.Visible = false;
            }

            // A previous step that lands on item 0 falls through to SetVisible_Next(0), as next
            // and init do. Example: 100-wide items, 300-wide panel, page 2–3: next starts at 4 and
            // shows items 4–5, while previous starts at 1 and shows items 0–1.
            if (_action == "previous" && six > 0)
            {
                this.SetVisible_Previous(six);
            }
            else if (_action == "resize")
            {
                this.SetVisible_Resize(six);
            }
            else
            {
                this.SetVisible_Next(six);
            }

            // Arrow enabled states and images follow the new page.
            this.SetEnabled();
        }

        /// <summary>
        /// 设置下一项可见
        /// </summary>
        /// <param name="_six"></param>
        private void SetVisible_Next(int _six)
        {
            if (this.m_items.Count == 0)
            {
                return;
            }

            // Shows items from the start index while their running width plus 3 stays within
            // icc.Width, and hides every later one; items before the start are not touched.
            // Example: icc 300, items 100 wide, start 0: totals 100 and 200 pass, 300+3 fails, so
            // items 0 and 1 show.
            int totalWidth = 0;
            bool isOver = false;

            // found max index of current item to get page
            for (int index = _six; index < this.m_items.Count; index++)
            {
                ScrollItemBase item = this.m_items[index];
                totalWidth += item.Width;
                // isOver keeps every item after the first overflow hidden.
                if (isOver || totalWidth + 3 > this.icc.Width)
                {
                    item.Visible = false;
                    isOver = true;
                }
                else
                {
                    item.Visible = true;
                }

                // Bringing items to the front in index order re-stacks them, so for left-docked
                // controls their left-to-right order follows the index.
                item.BringToFront();
            }
        }

        /// <summary>
        /// 设置上一项可见
        /// </summary>
        /// <param name="_six"></param>
        private void SetVisible_Previous(int _six)
        {
            if (this.m_items.Count == 0)
            {
                return;
            }

            // A start below 1 returns without changing visibility.
            if (_six < 1)
            {
                return;
            }

            int totalWidth = 0;
            
            for (int index = _six; index >= 0; index--)
            {
                ScrollItemBase item = this.m_items[index];
                totalWidth += item.Width;
                if (totalWidth > this.icc.Width + 5)
                {
                    break;
                }
            }

            // All items are hidden, then the page is filled backward from the start while the
            // running width stays within icc.Width plus 5, so the start item ends up as the
            // rightmost visible one.
            foreach (ScrollItemBase item in this.m_items)
            {
                item.Visible = false;
            }

            totalWidth = 0;
            for (int index = _six; index >= 0; index--)
            {
                ScrollItemBase item = this.m_items[index];
                totalWidth += item.Width;
                if (totalWidth <= this.icc.Width + 5)
                {
                    item.Visible = true;
                }
                else
                {
                    item.Visible = false;
                }
            }

        }

        private void SetVisible_Resize(int _six)
        {
            // Finds a start from which the remaining items overflow icc.Width plus 5. If the
            // current start leaves spare room, it steps back one item at a time until the items
            // from there on overflow, then moves forward one. Example: panel 300, items 100 wide,
            // start 4 uses 200; start 3 gives 300 and start 2 gives 400 > 305, so the start
            // becomes 3 and items 3–5 show.
            int totalWidth = 0;
            bool isOver = false;

            for (int index = _six; index < m_items.Count; index++)
            {
                ScrollItemBase item = this.m_items[index];
                totalWidth += item.Width;
                if (totalWidth > icc.Width + 5)
                {
                    isOver = true;

                    break;
                }
            }

            while (!isOver)
            {
                // Reaching item 0 without overflow means everything fits, so every item from 0 is
                // shown.
                _six--;
                if (_six < 0)
                {
                    _six = 0;
                    break;
                }
                
                totalWidth = 0;
                for (int index = _six; index < m_items.Count; index++)
                {
                    ScrollItemBase item = this.m_items[index];
                    totalWidth += item.Width;                    
                    if (totalWidth > icc.Width + 5)
                    {
                        isOver = true;
                        _six++;
                        break;
                    }
                }
            }

            totalWidth = 0;
            // Items that fit from the start are shown; items before the start and the overflow
            // stay hidden from ScrollPage's reset.
            for (int index = _six; index < m_items.Count; index++)
            {
                ScrollItemBase item = this.m_items[index];
                totalWidth += item.Width;
                if (totalWidth <= icc.Width + 5)
                {
                    item.Visible = true;
                }
            }

            // Rechecks the drop-down button against the new width.
            SetButtonVisible();
        }

        public void SetPopupVisible(bool _value)
        {
            // Builds the popup once, with no taskbar entry and delayed leave; IsFocused and
            // Visible are set to the requested value on every call.
            if (this.m_popupForm == null)
            {
                this.m_popupForm = new ScrollNavigatorChildForm();
                this.m_popupForm.IsDelayLeave = true;
                this.m_popupForm.ShowInTaskbar = false;

                // Attributes, including the link control, are set only here at creation, so later
                // DisplayStyle or selection changes do not move the popup's anchor.
                this.SetPopupFormAttributes();

                this.m_popupForm.AfterHide = this.popupForm_afterHide;
            }

            this.m_popupForm.IsFocused = _value;
            this.m_popupForm.Visible = _value;
            this.m_popupForm.BringToFront();
        }

        private void SetPopupFormAttributes()
        {
            ScrollNavigatorChildForm _popupForm = this.m_popupForm;
            ScrollItemBase _curItem = this.m_curItem;
            _popupForm.FormBorderStyle = FormBorderStyle.None;
            _popupForm.StartPosition = FormStartPosition.Manual;
            _popupForm.IsShowShadow = false;
            _popupForm.FaceExtensionData = this.ChildProperties;
            _popupForm.AfterSelect = this.popupForm_afterSelect;
            _popupForm.AfterDeactivate = this.AfterDeactivate;

            FormFaceExtensionData extensionData = this.ChildProperties;

            // In Text style the popup links to the last clicked item, which is null if no item has
            // been clicked yet; otherwise it links to the drop-down button.
            if (this.DisplayStyle == DisplayStyle.Text)
            {
                extensionData.LinkControl = _curItem;
            }
            else
            {
                extensionData.LinkControl = this.btnDropDown;
            }

            // Corner settings become a new ArcArgsData(16) before InitDefaultFace builds the face.
            extensionData.ArcArgsData = new ArcArgsData(16);
            _popupForm.InitDefaultFace();
        }

        /// <summary>
        /// get total DataTable or List count
        /// </summary>
        /// <param name="_source"></param>
        /// <returns></returns>
        private int GetSourceCount(Object _source)
        {
            // Null counts as empty. A DataTable reports its row count; any other source is asked
            // for a member named Count through Entity.GetValue.
            if (_source == null)
            {
                return 0;
            }

            int totalCount = 0;
            string tagName = _source.GetType().Name;
            if (tagName == "DataTable")
            {
                totalCount = (_source as DataTable).Rows.Count;
            }
            else
            {
                totalCount = Entity.GetValue<int>(_source, "Count");
            }

            return totalCount;
        }

        /// <summary>
        /// find the first showed item index on current page
        /// </summary>
        public int GetFirstDisplayItem(string _action)
        {
            // Scans forward for resize and previous and backward for next, returning the Index of
            // the first visible item it meets, which is the first or last item of the page. Init,
            // no visible item, or an empty list gives 0.
            if (_action == "init")
            {
                return 0;
            }

            int six = 0;
            ScrollItemBase item = null;
            for (int index = 0; index < this.m_items.Count; index++)
            {
                switch (_action)
                {
                    case "resize":
                    case "previous":
                        item = this.m_items[index];
                        break;

                    case "next":
                        int sourceIndex = this.m_items.Count - index - 1;
                        item = this.m_items[sourceIndex];
                        break;
                }
                
                if (item.Visible)
                {
                    six = item.Index;

                    break;
                }
            }

            return six;
        }

        /// <summary>
        /// 获取第一个可见的索引值
        /// </summary>
        /// <returns></returns>
        public int GetFirstVisibleIndex()
        {
            // Unlike GetFirstDisplayItem, this returns -1 rather than 0 when no item is visible,
            // which lets ScrollPage tell an empty page from one starting at item 0.
            for (int index = 0; index < this.m_items.Count; index++)
            {
                if (this.m_items[index].Visible)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// 获取指定条件的子项
        /// </summary>
        /// <returns></returns>
        private ScrollItemBase GetItemByData(object _data)
        {
            // Compares the data's ValueMember text with the same member read from each icc child's
            // Tag. Children that are not items are skipped, the first match wins, and string
            // equality means two null keys also match.
            String key = Entity.GetValue<String>(_data, this.ValueMember);
            for (int six = 0; six < this.icc.Controls.Count; six++ )
            {
                Control item = this.icc.Controls[six];
                if (item is ScrollItemBase 
                    && Entity.GetValue<String>(item.Tag,this.ValueMember) == key)
                {
                    return item as ScrollItemBase;
                }
            }

            return null;
        }

        /// <summary>
        /// set buttons enabled or not
        /// </summary>
        private void SetEnabled()
        {
            // Previous is disabled when item 0 is on screen, and next when the last item is; with
            // no items, both are disabled.
            if (this.m_items.Count >= 1)
            {
                this.btnPrevious.Enabled = !this.m_items[0].Visible;
                this.btnNext.Enabled = !this.m_items[this.m_items.Count - 1].Visible;
            }
            else
            {
                this.btnNext.Enabled = this.btnPrevious.Enabled = false;
            }

            // SetFace runs after the Enabled flags change because it picks normal or dimmed arrow
            // images from them.
            this.SetFace();
        }

        private void SetFace()
        {
            // Guards calls made before the child controls exist.
            if (this.btnPrevious == null)
            {
                return;
            }

            this.icc.BackColor = this.btnNext.BackColor = this.btnPrevious.BackColor = this.btnDropDown.BackColor = this.BackColor;

            // The previous images are kept so they can be disposed once replaced; an image still
            // in use is not disposed.
            Image oldPrevious = this.btnPrevious.Image, oldNext = this.btnNext.Image;
            switch (this.ArrowStyle)
            {
                case NavigateScrollArrowStyle.LargeArrow:
                    this.btnPrevious.Text = "";
                    this.btnNext.Text = "";

                    // Enabled arrows get a transparent-background copy of the resource; disabled
                    // ones get a dimmed copy, using the fixed setting when DisabledImageColor is
                    // empty and that colour otherwise.
                    if (this.DisabledImageColor == Color.Empty)
                    {
                        Bitmap previousBitMap = Resources.arrowLargeLeft;
                        this.btnPrevious.Image = this.btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(previousBitMap) : GraphicsTool.GetDisableImage(previousBitMap, true, 60);
                        Bitmap nextBitMap = Resources.arrowLargeRight;
                        this.btnNext.Image = this.btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(nextBitMap) : GraphicsTool.GetDisableImage(nextBitMap, true, 60);
                    }
                    else
                    {
                        Bitmap previousBitMap = Resources.arrowLargeLeft;
                        this.btnPrevious.Image = this.btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(previousBitMap) : GraphicsTool.GetDisableImage(previousBitMap, true, this.DisabledImageColor);
                        Bitmap nextBitMap = Resources.arrowLargeRight;
                        this.btnNext.Image = this.btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(nextBitMap) : GraphicsTool.GetDisableImage(nextBitMap, true, this.DisabledImageColor);
                    }

                    break;
                case NavigateScrollArrowStyle.SmallArrow:
                    this.btnPrevious.Text = "";
                    this.btnNext.Text = "";

                    if (this.DisabledImageColor == Color.Empty)
                    {
                        Bitmap previousBitMap = Resources.arrowSmallLeft;
                        this.btnPrevious.Image = this.btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(previousBitMap) : GraphicsTool.GetDisableImage(previousBitMap, true, 60);
                        Bitmap nextBitMap = Resources.arrowSmallRight;
                        this.btnNext.Image = this.btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(nextBitMap) : GraphicsTool.GetDisableImage(nextBitMap, true, 60);
                    }
                    else
                    {
                        Bitmap previousBitMap = Resources.arrowSmallLeft;
                        this.btnPrevious.Image = this.btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(previousBitMap) : GraphicsTool.GetDisableImage(previousBitMap, true, this.DisabledImageColor);
                        Bitmap nextBitmap = Resources.arrowSmallRight;
                        this.btnNext.Image = this.btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(nextBitmap) : GraphicsTool.GetDisableImage(nextBitmap, true, this.DisabledImageColor);
                    }

                    break;
                // Any other style falls back to text characters and removes the images.
                default:
                    this.btnPrevious.Text = "<";
                    this.btnNext.Text = ">";
                    this.btnPrevious.Image = null;
                    this.btnNext.Image = null;
                    break;
            }
            if (oldPrevious != null && oldPrevious != this.btnPrevious.Image) oldPrevious.Dispose();
            if (oldNext != null && oldNext != this.btnNext.Image) oldNext.Dispose();

            this.SetDisplayStyle();

            // ArrowWidth is applied last, after SetDisplayStyle has chosen which buttons show.
            this.btnDropDown.Width = this.btnNext.Width = this.btnPrevious.Width = this.ArrowWidth;
        }

        /// <summary>
        /// 设置显示方式
        /// </summary>
        private void SetDisplayStyle()
        {
            // Returns when called before the child controls exist.
            if (this.btnNext == null)
            {
                return;
            }

            if (this.m_diplayStyle == DisplayStyle.Text)
            {
                this.btnPrevious.Visible = true;
                this.btnNext.Visible = true;

                this.btnDropDown.Visible = false;
            }
            else
            {
                this.btnPrevious.Visible = false;
                this.btnNext.Visible = false;

                this.btnDropDown.Visible = true;
            }

            // icc is docked Fill; bringing it to the front makes it dock after the side buttons,
            // so it takes only the space they leave.
            this.icc.BringToFront();

            this.Refresh();
        }

        /// <summary>
        /// 根据显示策略是否显示下拉按钮
        /// </summary>
        private void SetButtonVisible()
        {
            // 获取集合合计宽度，确认是否显示下滑按钮
            int totalWidth = 0;
            // Same rule as SetBtnDropdownVisible: the drop-down shows only outside Text style and
            // when the items together are at least as wide as icc.
            foreach (ScrollItemBase item in this.m_items)
            {
                totalWidth += item.Width;
            }

            if (this.m_diplayStyle == DisplayStyle.Text)
            {
                this.btnDropDown.Visible = false;
            }
            else 
            {
                this.btnDropDown.Visible = totalWidth >= this.icc.Width;
            }
        }
        #endregion

        #region components
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Labels used as arrow buttons; their Name values are what buttons_click tests.
        /// </summary>
        private System.Windows.Forms.Label btnPrevious;
        private System.Windows.Forms.Label btnNext;
        /// <summary>
        /// Panel that hosts the item controls; its width is the page width every SetVisible_* step
        /// measures against.
        /// </summary>
        private System.Windows.Forms.Panel icc;
        private Microsoft.WinControls.Default.DropDownIcon.DropDownIconEx btnDropDown;

        /// <summary> 
        /// Clean all using elements。
        /// </summary>
        /// <param name="disposing">true:dispose manage elements，otherwise is false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The popup is a separate top-level form, not a child control, so it is disposed here
            // explicitly.
            if (disposing && this.m_popupForm != null)
            {
                this.m_popupForm.Dispose();
                this.m_popupForm = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the arrows dock left and right, the drop-down button docks right, and
        /// icc fills the rest. icc is added first so it docks last, and both SizeChanged handlers
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrollNavigatorEx));
            this.btnPrevious = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Label();
            this.icc = new System.Windows.Forms.Panel();
            this.btnDropDown = new Microsoft.WinControls.Default.DropDownIcon.DropDownIconEx();
            this.SuspendLayout();
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrevious.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.btnPrevious.Location = new System.Drawing.Point(1, 1);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(30, 34);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "<";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            this.btnPrevious.MouseEnter += new System.EventHandler(this.buttons_mouseEnter);
            this.btnPrevious.MouseLeave += new System.EventHandler(this.buttons_mouseLeave);
            this.btnPrevious.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_mouseMove);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNext.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.btnNext.Location = new System.Drawing.Point(387, 1);
            this.btnNext.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(30, 34);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = ">";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            this.btnNext.MouseEnter += new System.EventHandler(this.buttons_mouseEnter);
            this.btnNext.MouseLeave += new System.EventHandler(this.buttons_mouseLeave);
            this.btnNext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_mouseMove);
            // 
            // icc
            // 
            this.icc.BackColor = System.Drawing.SystemColors.Control;
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.ForeColor = System.Drawing.Color.FromArgb(71, 71, 71);
            this.icc.Location = new System.Drawing.Point(31, 1);
            this.icc.Margin = new System.Windows.Forms.Padding(2);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(321, 34);
            this.icc.TabIndex = 2;
            this.icc.SizeChanged += new System.EventHandler(this.icc_SizeChanged);
            // 
            // btnDropDown
            // 
            this.btnDropDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDropDown.BackgroundImage")));
            this.btnDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDropDown.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.CharArrowDown;
            this.btnDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDropDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDropDown.Location = new System.Drawing.Point(352, 1);
            this.btnDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnDropDown.MouseOverBackColor = System.Drawing.Color.FromArgb(178, 224, 249);
            this.btnDropDown.Name = "btnDropDown";
            this.btnDropDown.PopupExtensionData.ArcArgsData.LeftBottom = 16;
            this.btnDropDown.PopupExtensionData.ArcArgsData.LeftTop = 16;
            this.btnDropDown.PopupExtensionData.ArcArgsData.RightBottom = 16;
            this.btnDropDown.PopupExtensionData.ArcArgsData.RightTop = 16;
            this.btnDropDown.PopupExtensionData.ArrowBottomOffset = 0;
            this.btnDropDown.PopupExtensionData.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.btnDropDown.PopupExtensionData.ArrowHeight = 13;
            this.btnDropDown.PopupExtensionData.ArrowLefOffset = 25;
            this.btnDropDown.PopupExtensionData.ArrowRigthOffset = -30;
            this.btnDropDown.PopupExtensionData.ArrowTopOffset = 0;
            this.btnDropDown.PopupExtensionData.ArrowWidth = 20;
            this.btnDropDown.PopupExtensionData.BackColor = System.Drawing.SystemColors.Control;
            this.btnDropDown.PopupExtensionData.BorderColor = System.Drawing.Color.Silver;
            this.btnDropDown.PopupExtensionData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDropDown.PopupExtensionData.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Right;
            this.btnDropDown.PopupExtensionData.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Top;
            this.btnDropDown.PopupExtensionData.Height = 49;
            this.btnDropDown.PopupExtensionData.ItemForeColor = System.Drawing.Color.White;
            this.btnDropDown.PopupExtensionData.ItemPadding = new System.Windows.Forms.Padding(5);
            this.btnDropDown.PopupExtensionData.LinkControl = null;
            this.btnDropDown.PopupExtensionData.OffsetBottom = 0;
            this.btnDropDown.PopupExtensionData.OffsetLeft = -30;
            this.btnDropDown.PopupExtensionData.OffsetRight = 30;
            this.btnDropDown.PopupExtensionData.OffsetTop = 0;
            this.btnDropDown.PopupExtensionData.Opacity = 0.75D;
            this.btnDropDown.PopupExtensionData.ShadowColor = System.Drawing.Color.LightGray;
            this.btnDropDown.PopupExtensionData.ShadowWidth = 3;
            this.btnDropDown.PopupExtensionData.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDropDown.PopupExtensionData.Width = 700;
            this.btnDropDown.PopupForm = null;
            this.btnDropDown.PopupSizeOnForm = true;
            this.btnDropDown.Size = new System.Drawing.Size(35, 34);
            this.btnDropDown.TabIndex = 140;
            // 
            // ScrollNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Controls.Add(this.btnDropDown);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScrollNavigator";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(418, 36);
            this.SizeChanged += new System.EventHandler(this.scrollNavigator_sizeChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
