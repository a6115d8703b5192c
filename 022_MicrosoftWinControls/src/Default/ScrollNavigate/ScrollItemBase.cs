using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 滚动导航的选项：ScrollNavigator/ScrollNavigatorEx 为每条数据建一个，停靠在左侧依次排开。
    /// Tag 与 Data 是该条数据，Text 是显示文字；InitFace 按文字算出宽度，SetStatus 切换选中外观，
    /// 点击时调用 ItemClick。TipData 指定的数值以圆形角标画在右上角。
    /// </summary>
    public abstract class ScrollItemBase : Control
    {
        private Color m_itemForeColor = Color.Black;
        private Color m_itemBackColor = Color.White;
        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        private Color m_selectedItemBackColor = Color.White;
        private int m_selectItemRadius = 0;
        private int m_itemSpace = 0;
        private int m_itemWidth = 0;
        private TextRenderingHint m_textRenderingHint = TextRenderingHint.SystemDefault;
        private NumericTipData m_tipData = null;

        /// <summary>
        /// 点击选项时调用
        /// </summary>
        public EventHandler ItemClick;

        protected ScrollItemBase()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.Cursor = Cursors.Hand;
        }

        [Browsable(false)]
        public int Index { get; set; }

        [Browsable(false)]
        public bool Checked { get; set; }

        /// <summary>
        /// 选项对应的数据
        /// </summary>
        [Browsable(false)]
        public object Data { get; set; }

        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }

        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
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

        /// <summary>
        /// 选中底色的圆角半径
        /// </summary>
        public int SelectItemRadius
        {
            get { return m_selectItemRadius; }
            set { m_selectItemRadius = value; }
        }

        /// <summary>
        /// 选项左右两侧留出的空白
        /// </summary>
        public int ItemSpace
        {
            get { return m_itemSpace; }
            set { m_itemSpace = value; }
        }

        /// <summary>
        /// 固定宽度；0 时按文字计算
        /// </summary>
        public int ItemWidth
        {
            get { return m_itemWidth; }
            set { m_itemWidth = value; }
        }

        public virtual TextRenderingHint TextRenderingHint
        {
            get { return m_textRenderingHint; }
            set { m_textRenderingHint = value; }
        }

        /// <summary>
        /// 角标：DisplayMember 指定从数据读取的数值
        /// </summary>
        public NumericTipData TipData
        {
            get { return m_tipData; }
            set { m_tipData = value; }
        }

        /// <summary>
        /// 按导航的字体与内边距设置文字、数据与宽度
        /// </summary>
        public virtual void InitFace(Graphics _g, Control _navigator, object _data, string _text)
        {
            this.Data = _data;
            this.Tag = _data;
            this.Text = _text;
            this.Font = _navigator.Font;
            int padding = Entity.GetValue<int>(_navigator, "ItemPaddingSpace");
            int textWidth = (int)Math.Ceiling(_g.MeasureString(_text ?? string.Empty, this.Font).Width);
            this.Width = m_itemWidth > 0 ? m_itemWidth : textWidth + 2 * padding + 2 * m_itemSpace;
        }

        /// <summary>
        /// 设置选中或未选中的外观
        /// </summary>
        public virtual void SetStatus(bool _checked)
        {
            this.Checked = _checked;
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ItemClick?.Invoke(this, e);
        }

        /// <summary>
        /// 居中画出文字
        /// </summary>
        protected void DrawItemText(Graphics _g, Rectangle _rect, Color _color)
        {
            _g.TextRenderingHint = this.TextRenderingHint;
            TextRenderer.DrawText(_g, this.Text, this.Font, _rect, _color,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }

        /// <summary>
        /// 在右上角画出角标；值为空或等于 IgnoreValue 时不画
        /// </summary>
        protected void DrawTip(Graphics _g, Rectangle _rect)
        {
            NumericTipData data = this.TipData;
            if (data == null || string.IsNullOrEmpty(data.DisplayMember)) return;
            string value = Entity.GetValue<string>(this.Tag, data.DisplayMember);
            decimal number;
            if (string.IsNullOrEmpty(value) || (decimal.TryParse(value, out number) && number == data.IgnoreValue)) return;
            int left = _rect.Right - 2 * data.Raduis + data.OffsetX - 1;
            int top = _rect.Y + data.OffsetY;
            IconProvider.DrawCircleTip(_g, new Rectangle(left, top, 2 * data.Raduis, 2 * data.Raduis),
                data.BorderWidth, data.BorderColor, data.ForeColor, data.BackColor, data.Font, value, 0, 0);
        }
    }
}
