/*
 * Renders one list-view entry as a user control whose content items (pictures, text labels and
 * numeric add/subtract editors) are laid out and painted from a DefaultViewItemConfig against a
 * bound data object. ResetFace computes the inset work area, and each paint resets a shared cursor
 * (OX, OY, Indent) that GetArea moves on as DrawItems walks the content items in order, so an
 * item's position depends on the items before it. Labels and pictures are drawn directly with
 * GDI+, while numeric items become cached child NumericUpDownUC controls whose edits are written
 * back into the data object by property name. Callers can hide, rewrite or cancel content through
 * the BeforeShowItem, AfterGetContent and BeforeDrawContent delegates, and an IsProcessing flag
 * keeps painting and value-change handling from re-entering each other.
 */
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Numeric;
using Microsoft.WinControls.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// DefaultViewItem:提供给用户进行二次开发的窗体。
    /// </summary>
    public partial class  DefaultViewItem : UserControl
    {
        #region 字段

        /// <summary>
        /// config of the view
        /// </summary>
        private DefaultViewConfig m_viewConfig = new DefaultViewConfig();

        /// <summary>
        /// 索引
        /// </summary>
        private int m_index = 0;

        /// <summary>
        /// work area of the item
        /// </summary>
        protected Rectangle icc;

        /// <summary>
        /// 工作区颜色
        /// </summary>
        private Color m_workAreaColor = Color.White;
        /// <summary>
        /// 图标
        /// </summary>
        private Image m_image = null;
        /// <summary>
        /// 数据
        /// </summary>
        private object m_data;
        /// <summary>
        /// mouse down event
        /// </summary>
        public EventHandler ItemClick;

        /// <summary>
        /// content mouse down
        /// </summary>
        public MouseEventHandler ContentMouseDown;

        /// <summary>
        /// value changed
        /// </summary>
        public EventHandler ValueChanged;

        /// <summary>
        /// key down
        /// </summary>
        public KeyEventHandler KeyDown;

        /// <summary>
        /// 是否显示边框
        /// </summary>
        private bool m_isBorderVisible = true;

        /// <summary>
        /// 活动信息
        /// </summary>
        private Dictionary<int, Control> m_activeItems = new Dictionary<int, Control>();

        /// <summary>
        /// 当前对象
        /// </summary>
        private Control m_ctlCurrent = null;

        /// <summary>
        /// 是否正在处理
        /// </summary>
        private bool isProcessing = false;
        /// <summary>
        /// 向左
        /// </summary>
        private int ox = 0;
        /// <summary>
        /// 向上
        /// </summary>
        private int oy = 0;
        /// <summary>
        /// 缩进
        /// </summary>
        private int indent = 0;

        /// <summary>
        /// 自动保存
        /// </summary>
        private bool isAutoSaveValue;

        /// <summary>
        /// 顶部
        /// </summary>
        private Panel header;

        /// <summary>
        /// 顶部设置
        /// </summary>
        private HeaderStyle headerStyle;

        /// <summary>
        /// 是否选择
        /// </summary>
        private bool isChecked = false;
        /// <summary>
        /// 是否指向
        /// </summary>
        private bool isIn = false;
        /// <summary>
        /// 图表集合
        /// </summary>
        private ImageList iconList;

        #endregion
        /// <summary>
        /// Called with the data object and a content item config before a picture or label is
        /// drawn; returning false skips drawing that item, though a label's area is still computed
        /// and so still moves the layout cursor. Numeric items do not consult it.
        /// </summary>
        public BeforeShowItemHandler BeforeShowItem;
        /// <summary>
        /// Receives the data object, the config and the formatted label text, and its result
        /// replaces the text; a null result becomes an empty string.
        /// </summary>
        public AfterGetContentHandler AfterGetContent;
        /// <summary>
        /// Gets a DrawEventArgs before each picture, label text, icon or numeric control is shown;
        /// the handler may change the bounds, content, font, brush or format, or set IsCancel to
        /// suppress that piece.
        /// </summary>
        public BeforeDrawContentHandler BeforeDrawContent;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DefaultViewItem()
        {
            // UserPaint plus DoubleBuffer make this control do all its own drawing off-screen,
            // which avoids flicker when the background and content are repainted on every refresh.
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        #region 属性

        /// <summary>
        /// 是否正在处理
        /// </summary>
        [Browsable(false)]
        protected bool IsProcessing
        {
            // Re-entrancy guard shared by OnPaint, DrawNumeric_Add_Sub and num_valueChanged: while
            // it is true, painting and numeric layout return at once. Refresh always clears it
            // before repainting.
            get
            {
                return isProcessing;
            }
            set
            {
                isProcessing = value;
            }
        }

        /// <summary>
        /// 向左
        /// </summary>
        protected  int OX
        {
            // OX, OY and Indent form the layout cursor used by GetArea: OX is the x where the next
            // floating item starts (0 means start of a row), OY the y of the current row, and
            // Indent the width of the "N." number prefix. OnPaint resets all three to 0 before
            // every pass.
            get
            {
                return ox;
            }
            set
            {
                ox = value;
            }
        }
        /// <summary>
        /// 向上
        /// </summary>
        protected  int OY
        {
            get
            {
                return oy;
            }
            set
            {
                oy = value;
            }
        }

        /// <summary>
        /// 缩进
        /// </summary>
        protected  int Indent
        {
            get
            {
                return indent;
            }
            set
            {
                indent = value;
            }
        }
        /// <summary>
        /// 自动保存
        /// </summary>
        [DefaultValue(false)]
        public  bool IsAutoSaveValue
        {
            // Only copied into each numeric control when that control is first created, so
            // changing it later does not affect controls already built.
            get
            {
                return isAutoSaveValue;
            }
            set
            {
                isAutoSaveValue = value;
            }
        }
        /// <summary>
        /// 表头
        /// </summary>
        public  Panel Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }


        /// <summary>
        /// 表头设置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public  HeaderStyle HeaderStyle
        {
            get
            {
                return headerStyle;
            }
            set
            {
                headerStyle = value;
            }
        }

        /// <summary>
        /// config the view item
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public  DefaultViewConfig ViewConfig
        {
            // Replacing the config object also replaces what ItemConfig returns, since ItemConfig
            // reads through this property on every call.
            get
            {
                return m_viewConfig;
            }
            set
            {
                m_viewConfig = value;
            }
        }

        /// <summary>
        /// 显示标签配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewItemConfig ItemConfig
        {
            get
            {
                // Read fresh on each access; all layout and colour decisions in this control go
                // through it, so it must not be null once painting starts.
                return ViewConfig.ItemConfig;
            }
        }
      

        /// <summary>
        /// the index of the item
        /// </summary>
        public  int Index
        {
            get
            {
                // Used only for the "N." numbering, shown as Index + 1, so index 0 is drawn as
                // "1.".
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }
        /// <summary>
        /// 是否选择
        /// </summary>
        public  bool Checked
        {
            get
            {
                // The setter only stores the flag; SetStatus is the path that also recolours child
                // controls and repaints.
                return isChecked;
            }
            set
            {
                isChecked = value;

            }
        }
        /// <summary>
        /// 数据来源
        /// </summary>
        public object Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
        /// <summary>
        /// 是否正在覆盖
        /// </summary>
        public  bool IsIn
        {
            get
            {
                // Set by mouse enter and leave; DrawBorder draws an orange border while it is
                // true. Those handlers do not repaint, so the border changes on the next paint.
                return isIn;
            }
            set
            {
                isIn = value;
            }
        }


        /// <summary>
        /// 是否加载边线
        /// </summary>
        public bool IsBorderVisible
        {
            get
            {
                return m_isBorderVisible;
            }
            set
            {
                m_isBorderVisible = value;
            }
        }

        /// <summary>
        /// 图标显示列表
        /// </summary>
        public ImageList IconList
        {
            get
            {
                // Source of the images named by a content item's IconMember value; when null, no
                // icons are drawn or measured.
                return iconList;
            }
            set
            {
                iconList = value;

            }
        }
        /// <summary>
        /// 工作区颜色
        /// </summary>
        public Color WorkAreaColor
        {
            get
            {
                // Colour of the whole clip rectangle painted first in OnPaint, visible around the
                // work area where the Space inset leaves room.
                return m_workAreaColor;
            }
            set
            {
                m_workAreaColor = value;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Forwards a numeric child control's BeforeEnter as this item's ItemClick, passing this
        /// item rather than the child as sender.
        /// </summary>
        private void ctl_beforeEnter(object sender, EventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        /// <summary>
        /// Passes the original sender (the inner numeric box) through to KeyDown listeners.
        /// </summary>
        private void ctl_keyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown(sender, e);
        }

        /// <summary>
        /// Relays mouse downs from a numeric child's content area, keeping the child as sender.
        /// </summary>
        private void content_mouseDown(object sender, MouseEventArgs e)
        {
            if (ContentMouseDown != null)
            {
                ContentMouseDown(sender, e);
            } 
		}

        /// <summary>
        /// Runs for both the numeric control's AfterValueChanged and its inner box's
        /// CustomValueChanged; the IsProcessing guard stops the nested calls from saving and
        /// notifying twice.
        /// </summary>
        private void num_valueChanged(object sender, EventArgs e)
        {
            if (IsProcessing) return;
            IsProcessing = true;
            // Expects the sender to be a SysNumericUpDown whose Owner is the NumericUpDownUC,
            // because SaveNumericBoxValue casts that Owner to NumericUpDownUC.
            Control ctl = (sender as SysNumericUpDown).Owner;
            SaveNumericBoxValue(ctl);
            if (ValueChanged != null)
            {
                ValueChanged(ctl, e);
            }
            // Refresh clears IsProcessing and repaints synchronously, so the flag is already false
            // when the following line runs.
            Refresh();
            IsProcessing = false;
        }

        /// <summary>
        /// Before a value changes, the item selects itself, which focuses the current numeric
        /// control and recolours children, and the present value is saved into the data object.
        /// </summary>
        private void num_beforeValueChanged(object sender, EventArgs e)
        {
            SetStatus(true);
            NumericUpDownUC num = sender as NumericUpDownUC;
            SaveNumericBoxValue(num);
        }

        #endregion
        #region 公共方法

        /// <summary>
        /// initialize the item
        /// </summary>
        /// <param name="_g">graphics</param>
        /// <param name="_data">data</param>
        public  void InitFace(Graphics _g, object _data)
        {
            // Only stores the data and sets up the cursor; the work area is not computed here, so
            // ResetFace must follow once the control has its final size.
            AutoSize = false;
            this.Cursor = Cursors.Hand;
            m_data = _data;
        }
        /// <summary>
        /// reset
        /// </summary>
        public void ResetFace()
        {
            IsProcessing = false;
            // The work area is only recalculated here, so after a resize ResetFace must be called
            // again or drawing keeps the old rectangle.
            icc = CreateIcc();
            Refresh();
        }

        /// <summary>
        /// set status of the control
        /// </summary>
        /// <param name="_checked">是否选择</param>
        public  void SetStatus(bool _checked)
        {
            // The old state is captured so the full repaint only happens when the selection
            // actually changes; RefreshChild runs either way.
            bool old = Checked;
            if (_checked)
            {
                // When selecting, input focus moves to the last numeric control created, if any.
                if (m_ctlCurrent != null) m_ctlCurrent.Focus();
            }
            Checked = _checked;
            RefreshChild();
            if (old != Checked)
                Refresh();
        }

        /// <summary>
        /// refresh the screen
        /// </summary>
        public override void Refresh()
        {
            // Clearing the guard first means a flag left set by an interrupted pass cannot
            // suppress this repaint.
            IsProcessing = false;
            base.Refresh();
        }
        /// <summary>
        /// control background event
        /// </summary>
        /// <param name="e">eventargs</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background painting is not called, so only the work area is filled here,
            // with the selected or normal back colour; OnPaint covers the rest.
            Graphics g = e.Graphics;
            Rectangle rt =icc;
            DefaultViewItemConfig cfg = ItemConfig;
            Color clr = Checked ? cfg.CheckedBackColor : cfg.BackColor;
            SolidBrush sb = new SolidBrush(clr);
            g.FillRectangle(sb, rt);
            sb.Dispose();
        }

        /// <summary>
        /// control paint event
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is skipped while the control is not visible or while another pass or a
            // value change is in progress.
            if (!Microsoft.WinControls.Common.UIAssistor.GetControlVisible(this) || IsProcessing)
                return;
            // Resetting the cursor ensures each paint lays out content items from the top-left of
            // the work area again.
            OX = 0;
            OY = 0;
            Indent = 0;
            Graphics g = e.Graphics;
            DefaultViewItemConfig cfg = ItemConfig;
            Color clr = Checked ? cfg.CheckedBackColor : cfg.BackColor;
            // The clip area is painted with the work-area colour first and the inset work area
            // over it, so the Space margin shows WorkAreaColor.
            using (SolidBrush wb = new SolidBrush(WorkAreaColor))
                g.FillRectangle(wb, e.ClipRectangle);
            using (SolidBrush cb = new SolidBrush(clr))
                g.FillRectangle(cb, icc);
            // Content goes before the border so the border is drawn on top of any item that
            // reaches the edge.
            DrawItems(g);
            DrawBorder(g);
        }
        /// <summary>
        /// mouse down event
        /// </summary>
        /// <param name="e">a object to reflex the easy event</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Every mouse down, with any button, raises the standard Click and then ItemClick; no
            // click is raised on mouse up.
            base.OnMouseDown(e);
            base.OnClick(e);
            if (ItemClick != null)
            {
                ItemClick(this, e);
                
            }
        }

        /// <summary>
        /// mouse enter event
        /// </summary>
        /// <param name="e">a object to reflex the easy event</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            IsIn = true;
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsIn = false;
        }

        #endregion

        #region private method
        /// <summary>
        /// create item workarea
        /// </summary>
        /// <returns></returns>
        protected virtual  Rectangle CreateIcc()
        {
            // Space insets only the left and top edges. Example: Space 5 on the designer's 200x105
            // size gives a work area of (5, 5, 195, 100).
            int left = ItemConfig.Space;
            int top = left;
            int width = this.Width - left;
            int height = this.Height - left;
            Rectangle rect = new Rectangle(left, top, width, height);
            return rect;
        }

        /// <summary>
        /// draw items
        /// </summary>
        /// <param name="_g"></param>
        protected  virtual void DrawItems(Graphics _g)
        {
            // Items are handled strictly in collection order because each GetArea call moves the
            // shared cursor; reordering items changes their positions. Types other than these
            // three are skipped without moving the cursor.
            ContentLabelCollection cntItems = ItemConfig.ContentItems;
            for (int i = 0; i < cntItems.Count; i++)
            {
                ContentItemConfig cfg = cntItems[i];
                switch (cfg.ItemType)
                {
                    case ContentItemType.Picture:
                        DrawPicture(_g, cfg);
                        break;
                    case ContentItemType.Label:
                        DrawLabel(_g, cfg, i);
                        break;
                    case ContentItemType.Numeric_Add_Sub:
                        DrawNumeric_Add_Sub(_g, cfg, i);
                        break;
                }
            }
        }

        /// <summary>
        /// draw picture
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        protected  virtual void DrawPicture(Graphics _g, ContentItemConfig _ccfg)
        {
            // Loads the image for this item into m_image before layout, falling back to a built-in
            // placeholder.
            SetPicture(_ccfg);
            Rectangle rect = icc;

            Padding padding = ItemConfig.Padding;
            // A height of 0 is written back into the config as 100, so the default persists on the
            // shared config after the first paint.
            if (_ccfg.Height == 0) _ccfg.Height = 100;
            // No text is passed, so the area is sized from the config's Width and Height.
            Rectangle drect = GetArea(_g, _ccfg);
            if ((BeforeShowItem == null || BeforeShowItem(Data, _ccfg))) 
            {
                if (BeforeDrawContent != null)
                {
                    DrawEventArgs e = new DrawEventArgs();
                    e.Type = ContentType.Picture;
                    e.IsCancel = false;
                    e.Bounds = drect;
                    e.Content = m_image;
                    e.Config = _ccfg;
                    // With a handler present the image is drawn at its natural size at the bounds'
                    // origin; without one it is scaled into the computed area.
                    BeforeDrawContent(this, e);
                    if (!e.IsCancel&&e.Content!=null)
                    {
                        _g.DrawImage(e.Content as Image, e.Bounds.X,e.Bounds.Y);
                    }
                }
                else if (m_image != null)
                {
                    _g.DrawImage(m_image, drect);
                }
            }
        }

        /// <summary>
        /// draw  content label
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        protected  virtual void DrawLabel(Graphics _g, ContentItemConfig _ccfg, int _ix)
        {
            Rectangle rect = icc;
            DefaultViewItemConfig cfg = ItemConfig;
            Padding padding = cfg.Padding;
            Padding cntPadding = _ccfg.Padding;
            // The text is computed first because GetArea measures it to size the label.
            string text = GetLabelText(_g, _ccfg);
            if (AfterGetContent != null)
            {
                object result = AfterGetContent(Data, _ccfg, text);
                text = result != null ? result.ToString() : "";
            }
            // GetArea runs before the visibility check, so a label hidden by BeforeShowItem still
            // takes up its place and moves the cursor.
            Rectangle drect = GetArea(_g, _ccfg, text);
            if (BeforeShowItem != null && !BeforeShowItem(Data, _ccfg))
            {
            }
            else
            {
                //计算缩进量
                if (OX == 0 && _ccfg.IsShowNo)
                {
                    // At the start of a row, a numbered label sets Indent to the width of its "N."
                    // prefix; later Top-docked unnumbered labels are indented by it so their text
                    // lines up after the number.
                    Font ft = _ccfg.Font == null ? this.Font : _ccfg.Font;
                    Indent = (int)_g.MeasureString((Index + 1) + ".", ft).Width;
                }
            //顶部图像
             if (_ccfg.IconAlign == IconAlign.Head)
            {
                DrawLabel_Icons(_g, _ccfg, drect, text);
            }
            //绘制标签文本
            DrawLabel_Text(_g, _ccfg, drect, text);
            //尾部图像
             if (_ccfg.IconAlign == IconAlign.Tail)
            {
                DrawLabel_Icons(_g, _ccfg, drect, text);
            }
            }
        }
        /// <summary>
        /// 绘制数字类型标签
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_ix"></param>
        protected void DrawNumeric_Add_Sub(Graphics _g, ContentItemConfig _ccfg, int _ix)
        {
            // Guarded so that events raised while the child control is created or updated cannot
            // start a nested layout of numeric items.
            if (IsProcessing) return;
            IsProcessing = true;
            // Defaults of 120x35 are written into the config so later layout and measuring see the
            // same size.
            if (_ccfg.Width == 0)
            {
                _ccfg.Width = 120;
            }
            if (_ccfg.Height == 0)
            {
                _ccfg.Height = 35;
            }
            // Passing null sizes the area from Width and Height instead of measuring text.
            Rectangle rect = GetArea(_g, _ccfg, null);
            if (!_ccfg.IsAutoSize)
            {
                rect.Height = _ccfg.Height == 0 ? icc.Height : _ccfg.Height;
            }
            int left = rect.Left + _ccfg.OffsetX;
            int top = rect.Top;
            if (_ccfg.TextVerticalAlign == TextVerticalAlign.Middle)
            {
                // Middle alignment centres within the full work area height, not the computed row.
                // Example: work area height 100 and control height 35 give top (100 - 35) / 2 =
                // 32; a taller control is pinned at 0.
                top = (icc.Height - rect.Height) / 2;
                if (top < 0) top = 0;
            }
            NumericUpDownUC num;
            // One control is kept per content item index, created on first paint and reused
            // afterwards; position and size are only set at creation, so later layout changes do
            // not move it.
            if (!m_activeItems.ContainsKey(_ix))
            {
                num = new NumericUpDownUC();
                num.Owner = this;
                num.IsAutoSaveValue = IsAutoSaveValue;
                num.Config = _ccfg;
                num.ButtonStyle = NumeriButtonStyle.Circle;
                num.Font = _ccfg.Font;
                num.Name = "numeric" + _ix;
                num.Top = top; 
                num.Left = left;
                num.Width = rect.Width;
                num.Height = rect.Height;
                num.BorderColor = Color.Transparent;
                num.ButtonBackColor = Color.Transparent;
                num.ButtonBackOverColor = Color.Transparent;
                num.IsIgnoreButtonOver = true;
                num.CharButtonBorderColor = Color.FromArgb(235, 217, 222, 231);
                num.CharButtonBorderOverColor = Color.FromArgb(235, 197, 202, 221);
                num.CharButtonSubOffsetX = 0;
                num.CharButtonSubOffsetY = 0;
                num.CharButtonAddOffsetX = 1;
                num.CharButtonAddOffsetY = 0;
                num.CharButtonTextPixel = 20;
                num.CharButtonRadius = 12;//原始半径=常用数量高度
                num.NumericBox.ForeColor = _ccfg.Color;
                num.NumericBox.DecimalPlaces = _ccfg.NumericConfig.DecimalPlaces;
                num.NumericBox.Minimum = _ccfg.NumericConfig.MinValue;
                num.NumericBox.Maximum = _ccfg.NumericConfig.MaxValue;
                // The inner box starts disabled; entry goes through the add and subtract buttons.
                num.NumericBox.Enabled = false;
                // The config is kept on the box's Tag as well as on the control's Config, which
                // SaveNumericBoxValue reads.
                num.NumericBox.Tag = _ccfg;
                num.BeforeEnter += new EventHandler(ctl_beforeEnter);
                num.NumericBox.CustomKeyDown += new KeyEventHandler(ctl_keyDown);
                num.BeforeValueChanged += new EventHandler(num_beforeValueChanged);
                num.AfterValueChanged += new EventHandler(num_valueChanged);
                num.ContentMouseDown += new MouseEventHandler(content_mouseDown);
                // This handler is attached twice, once to the control and once to its inner box;
                // num_valueChanged's guard absorbs the duplicate.
                num.NumericBox.CustomValueChanged += new EventHandler(num_valueChanged);
                m_activeItems.Add(_ix, num);

                // Records the most recently created numeric control; SetStatus(true) focuses this
                // one only.
                m_ctlCurrent = num;

                this.Controls.Add(num);
            }
            else
            {
                num = m_activeItems[_ix] as NumericUpDownUC;
            }

            // Value-change notifications are muted while the displayed value is loaded from the
            // data, so this load is not saved back or reported.
            num.NumericBox.IsIgnoreValueChanged = true;
            num.NumericBox.BackColor = Checked ? ItemConfig.CheckedBackColor : this.BackColor; 
            if (Data != null && !string.IsNullOrEmpty(_ccfg.DisplayMember))
            {
                // An empty stored value falls back to the config's DefaultValue before being
                // parsed as a decimal.
                string dValue = Entity.GetValue<string>(Data, _ccfg.DisplayMember);
                if (string.IsNullOrEmpty(dValue)) dValue = _ccfg.NumericConfig.DefaultValue.ToString();
                decimal dNum = decimal.Parse(dValue);
                // Values outside Minimum to Maximum are replaced by 0, or by the nearest bound when
                // 0 is itself out of range. For example, with a range of 1 to 10, a stored 15 is shown as 1.
                if (dNum > num.NumericBox.Maximum || dNum < num.NumericBox.Minimum) dNum = Math.Max(num.NumericBox.Minimum, Math.Min(0m, num.NumericBox.Maximum));
                num.NumericBox.Value = dNum;
            }
            if (BeforeDrawContent != null)
            {
                DrawEventArgs e = new DrawEventArgs();
                e.Type = ContentType.NumericAddSub;
                e.IsCancel = false;
                e.Content = num;
                e.Config = _ccfg;
                BeforeDrawContent(this, e);
                // A cancel hides the control; this method never sets Visible back to true.
                if (e.IsCancel) num.Visible = false;
            } 
            num.Refresh();
            // Re-enables value-change notifications only after the value is loaded, so later user
            // edits are saved and reported again.
            num.NumericBox.IsIgnoreValueChanged = false;
            IsProcessing = false;
        }

        /// <summary>
        /// draw border of the item
        /// </summary>
        /// <param name="_g"></param>
        protected  virtual void DrawBorder(Graphics _g)
        {
            Rectangle rect = icc;
            // Orange while the mouse is over the item, otherwise the configured border colour.
            Pen pen = IsIn ? new Pen(Color.Orange, 1) : new Pen(ItemConfig.BorderLineColor);
            // The border sits one pixel up and left of the work area while keeping the work area's
            // width and height.
            Rectangle area = new Rectangle(icc.Left - 1, rect.Top - 1, rect.Width, rect.Height);
          
            _g.DrawRectangle(pen, area);
            pen.Dispose();
        }


     

        /// <summary>
        /// 获取所在区域
        /// </summary>
        /// <param name="_g">画图环境</param>
        /// <param name="_ccfg">子项目配置项</param>
        /// <param name="_text">内容</param>
        /// <returns>返回children workarea</returns>
        private Rectangle GetArea(Graphics _g, ContentItemConfig _ccfg, string _text = null)
        {
            // Lays out one content item from the shared cursor and returns its rectangle in
            // control coordinates. Callers must invoke it in display order during a single paint,
            // since it updates OX and OY for the next item.
            Rectangle rect = icc;
            DefaultViewItemConfig cfg = ItemConfig;
            Padding padding = cfg.Padding;
            Padding cntPadding = _ccfg.Padding;
            SizeF size;
            // Text items are measured; non-text items use their configured Width and Height.
            if (_text != null)
            {
                 size = GetTextSize(_g, _ccfg, _text);
            }
            else
            {
                size = new SizeF(_ccfg.Width, _ccfg.Height);
            }
            string v = _ccfg.DisplayMember;
            int left=0;
            int top =0;
            // The initial width includes any icon strip; Top dock replaces it with the row width
            // and Float_Left with the measured or configured width.
            int width = (int)size.Width + GetItemIconsWidth(_ccfg);//包含图像宽度
            int ht = (int)size.Height;
            // The item-level padding applies only at the start of a row or column (cursor at 0);
            // later items only add their own content padding.
            int ox = OX == 0 ? padding.Left + cntPadding.Left : cntPadding.Left;
            int oy = OY == 0 ? padding.Top + cntPadding.Top : cntPadding.Top;
            int indent = 0;
            switch (_ccfg.Dock)
            {
                case ContentItemDockStyle.Top:
                    // Top-docked items span the row, then drop the cursor below themselves.
                    // Example: work area (5, 5, 195, 100), item padding 4 on all sides, no content
                    // padding, offsets 0, text height 16: left = 5 + 4 = 9, top = 5 + 4 = 9, width
                    // = 195 - 4 - 4 = 187, then OY = 9 + 16 = 25 and OX = 0.
                    indent = _ccfg.IsShowNo ? 0 : Indent;
                    left = icc.Left + OX + ox+indent+_ccfg.OffsetX;
                    top = icc.Top + OY + oy+_ccfg.OffsetY;
                    width = icc.Width - ox -padding.Right - cntPadding.Right;
                    OX = 0;
                    OY = top + (int)size.Height;
                    break;
                case ContentItemDockStyle.Float_Left:
                    // Floating items are placed left to right; the number indent is applied only
                    // to the first item of a row.
                    indent = OX == 0 ? Indent : 0;
                    int des = _ccfg.TextHorizontalAlign == TextHorizontalAlign.Left ? _ccfg.OffsetX : 0;
                    // Example: work area left 5, item padding left 4, content padding left 2,
                    // cursor at 0, indent 0, measured width 50 and Width 0: left = 5 + 6 = 11,
                    // width 50, and OX becomes 61, so the next item starts at 5 + 2 + 61 = 68.
                    left = icc.Left + ox + OX + indent + des;
                    top = oy + OY;
                    if (_ccfg.IsAutoFillWidth)
                    {
                        // An auto-fill item takes what remains of the work area after all
                        // fixed-width items, less 10. Example: work area width 195 and fixed
                        // widths totalling 120 give 65.
                        width = icc.Width - GetFixedWidth() - 10;
                    }
                    else if (_ccfg.TextHorizontalAlign == TextHorizontalAlign.Right && _ccfg.Width > 0)
                        width = _ccfg.Width - _ccfg.OffsetX;
                    else
                        width = _ccfg.Width == 0 ? (int)size.Width : _ccfg.Width - _ccfg.OffsetX;

                    ht = (int)size.Height;
                    // A break-line item ends the row: the next item starts at the row start, below
                    // this item's height.
                    if (_ccfg.IsBreakLine)
                    {
                        OX = 0;
                        OY = top+ (int)size.Height;
                    }
                    else if (_ccfg.Width > 0 && _ccfg.TextHorizontalAlign == TextHorizontalAlign.Right)
                        OX = left + _ccfg.Width;
                    else
                        OX = left + width;
                    break;
                case ContentItemDockStyle.Bottom_Right:
                    // Bottom-right items are anchored from the work area's width and height and
                    // leave the cursor untouched, so they do not push later items.
                    left = icc.Width-width+2+_ccfg.OffsetX;
                    top = icc.Height - ht + 5+_ccfg.OffsetY;
                    width = width+2;
                    break;
            }
            // Heights are clipped to the work area. Example: top 90, height 20 and work area
            // height 100 leave height 10; an item starting below the bottom gets height 0.
            if (top + ht > icc.Height)
            {
                ht = icc.Height - top;
            }
            if (ht < 0) ht = 0;
            Rectangle drect = new Rectangle(left, top, width, ht);
            return drect;
        }             
        /// <summary>
        /// set picture
        /// </summary>
        /// <param name="_ccfg"></param>
        private void SetPicture(ContentItemConfig _ccfg)
        {
            // With no data, m_image keeps whatever the previous picture item loaded, and is set to
            // the placeholder only if nothing is loaded yet.
            if (Data != null)
            {
                m_image = GraphicsTool.GetImageByData(Data, _ccfg.DisplayMember, _ccfg.PicturePath);

            }
            if (m_image == null) m_image = Resources.noPicture;
        }

        /// <summary>
        /// 保存值到内存
        /// </summary>
        /// <param name="sender"></param>
        private void SaveNumericBoxValue(object sender)
        {
            // Writes the control's current value into the data object under the config's
            // DisplayMember; nothing is saved when there is no data or no member name.
            NumericUpDownUC ctl = sender as NumericUpDownUC;
            ContentItemConfig cac = ctl.Config as ContentItemConfig;
            if (Data != null && !string.IsNullOrEmpty(cac.DisplayMember))
            {
                Entity.SetProperty(Data, cac.DisplayMember, ctl.Value);
            }
        }

        /// <summary>
        /// 绘制标签上的文本
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_rect"></param>
        /// <param name="_text"></param>
        private void DrawLabel_Text(Graphics _g, ContentItemConfig _ccfg, Rectangle _rect, string _text)
        {
            Color bk;
            SolidBrush brush;
            // Labels that are not Top-docked get a backing fill of the current state colour at
            // alpha 160, so text over a picture stays readable.
            if (_ccfg.Dock != ContentItemDockStyle.Top)
            {
                bk = Checked ? ItemConfig.CheckedBackColor : ItemConfig.BackColor;
                brush = new SolidBrush(Color.FromArgb(160,bk.R,bk.G, bk.B));
                _g.FillRectangle(brush, _rect);
                brush.Dispose();
            }
            Font ft = _ccfg.Font == null ? this.Font : _ccfg.Font;
            SolidBrush sbr = new SolidBrush(_ccfg.Color);
            Rectangle rect = _rect;
            // Middle alignment only moves the top edge down by the free space; the width and
            // height stay those of the computed area.
            if (_ccfg.TextVerticalAlign == TextVerticalAlign.Middle)
            {
                rect.Y = _rect.Top + GetTextMiddleY(_g, _rect, ft, _text);
                rect.X = _rect.Left;
                rect.Width = _rect.Width;
                rect.Height = _rect.Height;
            }
 
            int left = rect.Left;
            int top = rect.Top;
            rect = new Rectangle(left, top, rect.Width, rect.Height);

            // Horizontal alignment is turned into a StringFormat used both for the handler and for
            // the direct draw.
            StringFormat format = GraphicsTool.ConvertToFormat(_ccfg.TextHorizontalAlign);
            if (BeforeDrawContent != null)
            {
                DrawEventArgs e = new DrawEventArgs();
                e.Type = ContentType.Text;
                e.IsCancel = false;
                e.Bounds  = rect;
                e.Brush = sbr;
                e.Font = ft;
                e.TextFomrat = format;
                e.Content = _text;
                e.Config = _ccfg;
                BeforeDrawContent(this, e);
                // A handler that does not cancel must leave a non-null Content, since it is drawn
                // via ToString.
                if (!e.IsCancel)
                {
                    _g.DrawString(e.Content.ToString(), e.Font, e.Brush, e.Bounds, e.TextFomrat);
                }
            }
            else
            {
                _g.DrawString(_text, ft, sbr, rect, format);
            }
            // The brush is disposed here even when a handler has replaced it in the event args;
            // only the original brush is released.
            sbr.Dispose();
        }

        /// <summary>
        /// 绘制标签上的图标
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_rect"></param>
        /// <param name="_text"></param>
        private void DrawLabel_Icons(Graphics _g, ContentItemConfig _ccfg, Rectangle _rect, string _text)
        {
            // The data object's IconMember property holds a comma-separated list of IconList keys;
            // without data, member name or list, nothing is drawn.
            if (Data == null || string.IsNullOrEmpty(_ccfg.IconMember) || IconList == null) return;
            string imgNames = Entity.GetValue<string>(Data, _ccfg.IconMember);
            if (string.IsNullOrEmpty(imgNames)) return;
            Font ft = _ccfg.Font == null ? this.Font : _ccfg.Font;
            SizeF size = _g.MeasureString(_text, ft);
            int left = _rect.X;
            if (_ccfg.IconAlign == IconAlign.Tail)
            {
                // Tail icons start 2 pixels after the text width measured without wrapping.
                left = left + (int)size.Width + 2;
            }
            string[] imgs = imgNames.Split(',');
            foreach (string val in imgs)
            {
                // Names missing from the list are skipped without taking up space.
                if (!IconList.Images.ContainsKey(val))
                    continue;
                Image img = IconList.Images[val];

                // Each icon is centred vertically in the label area using its own height.
                int top = _rect.Y + (_rect.Height-img.Height) / 2;
                int width = img.Width;
                if (BeforeDrawContent != null)
                {
                    DrawEventArgs e = new DrawEventArgs();
                    e.Type = ContentType.Icon;
                    e.IsCancel = false;
                    // The bounds offered to the handler are always 20x20 at the icon's position,
                    // whatever the real image size; the image is then drawn at its natural size at
                    // that origin.
                    e.Bounds = new Rectangle(left, top, 20, 20);
                    e.Content = img;
                    e.Config = _ccfg;
                    BeforeDrawContent(this, e);
                    if (!e.IsCancel)
                    {
                        if (e.Content != null) _g.DrawImage(e.Content as Image, e.Bounds.X, e.Bounds.Y);
                    }
                }
                else
                {
                    if (img != null) _g.DrawImage(img, left, top);

                }
                // Icons are spaced by their width plus 4, matching the width GetItemIconsWidth
                // reserves.
                left += width + 4;
            }
        }

        /// <summary>
        /// Builds a label's text from the data object's DisplayMember property; an empty value
        /// yields "" with no prefix, suffix or number added.
        /// </summary>
        private string GetLabelText(Graphics _g, ContentItemConfig _ccfg)
        {
            string text = Entity.GetValue<string>(Data, _ccfg.DisplayMember);
            if (string.IsNullOrEmpty(text)) return "";
            if (!string.IsNullOrEmpty(_ccfg.Format))
            {
                try
                {
                    // With a Format set, the text is parsed as a decimal and reformatted; if
                    // parsing or formatting fails, the raw text is kept.
                    text = decimal.Parse(text).ToString(_ccfg.Format);
                }
                catch { }

            }
            // A null Prefix counts as empty.
            text = (_ccfg.Prefix == null ? "" : _ccfg.Prefix) + text;
            if (string.IsNullOrEmpty(text)) return "";
            if (!string.IsNullOrEmpty(_ccfg.Tail)) text += "元";
            // Numbering uses Index + 1. Example: Index 2 and text "Tea" become "3.Tea".
            if (_ccfg.IsShowNo) text = (Index + 1) + "." + text;

            return text;
        }

        /// <summary>
        /// 获取图像宽度
        /// </summary>
        /// <param name="_ccfg"></param>
        /// <returns></returns>
        private int GetItemIconsWidth(ContentItemConfig _ccfg)
        {
            // Mirrors DrawLabel_Icons' guards so the reserved width matches what is drawn; returns
            // 0 when no icons apply.
            if (Data == null || string.IsNullOrEmpty(_ccfg.IconMember) || IconList == null) return 0;
            string imgNames = Entity.GetValue<string>(Data, _ccfg.IconMember);
            if (string.IsNullOrEmpty(imgNames)) return 0;
            string[] imgs = imgNames.Split(',');
            int len = 0;
            foreach (string val in imgs)
            {
                if (!IconList.Images.ContainsKey(val))
                    continue;
                Image img = IconList.Images[val];
                // Example: two found 16-pixel icons give (16 + 4) * 2 = 40.
                len += img.Width + 4;
            }
            return len;
        }

        /// <summary>
        /// 刷新数字控件
        /// </summary>
        private void RefreshChild()
        {
            // Recolours the buttons of every cached numeric control to the current selected or
            // normal back colour.
            DefaultViewItemConfig cfg = ItemConfig;
            Color color = Checked ? cfg.CheckedBackColor : cfg.BackColor;
            foreach (Control ctl in m_activeItems.Values)
            {
                if (ctl is NumericUpDownUC)
                {
                    NumericUpDownUC num = ctl as NumericUpDownUC;
                    num.ButtonBackColor = color;
                    num.Refresh();
                }
            }
        }

        /// <summary>
        /// 获取文字中心位置
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_font"></param>
        /// <param name="_text"></param>
        /// <returns></returns>
        private int GetTextMiddleY(Graphics _g, Rectangle _rect, Font _font, string _text)
        {
            // The text is measured wrapped to the area's width, so multi-line text is centred as a
            // block. Example: area height 35 and text height 15 give an offset of 10; text as tall
            // as or taller than the area gives 0.
            SizeF size = _g.MeasureString(_text, _font, _rect.Width);
            if (_rect.Height > size.Height)
            {
                return (int)(_rect.Height - size.Height) / 2;
            }
            return 0;
        }
        /// <summary>
        /// 获取固定栏位的宽度
        /// </summary>
        /// <returns></returns>
        private int GetFixedWidth()
        {
            // Sums the configured Width of every item that does not auto-fill, across all content
            // items regardless of row or dock; used by auto-fill Float_Left items.
            int width = 0;
            foreach (ContentItemConfig item in ItemConfig.ContentItems)
            {
                if (!item.IsAutoFillWidth)
                {
                    width += item.Width;
                }
            }
            return width;
        }

        /// <summary>
        /// get the content size
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_text"></param>
        /// <returns></returns>
        public SizeF GetTextSize(Graphics _g, ContentItemConfig _ccfg, string _text)
        {
            Rectangle rect = icc;
            Font ft = _ccfg.Font == null ? this.Font : _ccfg.Font;
            // Text wraps at the work area width minus 4, and 2 pixels are added to the measured
            // width as slack.
            SizeF size = _g.MeasureString(_text, ft, rect.Width - 4);
            size.Width = size.Width + 2;
            // For fixed-size items the height is the configured Height, or the full work area
            // height when it is 0, and the width grows to at least the configured Width; auto-size
            // items keep the measured size.
            if (!_ccfg.IsAutoSize)
            {
                 size.Height = _ccfg.Height == 0 ? icc.Height : _ccfg.Height;
                if (_ccfg.Width > size.Width) size.Width = _ccfg.Width;
            }
            return  size;
        }
        #endregion
    }
}
