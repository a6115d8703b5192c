using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Common.DateCrossList
{
    /// <summary>
    /// 横向选择列表(预订的日期条：每项一个键值对，键为日期，值为显示文字)
    /// </summary>
    public class UCHorizontalList : UserControl
    {
        private List<KeyValuePair<string, string>> m_dataSource = null;
        private UCHorizontalListItem m_selectedItem = null;
        private Color m_selectedColor = Color.FromArgb(255, 195, 0);
        private int m_firstIndex = 0;
        private readonly List<UCHorizontalListItem> m_items = new List<UCHorizontalListItem>();
        private readonly Panel m_body = new Panel();
        private readonly Label m_left = new Label();
        private readonly Label m_right = new Label();

        /// <summary>
        /// 选中项改变(点击一项或SetSelect)
        /// </summary>
        public event EventHandler SelectedItemEvent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCHorizontalList()
        {
            m_left.Text = "<";
            m_right.Text = ">";
            foreach (var arrow in new[] { m_left, m_right })
            {
                arrow.Width = 20;
                arrow.TextAlign = ContentAlignment.MiddleCenter;
                arrow.Cursor = Cursors.Hand;
                arrow.Click += arrow_Click;
            }
            m_left.Dock = DockStyle.Left;
            m_right.Dock = DockStyle.Right;
            m_body.Dock = DockStyle.Fill;
            this.Controls.Add(m_body);
            this.Controls.Add(m_left);
            this.Controls.Add(m_right);
        }

        /// <summary>
        /// 数据源
        /// </summary>
        [Browsable(false)]
        public List<KeyValuePair<string, string>> DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                m_selectedItem = null;
                m_firstIndex = 0;
                foreach (var item in m_items)
                {
                    item.Dispose();
                }
                m_items.Clear();
                if (value != null)
                {
                    foreach (var kv in value)
                    {
                        var item = new UCHorizontalListItem(kv);
                        item.Click += item_Click;
                        m_items.Add(item);
                    }
                }
                // The first item is taken as the selection without raising SelectedItemEvent: the
                // list is being bound, nothing was picked.
                if (IsAutoSelectFirst && m_items.Count > 0)
                {
                    m_selectedItem = m_items[0];
                }
                LayoutItems();
            }
        }

        /// <summary>
        /// 绑定数据后是否选中第一项
        /// </summary>
        public bool IsAutoSelectFirst { get; set; }

        /// <summary>
        /// 选中项背景色
        /// </summary>
        public Color SelectedColor
        {
            get { return m_selectedColor; }
            set { m_selectedColor = value; LayoutItems(); }
        }

        /// <summary>
        /// 选中项
        /// </summary>
        [Browsable(false)]
        public UCHorizontalListItem SelectedItem
        {
            get { return m_selectedItem; }
            set { m_selectedItem = value; LayoutItems(); }
        }

        /// <summary>
        /// 选中键为_key的项(翻到该项)，并触发SelectedItemEvent；没有该键时不变
        /// </summary>
        public void SetSelect(string _key)
        {
            var item = m_items.Find(x => x.DataSource.Key == _key);
            if (item == null)
                return;
            SelectItem(item);
        }

        private void SelectItem(UCHorizontalListItem _item)
        {
            m_selectedItem = _item;
            int index = m_items.IndexOf(_item);
            int count = VisibleCount;
            if (index < m_firstIndex)
                m_firstIndex = index;
            else if (index >= m_firstIndex + count)
                m_firstIndex = index - count + 1;
            LayoutItems();
            if (SelectedItemEvent != null)
                SelectedItemEvent(this, EventArgs.Empty);
        }

        private int ItemWidth
        {
            get { return 70; }
        }

        private int VisibleCount
        {
            get { return Math.Max(1, m_body.Width / ItemWidth); }
        }

        private void LayoutItems()
        {
            int count = VisibleCount;
            m_firstIndex = Math.Max(0, Math.Min(m_firstIndex, m_items.Count - count));
            m_body.SuspendLayout();
            m_body.Controls.Clear();
            for (int i = m_firstIndex; i < m_items.Count && i < m_firstIndex + count; i++)
            {
                var item = m_items[i];
                item.Bounds = new Rectangle((i - m_firstIndex) * ItemWidth, 0, ItemWidth, m_body.Height);
                item.BackColor = item == m_selectedItem ? m_selectedColor : this.BackColor;
                m_body.Controls.Add(item);
            }
            m_body.ResumeLayout();
            m_left.Enabled = m_firstIndex > 0;
            m_right.Enabled = m_firstIndex + count < m_items.Count;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutItems();
        }

        private void arrow_Click(object sender, EventArgs e)
        {
            m_firstIndex += sender == m_left ? -VisibleCount : VisibleCount;
            LayoutItems();
        }

        private void item_Click(object sender, EventArgs e)
        {
            SelectItem((UCHorizontalListItem)sender);
        }
    }

    /// <summary>
    /// 横向选择列表的一项：显示值文字，下面是键(日期)的月/日
    /// </summary>
    public class UCHorizontalListItem : Label
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UCHorizontalListItem(KeyValuePair<string, string> _dataSource)
        {
            this.DataSource = _dataSource;
            DateTime date;
            this.Text = DateTime.TryParse(_dataSource.Key, out date) ? _dataSource.Value + "\r\n" + date.ToString("MM/dd") : _dataSource.Value;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 数据(键为日期，值为显示文字)
        /// </summary>
        public KeyValuePair<string, string> DataSource { get; private set; }
    }
}
