using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// 区块：标题栏（hd，内含可折叠标题 lblTitle）在上，内容区（bd）在下。
    /// 派生区块在 CreateContent 中填充内容区，并在 GetFilter 中报告选中的项。
    /// </summary>
    public class BlockBase : UserControl
    {
        /// <summary>
        /// 区块初始化中（此时不触发选择变更）
        /// </summary>
        public static bool IsIniting = false;

        public Panel hd;
        public CollapseLabel lblTitle;
        public PanelEx bd;

        private BlockConfigBase m_blockStyle = new BlockConfigBase();
        private Label m_lblEmpty;
        private int m_expandedHeight;

        /// <summary>
        /// 展开/折叠后触发
        /// </summary>
        public EventHandler AfterEc;

        /// <summary>
        /// 选择变更后触发
        /// </summary>
        public EventHandler AfterSelectChanged;

        public BlockBase()
        {
            this.hd = new Panel();
            this.lblTitle = new CollapseLabel();
            this.bd = new PanelEx();
            this.hd.SuspendLayout();
            this.SuspendLayout();

            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.AfterStatusChanged = new EventHandler(lblTitle_afterStatusChanged);
            this.hd.Controls.Add(this.lblTitle);
            this.hd.Dock = DockStyle.Top;
            this.hd.Height = 35;
            this.bd.Dock = DockStyle.Fill;

            this.Controls.Add(this.bd);
            this.Controls.Add(this.hd);
            this.hd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockConfigBase BlockStyle
        {
            get { return m_blockStyle; }
            set { m_blockStyle = value; }
        }

        /// <summary>
        /// 没有数据时显示的文字
        /// </summary>
        public string EmptyText { get; set; } = "";

        /// <summary>
        /// 没有数据时内容区的高度
        /// </summary>
        public int EmptyHeight { get; set; } = 25;

        /// <summary>
        /// 按配置和数据创建内容区
        /// </summary>
        public virtual void CreateContent(BlockConfig _cfg, object _data)
        {
        }

        /// <summary>
        /// 区块的筛选条件，没有选中项时为 null
        /// </summary>
        public virtual BlockFilterData GetFilter()
        {
            return null;
        }

        /// <summary>
        /// 按 BlockStyle 刷新标题栏和/或内容区的外观
        /// </summary>
        public void RefreshFace(bool _isRefreshHeader, bool _isRefreshBody)
        {
            BlockConfigBase style = this.BlockStyle;
            if (_isRefreshHeader)
            {
                this.hd.Height = style.Header.Height;
                this.hd.BackColor = style.Header.BackColor;
                this.lblTitle.ForeColor = style.Header.ForeColor;
                if (style.Header.Font != null) this.lblTitle.Font = style.Header.Font;
                this.lblTitle.OffsetX = style.Header.Indent;
                this.lblTitle.OffsetY = style.Header.OffsetY;
                this.lblTitle.Text = style.Title;
            }
            if (_isRefreshBody)
            {
                this.bd.BackColor = style.Body.BackColor;
                this.bd.ForeColor = style.Body.ForeColor;
                this.bd.BorderColor = style.Body.BorderColor;
                if (style.Body.Font != null) this.bd.Font = style.Body.Font;
            }
            this.lblTitle.Invalidate();
            this.bd.Invalidate();
        }

        /// <summary>
        /// 按内容高度设置区块高度；内容为空时显示 EmptyText，高度为 EmptyHeight
        /// </summary>
        protected void SetContentHeight(int _contentHeight)
        {
            bool isEmpty = _contentHeight <= 0;
            if (isEmpty && m_lblEmpty == null)
            {
                m_lblEmpty = new Label();
                m_lblEmpty.Dock = DockStyle.Fill;
                m_lblEmpty.TextAlign = ContentAlignment.MiddleCenter;
                m_lblEmpty.BackColor = Color.Transparent;
                this.bd.Controls.Add(m_lblEmpty);
            }
            if (m_lblEmpty != null)
            {
                m_lblEmpty.Text = this.EmptyText;
                m_lblEmpty.Visible = isEmpty;
            }
            this.Height = this.hd.Height + (isEmpty ? this.EmptyHeight : _contentHeight);
        }

        protected void OnSelectChanged(object sender, EventArgs e)
        {
            if (IsIniting) return;
            if (this.AfterSelectChanged != null)
            {
                this.AfterSelectChanged(sender, e);
            }
        }

        private void lblTitle_afterStatusChanged(object sender, EventArgs e)
        {
            // 折叠时只留标题栏，展开时恢复折叠前的高度
            if (this.lblTitle.IsCollapsed)
            {
                m_expandedHeight = this.Height;
                this.Height = this.hd.Height;
            }
            else
            {
                this.Height = m_expandedHeight;
            }
            this.lblTitle.Invalidate();
            if (this.AfterEc != null)
            {
                this.AfterEc(this, e);
            }
        }
    }
}
