/*
 * Builds a horizontal strip of clickable items from a DataTable or list-like DataSource and shows
 * as many as fit inside the fill panel icc, with previous/next labels or a drop-down button at the
 * edges. Create must run after DataSource and DisplayMember are set; it builds every item hidden,
 * and ScrollPage, the two size handlers or ScrollToItem then decide which run of items is visible
 * by summing item widths against icc.Width. Selection goes through the SetCurrentItem overloads,
 * which mark one item and may raise AfterSelect. The drop-down button and ShowDoropDownForm share
 * one lazily created popup form whose selections scroll the strip to the matching item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Default.DropDownIcon;

using Microsoft.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    public partial class ScrollNavigator : UserControl
    {
        Color m_borderColor = Color.FromArgb(108, 139, 211);
        NavigateScrollStyle m_faceStyle = NavigateScrollStyle.Flat;
        Color m_itemForeColor = Color.Black;
        Color m_itemBackColor = Color.White;
        Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        Color m_selectedItemBackColor = Color.White;
        /// <summary>
        /// Color.Empty makes SetFace build disabled arrow images with the value 60 instead of a
        /// color.
        /// </summary>
        Color m_disabledImageColor = Color.Empty;

        int m_itemPaddingSpace = 10;
        NavigateScrollArrowStyle m_arrowStyle = NavigateScrollArrowStyle.Char;
        /// <summary>
        /// SetFace applies this width to the previous, next and drop-down buttons alike.
        /// </summary>
        int m_arrowWidth = 35;
        TextRenderingHint m_textRenderingHint = TextRenderingHint.SystemDefault;
        DisplayStyle m_diplayStyle = DisplayStyle.Arrow;
        /// <summary>
        /// CreateItem hands this object to every item it builds.
        /// </summary>
        NumericTipData m_tipData = new NumericTipData();

        string m_displayMember;
        string m_valueMember;
        object m_dataSource;

        /// <summary>
        /// Items in data source order; each item's Index equals its position here, and icc.Controls
        /// holds the same items. Create replaces the list on every call.
        /// </summary>
        List<ScrollItemBase> m_items = new List<ScrollItemBase>();

        /// <summary>
        /// Set only by item_click, so it stays null until the user clicks an item;
        /// SetPopupFormAttributes uses it as the popup's link control in Arrow style.
        /// </summary>
        ScrollItemBase m_curItem = null;

        /// <summary>
        /// Created on first use by SetPopupVisible and reused after that.
        /// </summary>
        ScrollNavigatorChildForm m_popupForm = null;
        FormFaceExtensionData m_chidProperties = new FormFaceExtensionData();

        /// <summary>
        /// Toggled by each drop-down click and reset by the popup's AfterHide, so the next click
        /// shows a form that hid itself instead of trying to hide it again.
        /// </summary>
        bool m_popupVisible = false;
        /// <summary>
        /// Once true, ShowDoropDownForm only shows and raises the form without passing it the new
        /// data.
        /// </summary>
        bool m_dropdownIsLoaded = false;

        /// <summary>
        /// Public delegate fields rather than events; each is invoked only after a null check.
        /// </summary>
        public EventHandler AfterSelect;
        /// <summary>
        /// Copied into the popup when it is created, so assigning it after the popup exists does
        /// not reach that popup.
        /// </summary>
        public EventHandler AfterDeactivate;
        public EventHandler AfterDropDownButtonClick;
        public EventHandler AfterPopupFormSelect;

        public ScrollNavigator()
        {
            // Must run first: SetDisplayStyle and SetFace touch the designer-created buttons and
            // return early while they are null.
            InitializeComponent();

            SetDisplayStyle();

            // User painting with double buffering lets OnPaintBackground draw the border without
            // flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        #region Properties

        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        public NavigateScrollStyle FaceStyle
        {
            get
            {
                return m_faceStyle;
            }
            set
            {
                m_faceStyle = value;
            }
        }

        public NavigateScrollArrowStyle ArrowStyle
        {
            get
            {
                return m_arrowStyle;
            }
            set
            {
                m_arrowStyle = value;
                // Reapplies arrow text or images and the button widths at once.
                SetFace();
            }
        }

        public int ArrowWidth
        {
            get
            {
                return m_arrowWidth;
            }
            set
            {
                m_arrowWidth = value;
                SetFace();
            }
        }

        public Color ItemForeColor
        {
            get
            {
                return m_itemForeColor;
            }
            set
            {
                m_itemForeColor = value;
                // Only the arrow labels are recolored here; items take their colors in CreateItem,
                // so existing items change only after the next Create.
                btnPrevious.ForeColor = btnNext.ForeColor = this.ItemForeColor;
            }
        }

        public Color ItemBackColor
        {
            get
            {
                return m_itemBackColor;
            }
            // Read when items are created and by buttons_mouseLeave, which restores the arrow
            // labels to this color rather than to BackColor as SetFace does.
            set
            {
                m_itemBackColor = value;
            }
        }

        public Color SelectedItemForeColor
        {
            get
            {
                return m_selectedItemForeColor;
            }
            set
            {
                m_selectedItemForeColor = value;
            }
        }

        public Color SelectedItemBackColor
        {
            get
            {
                return m_selectedItemBackColor;
            }
            set
            {
                m_selectedItemBackColor = value;
            }
        }

        public Color DisabledImageColor
        {
            get
            {
                return m_disabledImageColor;
            }
            set
            {
                m_disabledImageColor = value;
            }
        }

        public int ItemPaddingSpace
        {
            get
            {
                return m_itemPaddingSpace;
            }
            set
            {
                m_itemPaddingSpace = value;
            }
        }

        public TextRenderingHint TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                m_textRenderingHint = value;
            }
        }

        public DisplayStyle DisplayStyle
        {
            get
            {
                return m_diplayStyle;
            }
            set
            {
                m_diplayStyle = value;
                // Switches at once between the arrow labels and the drop-down button.
                SetDisplayStyle();
            }
        }

        public SelectButtonStyle ButtonStyle
        {
            get
            {
                return btnDropDown.ButtonStyle;
            }
            set
            {
                btnDropDown.ButtonStyle = value;
            }
        }

        public NumericTipData TipData
        {
            get
            {
                return m_tipData;
            }
            set
            {
                m_tipData = value;
            }
        }

        /// <summary>
        /// Create builds nothing while this is null or empty.
        /// </summary>
        public string DisplayMember
        {
            get => m_displayMember;
            set => m_displayMember = value;
        }

        /// <summary>
        /// Used to match items: SetCurrentItem(string) and GetItemByData compare this member's
        /// value as a string.
        /// </summary>
        public string ValueMember
        {
            get => m_valueMember;
            set => m_valueMember = value;
        }

        public object DataSource
        {
            get => m_dataSource;
            set => m_dataSource = value;
        }

        /// <summary>
        /// Content serialization makes the designer write out the inner values of this object
        /// instead of replacing it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData ChildProperties
        {
            get
            {
                return m_chidProperties;
            }
            set
            {
                m_chidProperties = value;
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs again after the designer has assigned property values, so faces and button
            // visibility match them.
            SetFace();
            SetDisplayStyle();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            // Width and height minus one keep the right and bottom edges of the border inside the
            // client area.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (Pen pen = new Pen(this.BorderColor))
                g.DrawRectangle(pen, rect);
        }

        #region 公共方法
        public void Create(bool _isLayout=false)
        {
            // Hiding the panel while items are removed and added avoids a repaint per item; on
            // early return it stays hidden with an empty item list.
            icc.Visible = false;
            icc.Controls.Clear();
            m_items = new List<ScrollItemBase>();

            // Reassigned on every call, so the drop-down button keeps a single click handler.
            btnDropDown.CustomClick = new EventHandler(btnDropdown_click);

            if (this.DataSource == null || string.IsNullOrEmpty(this.DisplayMember))
                return;
            // Handed to each item's InitFace and disposed after the loop.
            Graphics g = this.CreateGraphics();
            object _source = DataSource;
            // Compares the runtime type's simple name, so only an exact DataTable takes this
            // branch; any other source goes through Entity.ConvertObjectToList.
            if (_source.GetType().Name == "DataTable") 
            {
                DataTable dt = _source as DataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow _data = dt.Rows[i];
                    string _text = "";
                    // A missing display column still creates an item, with empty text.
                    if (dt.Columns.Contains(this.DisplayMember))
                        _text = _data[this.DisplayMember].ToString();
                    CreateItem(g, _data, i, _text);
                }
            }
            else 
            {
                List<object> _sourceList = Entity.ConvertObjectToList<object>(_source);
                for (int i = 0; i < _sourceList.Count; i++)
                {
                    object _data = _sourceList[i];
                    string _text = Entity.GetValue<string>(_data, this.DisplayMember);
                    CreateItem(g, _data, i, _text);
                }
            }

            g.Dispose();

            // Can only hide the drop-down button, when all items fit; it never shows it.
            SetBtnDropdownVisible();
            // Without the flag every item stays hidden from CreateItem until a resize or scroll
            // lays them out; "init" makes ScrollPage start from index 0 through SetVisible_Next.
            if (_isLayout) ScrollPage("init");

            icc.Visible = true;
        }

        public void ShowChildLevelForm(object _dataSource, BindConfig _binder = null)
        {
        }

        public void ShowDoropDownForm(object _dataSource, BindConfig _binder = null)
        {
            // An empty or null source hides an existing popup and stops.
            if (GetSourceCount(_dataSource) == 0)
            {
                if (m_popupForm != null) m_popupForm.Visible = false;
                return;
            }

            // Without a binder the popup binds with this control's own display and value members.
            if (_binder == null)
            {
                _binder = new BindConfig();
                _binder.DisplayMember = this.DisplayMember;
                _binder.ValueMemeber = this.ValueMember;
            }

            // SetPopupVisible(false) creates and configures the form hidden; Show then makes it
            // visible.
            if (m_popupForm == null) SetPopupVisible(false);
            ScrollNavigatorChildForm popupForm = m_popupForm;
            popupForm.Show();
            popupForm.BringToFront();

            if (!m_dropdownIsLoaded)
            {
                popupForm.ShowData(_dataSource, _binder);
                m_dropdownIsLoaded = true;
            }
        }

        /// <summary>
        /// Returns the first item whose Checked is true, or null when none is.
        /// </summary>
        public ScrollItemBase GetCurrentItem()
        {
            foreach (ScrollItemBase item in m_items)
            {
                if (item.Checked)
                    return item;
            }

            return null;
        }

        public void SetCurrentItem(int _index, bool _isTriggerClick=false)
        {
            // An index at or beyond Count is ignored; a negative index reaches the list indexer,
            // which throws.
            if (_index < m_items.Count)
            {
                ScrollItemBase item = m_items[_index];
                // With one argument C# prefers the private overload, which needs no default
                // parameters, so this only updates item states and raises nothing.
                SetCurrentItem(item);
                if (_isTriggerClick && AfterSelect != null)
                {
                    // Raised with the item as sender and null arguments, unlike item_click, which
                    // passes the click's own arguments.
                    AfterSelect(item, null);
                }
            }
        }

        public void SetCurrentItem(ScrollItemBase _item, bool _isTriggerClick = false)
        {
            // Finds the item by reference and routes through the index overload; an item not in
            // the list does nothing.
            for (int i = 0; i < m_items.Count; i++)
            {
                if (m_items[i] == _item)
                {
                    SetCurrentItem(i, _isTriggerClick);
                }
            }
        }

        public void SetCurrentItem(string _value, bool _isTriggerClick = false)
        {
            // Every item whose value matches is selected in turn, each raising AfterSelect when
            // requested, so the last match ends up selected.
            for (int i = 0; i < m_items.Count; i++)
            {
                ScrollItemBase item = m_items[i];
                string _itemValue = Entity.GetValue<string>(item.Data, this.ValueMember);
                if (_itemValue.Equals(_value.ToString()))
                {
                    SetCurrentItem(i, _isTriggerClick);
                }
            }
        }
        #endregion

        #region 事件处理

        void SetBtnDropdownVisible()
        {
            // Sums all item widths; for example items of 80 and 120 give 200, which is less than a
            // 321-wide panel, so the button is hidden.
            int _width = 0;
            foreach (ScrollItemBase item in m_items)
            {
                _width = _width + item.Width;
            }
            if (_width < icc.Width) 
            {
                btnDropDown.Visible = false;
            }
        }

        private void scrollNavigator_sizeChanged(object sender, EventArgs e)
        {
            // Nothing to lay out before Create has produced items.
            if (this.DataSource == null || m_items.Count == 0)
                return;

            ScrollPage("resize");

            // SetVisible_Resize has already set the drop-down button from the total width
            // regardless of DisplayStyle; this call can then only hide it.
            SetBtnDropdownVisible();
        }

        private void icc_SizeChanged(object sender, EventArgs e)
        {
            // Lays out again from the first item whenever the panel's size changes, then repaints
            // the border.
            SetVisible_Next(0);

            this.Refresh();
        }

        private void buttons_click(object sender, EventArgs e)
        {
            // The two labels share this handler and are told apart by their designer Name, so
            // renaming either changes which way it scrolls.
            ScrollPage((sender as Control).Name == "btnPrevious" ? "previous" : "next");
        }

        private void buttons_mouseEnter(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            ctrl.ForeColor = Color.White;
            ctrl.BackColor = Color.FromArgb(255, 200, 200, 200);
        }

        /// <summary>
        /// Repeats the hover colors on every move so they come back if something else recolors the
        /// label while the pointer stays over it.
        /// </summary>
        private void buttons_mouseMove(object sender, MouseEventArgs e)
        {
            Control ctrl = sender as Control;
            ctrl.ForeColor = Color.White;
            ctrl.BackColor = Color.FromArgb(255, 200, 200, 200);
        }

        private void buttons_mouseLeave(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            ctrl.ForeColor = this.ItemForeColor;
            ctrl.BackColor = this.ItemBackColor;
        }

        private void item_click(object sender, EventArgs e)
        {
            m_curItem = sender as ScrollItemBase;
            // The private overload only sets item states; AfterSelect is then raised exactly once
            // here with the original click arguments.
            SetCurrentItem(m_curItem);
            if (AfterSelect != null) AfterSelect(sender, e);
        }

        private void btnDropdown_click(object sender, EventArgs e)
        {
            m_popupVisible = !m_popupVisible;
            SetPopupVisible(m_popupVisible);

            // SetPopupVisible has always created the form by this point, so the event fires only
            // when this click left the popup visible.
            if (AfterDropDownButtonClick != null && (m_popupForm == null || m_popupForm.Visible))
            {
                AfterDropDownButtonClick(sender, e);
            }
        }

        private void popupForm_afterSelect(object sender, EventArgs e)
        {
            // The sender's Tag is taken as the selected data object and matched to a strip item by
            // ValueMember.
            object _load = (sender as Control).Tag;
            ScrollToItem(_load);

            if (AfterPopupFormSelect != null)
            {
                AfterPopupFormSelect(sender, e);
            }
        }

        private void popupForm_afterHide(object sender, EventArgs e)
        {
            m_popupVisible = false;
        }

        #endregion

        void CreateItem(Graphics _g, object _data, int _index,string _text)
        {
            // Only the Flat style builds an item; every setting is copied before InitFace so the
            // item measures and draws with them.
            ScrollItemBase item = null;

            NavigateScrollStyle style = this.FaceStyle;
            switch (style)
            {
                case NavigateScrollStyle.Flat:
                    {
                        item = new ScrollItemFlat();
                        item.ItemForeColor = this.ItemForeColor;
                        item.ItemBackColor = this.ItemBackColor;
                        item.SelectedItemForeColor = m_selectedItemForeColor;
                        item.SelectedItemBackColor = m_selectedItemBackColor;
                        // Items start hidden; the layout methods decide which ones show.
                        item.Visible = false;
                        item.ItemClick = new EventHandler(item_click);
                        item.TextRenderingHint = this.TextRenderingHint;
                        item.TipData = this.TipData;
                        item.InitFace(_g, this, _data, _text);
                    }
                    break;

                default:
                    break;
            }
            // With Dock Left, WinForms docks controls from the back of the z-order first, so the
            // BringToFront calls in SetVisible_Next keep items ordered left to right by Index.
            item.Dock = DockStyle.Left;
            item.Index = _index;

            icc.Controls.Add(item);
            m_items.Add(item);
           
        }

        void SetCurrentItem(ScrollItemBase _curItem)
        {
            foreach (ScrollItemBase item in m_items)
            {
                // Marks the given item selected and every other item unselected; null clears them
                // all.
                item.SetStatus(item == _curItem);
            }
        }

        void ScrollToItem(object _data)
        {
            ScrollItemBase item = GetItemByData(_data);
            // An unknown or already visible item is left as is, and is not selected either.
            if (item == null || item.Visible) return;

            int _sixn = GetFirstVisibleIndex();
            // A later item becomes the rightmost visible one; an earlier item becomes the
            // leftmost.
            if (item.Index > _sixn)
            {
                ScrollItem_Next(item);
            }
            else
            {
                ScrollItem_Previous(item);
            }

            // Selects through the public overloads, which raise AfterSelect.
            SetCurrentItem(item, true);

        }

        void ScrollItem_Next(ScrollItemBase _scrollItem)
        {
            // Lays out backward from the item, so it ends up as the last visible one.
            SetVisible_Previous(_scrollItem.Index);
        }

        void ScrollItem_Previous(ScrollItemBase _scrollItem)
        {
            // Lays out forward from the item, so it ends up as the first visible one.
            SetVisible_Next(_scrollItem.Index);
        }

        void ScrollPage(string _action)
        {
            // For "next" this is the last visible index and for "previous" and "resize" the first.
            // With ten 80-wide items, a 321-wide panel and items 2 to 5 showing, "next" gives 5,
            // then 6, and SetVisible_Previous(6) shows 3 to 6; "previous" gives 2, then 1, and
            // SetVisible_Previous(1) grows the span forward to show 0 to 3.
            int _sixn = GetFirstDisplayItem(_action);
            if (_action == "previous") 
            {
                _sixn--;
                if (_sixn < 0) _sixn = 0;
            }

            if (_action == "next") 
            {
                _sixn++;
                // Clamps to the last item, so "next" at the end redraws the same run.
                if (_sixn > m_items.Count - 1) _sixn = m_items.Count - 1;
            }

            icc.Visible = false;
            // Everything is hidden first because the layout methods only set visibility for the
            // items they visit.
            foreach (ScrollItemBase item in m_items)
            {
                item.Visible = false;
            }

            if (_action == "previous" || _action == "next") 
            {
                SetVisible_Previous(_sixn);
            }
            else if (_action == "resize")
            {
                SetVisible_Resize(_sixn);
            }
            else 
            {
                SetVisible_Next(_sixn);
            }

            icc.Visible = true;
            // Updates the arrows' enabled state from the new layout, which also redraws their
            // faces.
            SetEnabled();
        }

        void SetVisible_Next(int _six) 
        {
            // Shows items from the start index while the running width plus 3 stays within the
            // panel; the first item that overflows and every later one are hidden, and items
            // before the start are not touched. With 80-wide items and a 321-wide panel, 320 + 3
            // overflows, so only three items show.
            if (m_items.Count == 0) return;

            int _width = 0;
            bool _isExceed = false;
            for (int i = _six; i < m_items.Count; i++)
            {
                ScrollItemBase item = m_items[i];
                _width = _width + item.Width;
                if (_isExceed || _width + 3 > icc.Width)
                {
                    item.Visible = false;
                    _isExceed = true;
                }
                else
                {
                    item.Visible = true;
                }
                // Moving each visited item to the front in index order leaves the lowest index at
                // the back, which Dock Left places leftmost.
                item.BringToFront();
            }
        }

        void SetVisible_Previous(int _six)
        {
            // Walks backward from the start index allowing the sum to exceed the panel by up to 5
            // pixels; four 80-wide items (320) fit a 321-wide panel, five (400) do not.
            if (m_items.Count == 0) return;

            int _width = 0;
            bool _isExceed = false;

            int i = _six;
            while (i >= 0) 
            {
                ScrollItemBase item = m_items[i];
                _width = _width + item.Width;
                if (_width > icc.Width + 5) 
                {
                    _isExceed = true;
                    break;
                }
                
                i--;
            }

            // Runs only when everything from the start back to item 0 fits; the end index moves
            // forward until that span overflows and then steps back one, or stops at the last item
            // when all fit.
            while(!_isExceed)
            {
                _six++;
                if (_six > m_items.Count - 1)
                {
                    _six = m_items.Count - 1;
                    break;
                }
                // verify
                _width = 0;
                i = _six;
                while (i >= 0)
                {
                    ScrollItemBase item = m_items[i];
                    _width = _width + item.Width;
                    if (_width > icc.Width + 5)
                    {
                        _isExceed = true;
                        _six--;
                        break;
                    }

                    i--;
                }
            }

            // set 
            foreach (Control item in m_items)
            {
                item.Visible = false;
            }

            // reset
            _width = 0;
            // Shows items backward from the end index while the running width fits within 5 extra
            // pixels; earlier ones stay hidden.
            i = _six;
            while (i >= 0)
            {
                ScrollItemBase item = m_items[i];
                _width = _width + item.Width;
                if (_width <= icc.Width + 5)
                {
                    item.Visible = true;
                }
                else
                {
                    item.Visible = false;
                }

                i--;
            }
        }

        void SetVisible_Resize(int _six)
        {
            // Mirror of SetVisible_Previous: sums forward from the start index, and if the tail
            // fits, moves the start back until the span overflows and then forward one. With ten
            // 80-wide items, a 321-wide panel and start 8, it tries 7 (240), 6 (320) and 5 (400
            // overflows), so items 6 to 9 show.
            int _width = 0;
            bool _isExceed = false;

            int i = _six;
            while (i < m_items.Count)
            {
                ScrollItemBase item = m_items[i];
                _width = _width + item.Width;
                if (_width > icc.Width + 5)
                {
                    _isExceed = true;
                    break;
                }
                
                i++;
            }

            while (!_isExceed)
            {
                _six--;
                if (_six < 0) 
                {
                    _six = 0;
                    break;
                }
                // verify
                _width = 0;
                i = _six;
                while (i < m_items.Count)
                {
                    ScrollItemBase item = m_items[i];
                    _width = _width + item.Width;
                    if (_width > icc.Width + 5)
                    {
                        _isExceed = true;
                        _six++;
                        break;
                    }

                    i++;
                }
            }

            // reset
            _width = 0;
            i = _six;
            // Only turns items on; ScrollPage has already hidden the rest.
            while (i < m_items.Count)
            {
                ScrollItemBase item = m_items[i];
                _width = _width + item.Width;
                if (_width <= icc.Width + 5)
                {
                    item.Visible = true;
                }

                i++;
            }

            SetButtonVisible();
        }

        public void SetPopupVisible(bool _value)
        {
            // The form and its attributes are set up only on first use, so the link control and
            // handlers captured then stay in place.
            if (m_popupForm == null)
            {
                m_popupForm = new ScrollNavigatorChildForm();
                m_popupForm.IsDelayLeave = true;
                m_popupForm.ShowInTaskbar = false;

                SetPopupFormAttributes();
                m_popupForm.AfterHide = new EventHandler(popupForm_afterHide);
            }

            // Focus flag and visibility always follow the same value.
            m_popupForm.IsFocused = _value;
            m_popupForm.Visible = _value;
            m_popupForm.BringToFront();
        }

        private void SetPopupFormAttributes()
        {
            ScrollNavigatorChildForm popupForm = m_popupForm;
            ScrollItemBase firstItem = m_curItem;

            popupForm.FormBorderStyle = FormBorderStyle.None;
            popupForm.StartPosition = FormStartPosition.Manual;

            popupForm.IsShowShadow = false;

            popupForm.FaceExtensionData = this.ChildProperties;
            popupForm.AfterSelect = new EventHandler(popupForm_afterSelect);
            popupForm.AfterDeactivate = this.AfterDeactivate;

            FormFaceExtensionData properties = this.ChildProperties;
            // In Arrow style the popup links to the last clicked item, null before any click;
            // otherwise it links to the drop-down button.
            if (this.DisplayStyle == DisplayStyle.Arrow)
            {
                properties.LinkControl = firstItem;
            }
            else
            {
                properties.LinkControl = btnDropDown;
            }
            // Overwrites the corner arcs with a uniform 16 before the face is built.
            properties.ArcArgsData = new ArcArgsData(16);

            // Runs last so the face is built from the settings assigned above.
            popupForm.InitDefaultFace();
        }

        int GetSourceCount(object _source)
        {
            // Null counts as empty; non-DataTable sources are counted by reading their Count
            // member through Entity.GetValue.
            if (_source == null) return 0;

            int n = 0;
            if (_source.GetType().Name == "DataTable")
            {
                DataTable dt1 = _source as DataTable;
                n = dt1.Rows.Count;
            }
            else
            {
                n = Entity.GetValue<int>(_source, "Count");
            }

            return n;
        }

        /// <param name="_action"> init, previous, next or resize </param>
        public int GetFirstDisplayItem(string _action)
        {
            // "init" always starts at 0; when no item is visible the loop finds nothing and 0 is
            // returned as well.
            if (_action == "init") 
                return 0;

            int n = 0;
            for (int i = 0; i < m_items.Count; i++)
            {
                ScrollItemBase item = null;
                switch (_action)
                {
                    case "next":
                        {
                            // "next" scans from the end, so the hit is the last visible item.
                            item = m_items[m_items.Count - i - 1];
                        }
                        break;
                    case "resize":
                    case "previous":
                        {
                            item = m_items[i];
                        }
                        break;

                    default:
                        break;
                }
                if (item.Visible)
                {
                    n = item.Index;
                    break;
                }
            }
            return n;
        }

        public int GetFirstVisibleIndex()
        {
            // Returns -1 when nothing is visible; ScrollToItem then treats any found item as later
            // and lays out backward from it.
            for (int i = 0; i < m_items.Count; i++)
            {
                ScrollItemBase item = m_items[i];
                if (item.Visible) return i;
            }
            return -1;
        }

        ScrollItemBase GetItemByData(object _data)
        {
            // Matches by the string form of ValueMember, read from the given data and from each
            // item's Tag; the first match wins and other child controls are skipped.
            string _sixn = Entity.GetValue<string>(_data, this.ValueMember);
            for (int i = 0; i < icc.Controls.Count;i++ )
            {
                Control ctrl = icc.Controls[i];
                if (!(ctrl is ScrollItemBase)) continue;

                string itemSixn = Entity.GetValue<string>(ctrl.Tag,this.ValueMember);
                if (itemSixn == _sixn) 
                    return ctrl as ScrollItemBase;
            }

            return null;
        }

        void SetEnabled()
        {
            if (m_items.Count < 1)
            {
                btnNext.Enabled = btnPrevious.Enabled = false;
            }
            else
            {
                // Previous is enabled only while the first item is hidden, and next only while the
                // last item is hidden.
                btnPrevious.Enabled = !m_items[0].Visible;
                btnNext.Enabled = !m_items[m_items.Count - 1].Visible;
            }

            // Redraws the faces because LargeArrow images depend on the Enabled state just set.
            SetFace();
        }

        void SetFace()
        {
            // Guards calls that arrive before InitializeComponent has created the labels.
            if (btnPrevious == null) return;

            // All buttons and the panel take the control's BackColor.
            btnDropDown.BackColor = icc.BackColor = btnPrevious.BackColor =
                btnNext.BackColor = this.BackColor;

            switch (this.ArrowStyle)
            {
                case NavigateScrollArrowStyle.LargeArrow:
                    {
                        btnPrevious.Text = "";
                        btnNext.Text = "";

                        // The current images are kept so they can be disposed once replaced by the
                        // newly built ones.
                        Image oldPrevious = btnPrevious.Image, oldNext = btnNext.Image;
                        if (DisabledImageColor == Color.Empty)
                        {
                            Bitmap originalImage = Resources.arrowLargeLeft;
                            btnPrevious.Image = (btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(originalImage) : GraphicsTool.GetDisableImage(originalImage, true, 60));

                            originalImage = Resources.arrowLargeRight;
                            btnNext.Image = (btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(originalImage) : GraphicsTool.GetDisableImage(originalImage, true, 60));
                        }
                        else
                        {
                            Bitmap originalImage = Resources.arrowLargeLeft;
                            btnPrevious.Image = (btnPrevious.Enabled ? GraphicsTool.GetTransparentBackgroundImage(originalImage) : GraphicsTool.GetDisableImage(originalImage, true, DisabledImageColor));

                            originalImage = Resources.arrowLargeRight;
                            btnNext.Image = (btnNext.Enabled ? GraphicsTool.GetTransparentBackgroundImage(originalImage) : GraphicsTool.GetDisableImage(originalImage, true, DisabledImageColor));
                        }
                        // Disposed only after the new images are assigned, and only when the label
                        // no longer holds the same image.
                        if (oldPrevious != null && oldPrevious != btnPrevious.Image) oldPrevious.Dispose();
                        if (oldNext != null && oldNext != btnNext.Image) oldNext.Dispose();
                    }
                    break;

                default:
                    {
                        btnPrevious.Text = "<";
                        btnNext.Text = ">";

                        // The char style shows text only, so any image is removed.
                        btnPrevious.Image = null;
                        btnNext.Image = null;
                    }
                    break;

            }

            btnDropDown.Width = btnNext.Width = btnPrevious.Width = this.ArrowWidth;
        }

        void SetDisplayStyle() 
        {
            // Same guard as SetFace, for calls before the designer controls exist.
            if (btnNext == null) return;

            if (m_diplayStyle == DisplayStyle.Arrow) 
            {
                btnPrevious.Visible = true;
                btnNext.Visible = true;
                btnDropDown.Visible = false;
            }
            else 
            {
                btnPrevious.Visible = false;
                btnNext.Visible = false;
                btnDropDown.Visible = true;
            }

            // Bringing the Fill panel to the front makes it dock last, after the edge buttons have
            // taken their space.
            icc.BringToFront();

            this.Refresh();
        }

        void SetButtonVisible() 
        {
            int _width = 0;
            foreach (ScrollItemBase item in m_items)
            {
                _width = _width + item.Width;
            }
            // Shows the drop-down button when the items together are at least as wide as the
            // panel, for example 4 × 80 = 320 against a 321-wide panel hides it, regardless of
            // DisplayStyle.
            btnDropDown.Visible = (_width >= icc.Width);
        }
    }
}
