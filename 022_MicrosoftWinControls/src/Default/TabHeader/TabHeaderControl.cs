/*
 * Builds a strip of tab headers from a collection of TabHeaderData. Each entry becomes a
 * TabHeaderBar docked left inside an inner TitlePanel, and the last one is docked to fill the
 * remaining width. Two parallel lists are kept in step, Items for the data and m_bars for the
 * bars, and Add, Remove and ResetItems keep them aligned. RefreshFace recomputes each bar's width
 * and copies colors and style flags onto it whenever the control is resized or moved, or its font
 * or colors change. Selection goes through the SetCurrentItem overloads, which set every bar's
 * status and record the selected bar; a click on a bar selects it, shows its linked control and
 * raises ItemClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using System.Collections.Generic;

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// Chooses how TabHeaderBar draws a non-empty MarkTip: Triangle draws a corner triangle, and
    /// any other value draws a circle sized by MarkData.Raduis.
    /// </summary>
    public enum TipStyle
    {
        Triangle,   // 下拉三角
        Raduis,     // 圆角
    }

    /// <summary>
    /// 选项卡控件，采用包含选项卡封装项的方式实现
    /// </summary>
	public partial class TabHeaderControl : UserControl
	{
        private int m_lastIndex = -100;
        private int m_defaultIndex = 0;
        /// <summary>
        /// When ItemFillMode is not Fill, zero sizes each bar to its measured text width and a
        /// positive value fixes the width.
        /// </summary>
        private int m_itemWidth = 0;
        private TipStyle m_tipStyle = TipStyle.Triangle;

        /// <summary>
        /// 初始化一个选项卡控件
        /// </summary>
        public TabHeaderControl()
        {
            InitializeComponent();
            this.Padding = new Padding(1);
            // Bars are hosted in icc, which refers to the designer-created TitlePanel.
            icc = barcc;
        }
         
        private Control icc;
        /// <summary>
        /// Kept in the same order as Items; the index in SetCurrentItem(int) and the position used
        /// by Remove refer to this list.
        /// </summary>
        private List<TabHeaderBar> m_bars = new List<TabHeaderBar>();
        /// <summary>
        /// 选项卡封装项集合
        /// </summary>
        public List<TabHeaderBar> Bars
        {
            get
            { return this.m_bars; }
        }

        TabHeaderBar m_curBar = null;
        /// <summary>
        /// 当前选中封装项
        /// </summary>
        public TabHeaderBar CurBar
        {
            get
            {
                return this.m_curBar;
            }
            set
            {
                m_curBar = value;
            }
        }

        [Description("Custom")]
		public int DefaultIndex
		{
			get{return m_defaultIndex;}
			set{m_defaultIndex = value;}
		}

        [Browsable(false)]
        public int LastIndex
        {
            get { return m_lastIndex; }
            set { m_lastIndex = value; }
        }

        Color m_borderColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// 边框色
        /// </summary>
        public Color BorderColor
        {
            get { return this.m_borderColor; }
            set { this.m_borderColor = value; }
        }

        Color m_selectedForeColor = Color.White;
        /// <summary>
        /// 选中状态下文本颜色
        /// </summary>
        public Color SelectedForeColor
        {
            get { return this.m_selectedForeColor; }
            set { this.m_selectedForeColor = value; }
        }

        Color m_selectedBackColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// 选中状态下背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get { return this.m_selectedBackColor; }
            set { this.m_selectedBackColor = value; }
        }
        
        Color m_BodrerColor = Color.FromArgb(255, 195, 0);
        /// <summary>
        /// 选项卡边框颜色
        /// </summary>
        public Color BarBodrerColor
        {
            get { return this.m_BodrerColor; }
            set { this.m_BodrerColor = value; }
        }

        private ItemFillMode m_itemFillMode = ItemFillMode.Fill;
        /// <summary>
        /// 选项卡封装项填充模式
        /// </summary>
        public ItemFillMode ItemFillMode
        {
            get { return this.m_itemFillMode; }
            set { this.m_itemFillMode = value; }
        }

        /// <summary>
        /// 选项卡封装项宽度
        /// </summary>
        public int ItemWidth
        {
            get { return this.m_itemWidth; }
            set { this.m_itemWidth = value; }
        }

        private int m_iconWidth = 0;
        public int IconWidth
        {
            get
            {
                return this.m_iconWidth;
            }
            set
            {
                this.m_iconWidth = value;
            }
        }

        /// <summary>
        /// One object shared by all bars: every bar's paint code reads it, so changing it changes
        /// the marks on every tab.
        /// </summary>
        private TabHeaderMarkData m_markData = new TabHeaderMarkData();
        /// <summary>
        /// 获取或设置角标的数据信息
        /// </summary>
        [Browsable(false)]
        public TabHeaderMarkData MarkData
        {
            get
            {
                return this.m_markData;
            }
            set
            {
                this.m_markData = value;
            }
        }

        /// <summary>
        /// 获取或设置提示信息的显示样式
        /// </summary>
        [Browsable(false)]
        public TipStyle TipStyle
        {
            get
            {
                return this.m_tipStyle;
            }
            set
            {
                this.m_tipStyle = value;
            }
        }

        /// <summary>
        /// 选项卡子项集合
        /// </summary>
        [Description("Tab 子项集合")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabHeaderDataCollection Items
        {
            get
            {
                return m_items;
            }
            // Replacing the collection calls RefreshFace, which only resizes the existing bars;
            // bars are rebuilt from the new items only by Create.
            set
            {
                m_items = value;
                RefreshFace();
            }
        }

        private TabHeaderDataCollection m_items = new TabHeaderDataCollection();
        /// <summary>
        /// Counts bars, not Items entries; the two agree once Create or Add has run.
        /// </summary>
        public int Count
        {
            get
            {
                return m_bars.Count;
            }
        }

        
        /// <summary>
        /// 处理选项项目被点击的事件
        /// </summary>
        public event System.EventHandler ItemClick;
        /// <summary>
        /// 处理选项项目被关闭的事件
        /// </summary>
        public event System.EventHandler ItemClosed;
        /// <summary>
        /// 选项项目需要指定角标信息时的绘制事件
        /// </summary>
        public PaintMarkingHandler ItemPainting;

        bool m_isDownLineStyle = false;
        /// <summary>
        /// 是否为下方线显示样式
        /// </summary>
        public bool IsDownLineStyle
        {
            get
            {
                return this.m_isDownLineStyle;
            }
            set
            {
                this.m_isDownLineStyle = value;
            }
        }

        Color m_SelectedLineColor = Color.FromArgb(255, 195, 0);
        /// <summary>
        /// 下方线的高亮色
        /// </summary>
        public Color SelectedLineColor
        {
            get
            {
                return this.m_SelectedLineColor;
            }
            set
            {
                this.m_SelectedLineColor = value;
            }
        }

        #region 事件

        /// <summary>
        /// On load the bars are rebuilt from Items; Create already clears m_bars and calls
        /// RefreshFace, so these calls repeat that work.
        /// </summary>
        private void tabHeaderControl_load(object sender, EventArgs e)
        {
            this.Padding = new Padding(1);
            m_bars.Clear();
            Create();
            RefreshFace();
        }

        private void item_Click(object sender, EventArgs e)
        {
            // Subscribed to each bar's Click in CreateItem, so the sender is the TabHeaderBar that
            // was clicked.
            TabHeaderBar bar = sender as TabHeaderBar;
            bar.Focus();
            // Selecting by data marks this bar and deselects all the others before the linked
            // control is shown and ItemClick is raised with the bar as sender.
            SetCurrentItem(bar.Data);
            if (bar.Data.LinkCtrl != null)
            {
                bar.Data.LinkCtrl.Visible = true;
                bar.Data.LinkCtrl.BringToFront();
            }
            if (ItemClick != null)
            {
                ItemClick(bar, e);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshFace();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RefreshFace();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            RefreshFace();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            RefreshFace();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            RefreshFace();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        #endregion

        #region 方法

        // 初始化所有项
        /// <summary>
        /// 创建
        /// </summary>
        public void Create()
        {
            // Hiding the panel while bars are removed and recreated keeps it from painting
            // half-built states.
            barcc.Visible = false;
            m_bars.Clear();
            // Walks backward because disposing a control removes it from its parent's Controls,
            // which would shift the later indices in a forward loop.
            for (int i = icc.Controls.Count - 1; i >= 0; i--)
            {
                if (icc.Controls[i] is TabHeaderBar)
                    icc.Controls[i].Dispose();
            }
            // One Graphics is shared for measuring every item's text width.
            using (Graphics g = this.CreateGraphics())
            {
                foreach (TabHeaderData item in Items)
                {
                    CreateItem(item, g);
                }
            }
            RefreshFace();
            barcc.Visible = true;
        }

        /// <summary>
        /// 追加一个选项卡封装信息
        /// </summary>
        /// <param name="_tabHeaderData">tab信息</param>
        /// <param name="_isAsCurrentItem">是否作为当前项被选中</param>
        public void Add(TabHeaderData _tabHeaderData, bool _isAsCurrentItem)
        {
            // The data is added to Items before CreateItem runs, so the new bar sees m_bars.Count
            // == Items.Count and becomes the end bar, taking the fill dock from the previous end
            // bar.
            Items.Add(_tabHeaderData);
            using (Graphics g = this.CreateGraphics())
            {
                CreateItem(_tabHeaderData, g);
            }
            RefreshFace();
            ResetItems();
            // Only ItemClick is raised here, with the TabHeaderData as sender; this method does
            // not change any bar's selected status.
            if (_isAsCurrentItem && ItemClick != null)
                ItemClick(_tabHeaderData, null);
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="_tabHeaderData"></param>
        public void Remove(TabHeaderData _tabHeaderData)
        {
            // The break is needed because Remove(TabHeaderBar) changes m_bars, and continuing the
            // foreach afterward would throw InvalidOperationException. If no bar holds the data,
            // nothing is removed, but Items is still rebuilt from the bars.
            foreach (var item in m_bars)
            {
                if (item.Data == _tabHeaderData)
                {
                    Remove(item);
                    break;
                }
            }
            ResetItems();
        }

        /// <summary>
        /// 设置当前选中的封装项
        /// </summary>
        /// <param name="_curData">当前选中的选项卡封装数据</param>
        public void SetCurrentItem(TabHeaderData _curData, bool _isTriggerClick = false)
        {
            // Every bar gets SetStatus and so repaints. When several bars share the data, all of
            // them are selected and CurBar ends as the last match. If none matches, all are
            // deselected and CurBar keeps its previous value, which is then passed to ItemClick.
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar tmp = m_bars[i];
                if (tmp.Data == _curData)
                {
                    tmp.SetStatus(true);
                    m_curBar = tmp;
                }
                else
                {
                    tmp.SetStatus(false);
                }
            }
            RefreshFace();
            this.Refresh();
            if (_isTriggerClick && this.ItemClick != null)
                ItemClick(m_curBar, null);
        }

        /// <summary>
        /// 设置当前选中的封装项
        /// </summary>
        /// <param name="_index">当前选中的封装项序号</param>
        public void SetCurrentItem(int _index, bool _isTriggerClick = false)
        {
            // An index outside 0..Count-1 deselects every bar and leaves CurBar unchanged, and
            // because of the range check below it raises no ItemClick.
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar tmp = m_bars[i];
                if (i == _index)
                {
                    tmp.SetStatus(true);
                    m_curBar = tmp;
                }
                else
                {
                    tmp.SetStatus(false);
                }
            }
            RefreshFace();
            this.Refresh();
            if (_isTriggerClick && this.ItemClick != null)
            {
                if (_index >= 0 && _index < this.m_bars.Count)
                    ItemClick(this.m_bars[_index], null);
            }
        }

        /// <summary>
        /// 设置当前选中的封装项
        /// </summary>
        /// <param name="_text">被选中的封装项显示文本</param>
        public void SetCurrentItem(string _text, bool _isTriggerClick = false)
        {
            for (int i = 0; i < m_bars.Count; i++)
            {
                TabHeaderBar tmp = m_bars[i];
                // Equals is a case-sensitive ordinal comparison; when several bars have the same
                // text, CurBar ends as the last of them.
                if (tmp.Text.Equals(_text))
                {
                    tmp.SetStatus(true);
                    m_curBar = tmp;
                }
                else
                {
                    tmp.SetStatus(false);
                }
            }
            RefreshFace();
            this.Refresh();
            if (_isTriggerClick && this.ItemClick != null)
                ItemClick(m_curBar, null);
        }

        /// <summary>
        /// Re-applying each bar's own Status reassigns its colors after RefreshFace has copied the
        /// new color settings onto it.
        /// </summary>
        public void RefreshUI()
        {
            RefreshFace();
            foreach (TabHeaderBar bar in this.Bars)
            {
                bar.SetStatus(bar.Status);
            }
            this.Refresh();
        }

        private TabHeaderBar CreateItem(TabHeaderData _tabHeaderData, Graphics _g)
        {
            // Unnamed data gets "header" plus the number of bars already created, e.g. "header0"
            // for the first, and the name is written back into the data.
            _tabHeaderData.Name = String.IsNullOrEmpty(_tabHeaderData.Name) ? "header" + m_bars.Count.ToString() : _tabHeaderData.Name;

            TabHeaderBar item = new TabHeaderBar();
            item.Name = _tabHeaderData.Name;
            item.Text = _tabHeaderData.Text;
            item.Data = _tabHeaderData;
            // Each new bar is docked left and brought to front. WinForms docks controls from the
            // back of the z-order forward, so the bars line up left to right in creation order.
            item.Dock = DockStyle.Left;
            item.TabHeaderControl = this;
            item.Icon = _tabHeaderData.Icon;
            item.IconWidth = this.IconWidth;
            if (this.DesignMode == false)
                item.Cursor = Cursors.Hand;
            item.Click += new System.EventHandler(item_Click);
            RefreshItem(_g, item);
            icc.Controls.Add(item);
            item.BringToFront();
            item.SetStatus(false);
            m_bars.Add(item);
            // Only the very first bar created becomes IsFirst.
            if (m_bars.Count == 1)
                item.IsFirst = true;
            // True only for the bar matching the last Items entry. The previous end bar goes back
            // to left docking, and the new end bar fills the remaining width.
            if (m_bars.Count == Items.Count)
            {
                if (m_bars.Count > 1)
                {
                    m_bars[m_bars.Count - 2].IsEnd = false;
                    m_bars[m_bars.Count - 2].Dock = DockStyle.Left;
                }
                item.IsEnd = true;
                item.Dock = DockStyle.Fill;
                item.BringToFront();
            }

            return item;
        }

        private void Remove(TabHeaderBar _curBar)
        {
            // The index is taken before removal; it equals m_bars.Count if the bar is not in the
            // list.
            int i = GetBarIndex(_curBar);
            icc.Controls.Remove(_curBar);
            m_bars.Remove(_curBar);
            Items.Remove(_curBar.Data);
            _curBar.Dispose();
            m_lastIndex = -100;
            // Example: with three bars, removing index 2 leaves two and i becomes 1, so no bar is
            // made visible; removing index 0 leaves i = 0, and m_bars[1] is made visible.
            if (i == m_bars.Count)
            {
                i--;
            }
            if (i < m_bars.Count - 1)
            {
                m_bars[i + 1].Visible = true;
            }

            RefreshFace();

            if (ItemClosed != null)
            {
                ItemClosed(this, null);
            }
            // Rebuilds Items from the remaining bars, so both lists stay in the same order.
            ResetItems();
        }

        private int GetBarIndex(TabHeaderBar _curBar)
        {
            // Returns the position of _curBar in m_bars, or m_bars.Count when it is absent.
            int counter = 0;
            foreach (TabHeaderBar b in m_bars)
            {
                if (b == _curBar)
                    break;
                counter++;
            }
            return counter;
        }

        private void ResetItems()
        {
            // Items is emptied and refilled in bar order, so entries in Items that have no
            // matching bar are dropped.
            m_items.Clear();
            foreach (TabHeaderBar item in m_bars)
            {
                m_items.Add(item.Data);
            }   
        }

        private void RefreshFace()
        {
            // Nothing to size when there are no bars, and this also skips creating a Graphics.
            if (m_bars.Count == 0)
                return;
            using (Graphics g = this.CreateGraphics())
            {
                foreach (TabHeaderBar item in m_bars)
                {
                    RefreshItem(g,  item);
                    item.Refresh();
                }
            }
        }

        private void RefreshItem(Graphics _g, TabHeaderBar _bar)
        {
            int itemWidth = (int)_g.MeasureString(_bar.Data.Text, this.Font).Width;

            if (this.ItemFillMode == ItemFillMode.Fill)
            {
                // Fill mode splits the inner width evenly by Items.Count; e.g. width 522 with
                // padding 1 on each side and 4 items gives 520 / 4 = 130. Math.Max avoids dividing
                // by zero when Items is empty, and the last bar, docked to fill, absorbs any
                // remainder.
                _bar.Width = (this.Width - Padding.Left - Padding.Right) / Math.Max(1, Items.Count);
            }
            else
            {
                // Otherwise the width is ItemWidth, or the measured text width when ItemWidth is
                // 0.
                _bar.Width = m_itemWidth == 0 ? itemWidth : this.m_itemWidth;
            }
            // These copies are why a change to the control's colors, font or style flags reaches
            // the bars only through RefreshFace or RefreshUI.
            _bar.Font = this.Font;
            _bar.ItemForeColor = this.ForeColor;
            _bar.ItemBackColor = this.BackColor;
            _bar.SelectedForeColor = this.SelectedForeColor;
            _bar.SelectedBackColor = this.SelectedBackColor;
            _bar.BarBodrerColor = this.BarBodrerColor;
            _bar.IsDownLineStyle = this.IsDownLineStyle;
            _bar.SelectedLineColor = this.SelectedLineColor;
        }
        #endregion

    }
}
