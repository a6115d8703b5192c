/*
 * A date-and-time field built from child controls. A container panel holds either an editable
 * DateTimePicker cropped by its own panel or, when ReadOnly, a TextBox showing Value in Format,
 * and an icon panel docked at the right opens a popup CalendarEx. The constructor only sizes the
 * container; InitFace must run after the properties are set to build or rebuild the children.
 * Value lives in m_value and is copied into the picker, and picker edits come back through
 * dtpCtl_valueChanged, which raises ValueChanged. The calendar is created on the first click and
 * toggled after that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default {
    /// <summary>
    /// 时间控件
    /// </summary>
    public partial class DateTimePickerEx : UserControl {

        /// <summary>
        /// 日期相关的连接字符
        /// </summary>
        private static string[] m_splitChars = new string[] { "/", "-", " ", ":", string.Empty, "年", "月", "日" };
        /// <summary>
        /// 日期格式集合
        /// </summary>
        private static string[] m_formatChars = new string[] { "yyyy", "MM", "dd", "HH", "hh", "mm", "ss" };

        /// <summary>
        /// 是否readOnly
        /// </summary>
        bool m_readOnly = false;
        /// <summary>
        /// 是否绘制边框
        /// </summary>
        bool m_isDrawBorder = true;
        /// <summary>
        /// 自定义边框色
        /// </summary>
        Color m_customBorderColor = Color.Silver;

        /// <summary>
        /// 样式背景色
        /// </summary>
        Color m_styleBackColor = Color.FromArgb(255, 195, 0);
        /// <summary>
        /// 样式色
        /// </summary>
        Color m_styleForeColor = Color.White;
        /// <summary>
        /// 选中色
        /// </summary>
        Color m_styleSelectForeColor = Color.FromArgb(255, 195, 0);

        /// <summary>
        /// Panel that crops the DateTimePicker. CreateDateTimePicker creates it once and hides it
        /// when a read-only TextBox takes over.
        /// </summary>
        Panel dtpcc;
        /// <summary>
        /// The current editor, either the DateTimePicker or a TextBox when built read-only; the
        /// mouse, key and focus handlers are attached to it.
        /// </summary>
        Control dtpCtl;
        /// <summary>
        /// 时间控件
        /// </summary>
        DateTimePicker dtp;
        /// <summary>
        /// Drop icon panel docked on this control, not on the container; it stays null until
        /// CreateDropIcon runs with IsCanSelect true.
        /// </summary>
        Panel icon;
        /// <summary>
        /// 日历控件
        /// </summary>
        CalendarEx calendar;

        /// <summary>
        /// 格式
        /// </summary>
        string m_format = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// 时间
        /// </summary>
        DateTime m_value = DateTime.Now;
        int m_radius = 8;
        List<Label> m_lblList = new List<Label>();
        List<NumericUpDown> m_txtList = new List<NumericUpDown>();
        /// <summary>
        /// 是否可以选择
        /// </summary>
        bool m_isCanSelect = true;
        /// <summary>
        /// CreateDropIcon maps only blue and red_small to images.
        /// </summary>
        DateIconStyle m_iconStyle = DateIconStyle.red_small;

        /// <summary>
        /// 值改变事件
        /// </summary>
        public EventHandler ValueChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DateTimePickerEx() {
            InitializeComponent();
            // Sizes the container from the default Format and the construction time, before any
            // property is set; InitFace sizes it again.
            this.ResetContainerSize();

            this.SetStyle(ControlStyles.ResizeRedraw
           | ControlStyles.AllPaintingInWmPaint
           | ControlStyles.OptimizedDoubleBuffer, true);
        }
 
        /// <summary>
        /// 图标的位置
        /// </summary>
        public ControlIconPosition IconPosition { get; set; }
        /// <summary>
        /// 是否需要绘制边框
        /// </summary>
        public bool IsDrawBorder {
            get { return this.m_isDrawBorder; }
            // Neither this setter nor the others below rebuild or invalidate the control. The
            // border follows a new value at the next repaint, and Format and ReadOnly follow at
            // the next InitFace.
            set { this.m_isDrawBorder = value; }
        }
         /// <summary>
        /// 自定义边框颜色
        /// </summary>
        [Description("Custom")]
        public Color CustomBorderColor {
            get { return this.m_customBorderColor; }
            set { this.m_customBorderColor = value; }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        [Description("Custom")]
        public bool ReadOnly {
            get { return this.m_readOnly; }
            // Read when InitFace builds the editor: true gives a TextBox and lets clicks on it or
            // the container toggle the calendar, while false gives a DateTimePicker.
            set { this.m_readOnly = value; }
        }
        /// <summary>
        /// 圆头弧度
        /// </summary>
        public int Radius {
            get { return this.m_radius; }
            set { this.m_radius = value; }
        }

        /// <summary>
        /// 格式
        /// </summary>
        [Description("Custom")]
        public string Format {
            get { return this.m_format; }
            // Used for the TextBox text, the picker's CustomFormat and the text measurement that
            // sizes the container and the icon.
            set { this.m_format = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public DateTime Value {
            get { return this.m_value; }
            set {
                // Before InitFace, or without a picker, only the field changes; a TextBox editor
                // is not updated here, which SetReturnValue and InitFace do.
                m_value = value;
                if (dtp != null) {
                    dtp.Value = value;
                }
            }
        }
        /// <summary>
        /// 是否可以选择日期
        /// </summary>
        public bool IsCanSelect {
            get { return new bool?(this.m_isCanSelect).GetValueOrDefault(); }
            set { this.m_isCanSelect = value; }
        }
        /// <summary>
        /// 图标类型
        /// </summary>
        public DateIconStyle IconStyle {
            get { return new DateIconStyle?(this.m_iconStyle).GetValueOrDefault(); }
            set { this.m_iconStyle = value; }
        }
        /// <summary>
        /// 样式背景色
        /// </summary>
        public Color StyleBackColor {
            get { return this.m_styleBackColor; }
            set { this.m_styleBackColor = value; }
        }
        /// <summary>
        /// 样式色
        /// </summary>
        public Color StyleForeColor {
            get { return this.m_styleForeColor; }
            set { this.m_styleForeColor = value; }
        }
        /// <summary>
        /// 样式选中色
        /// </summary>
        public Color StyleSelectForeColor {
            get { return this.m_styleSelectForeColor; }
            set { this.m_styleSelectForeColor = value; }
        }
        #region private events


        private void dtpCtl_mouseDown(object sender, MouseEventArgs e) {
            // With ReadOnly false this handler does nothing. The first click creates and shows the
            // calendar. Later clicks flip its visibility and call ShowCalendar even when it was
            // just hidden, which repositions it.
            if (!IsCanSelect) {
                return;
            }
            if (ReadOnly) {
                if (calendar == null) {
                    CreateCalendar();
                } else {
                    calendar.Visible = !calendar.Visible;
                    ShowCalendar();
                }
            }
        }


        /// <summary>
        /// 键盘入事件
        /// </summary>
        private void dtpCtrl_keyDown(object sender, KeyEventArgs e) {
            // Any key in the editor hides an open calendar.
            if (calendar != null) {
                calendar.Visible = false;
            }
        }

        private void dtpCtl_focus(object sender, EventArgs e) {
            // Keeps the caret at the start so the read-only text never looks selected; an editor
            // that is not a TextBox is left as it is.
            if (ReadOnly && dtpCtl is TextBox) {
                ((dtpCtl as TextBox)).Select(0, 0);
            }
        }

        private void dtpCtl_valueChanged(object sender, EventArgs e) {
            Value = dtp.Value;

            if (ValueChanged != null) {
                // Listeners get the new DateTime boxed as sender, with null event args.
                ValueChanged.Invoke(Value, null);
            }
        }

        private void icon_click(object sender, MouseEventArgs e) {
            if (!IsCanSelect) {
                return;
            }
            // Unlike the editor click, this calls ShowCalendar only when the toggle has just made
            // the calendar visible.
            if (calendar == null) {
                CreateCalendar();
            } else {
                calendar.Visible = !calendar.Visible;

                if (calendar.Visible) {
                    ShowCalendar();
                }
            }
        }

        private void calendar_visibleChanged(object sender, EventArgs e) {
            // Runs on every show, so the calendar opens on the current Value rather than the date
            // it last showed.
            if (calendar.Visible) {
                calendar.RefreshFace(Value);
            }
        }
        #endregion

        /// <summary>
        /// 绘制
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            //是否需要绘制边框
            if (IsDrawBorder && m_customBorderColor != Color.Empty) {
                Graphics g = e.Graphics;

                // When the icon sits outside, the border stops short of it by the icon width.
                int iconWidth = this.icon != null && this.IconPosition == ControlIconPosition.outside ? this.icon.Width : 0;
                Rectangle rect = new Rectangle(0, 0, this.Width - iconWidth, this.Height);
                // FillArcArea gets both this control's and the parent's back colour, and the
                // border is then drawn on the same rectangle.
                BorderTool.FillArcArea(g, rect, this.BackColor, this.Parent.BackColor, Radius);
                BorderTool.DrawArcBorder(g, rect, CustomBorderColor, Radius, 1);
            }
        }

        #region public function

        /// <summary>
        /// 初始化外观
        /// </summary>
        public void InitFace() {
            // Can be called again: existing panels, picker, TextBox and icon are reused and
            // resized, not duplicated.
            this.CreateFace();
        }

        /// <summary>
        /// 设置返回值
        /// </summary>
        /// <param name="_value"></param>
        protected void SetReturnValue(DateTime _value) {
            // The Value setter already copies into dtp when it exists; a TextBox needs its text
            // reformatted. The calendar is hidden afterwards, so it must already have been
            // created.
            this.Value = _value;
            if (dtpCtl is TextBox) {
                dtpCtl.Text = _value.ToString(this.m_format);
            } else {
                dtp.Value = _value;
            }

            calendar.Visible = false;
        }
        #endregion

        /// <summary>
        /// 构建显示
        /// </summary>
        private void CreateFace() {

            #region SetPadding
            // The default inner padding is applied only when all four sides are zero. It comes
            // before ResetContainerSize so the container is placed with it.
            if (this.IconPosition == ControlIconPosition.inner) {
                #region 内部
                if (this.Padding.Left == 0 && this.Padding.Top == 0 && this.Padding.Right == 0
                    && this.Padding.Bottom == 0) {
                    this.Padding = new Padding(3, 1, 3, 1);
                }

                #endregion
            }
            #endregion

            Graphics g = this.CreateGraphics();
            string dateFormat = Value.ToString(Format);
            SizeF sizeF = g.MeasureString(dateFormat, this.Font);
            g.Dispose();
            // The icon width follows the text height: a measurement 12 px high gives a 22 px icon.
            int iconWidth = (int)sizeF.Height + 10;

            Panel contai = this.container;
            ResetContainerSize();
            // The handler is removed before it is added, so calling InitFace twice still toggles
            // the calendar once per click.
            contai.MouseDown -= new MouseEventHandler(this.dtpCtl_mouseDown);
            contai.MouseDown += new MouseEventHandler(this.dtpCtl_mouseDown);

            CreateDateTimePicker(sizeF);
            CreateDropIcon(sizeF, iconWidth);
            // dtp exists only when ReadOnly was false at creation.
            if (dtp != null) dtp.Value = Value;
        }

        /// <summary>
        /// 重新设置容器大小
        /// </summary>
        private void ResetContainerSize() {
            Graphics g = this.CreateGraphics();
            string dateFormat = Value.ToString(Format);
            SizeF sizeF = g.MeasureString(dateFormat, this.Font);
            g.Dispose();

            // Example: Width 266, Height 33, padding 3,1,3,1 and text 12 px high give a 22 px icon
            // and a container at left 5 and top (33-12)/2-1=9. Its width is 266-22-3-3-4=234 and
            // its height 12.
            int dateWidth = (int)sizeF.Width,
                dateHeight = (int)sizeF.Height;
            int iconWidth = dateHeight + 10;

            // The control grows to at least the text height but is never made shorter here.
            if (this.Height < dateHeight) {
                this.Height = dateHeight;
            }

            Panel contai = this.container;
            contai.Left = this.Padding.Left + 2;
            contai.Top = (this.Height - dateHeight) / 2 - 1;
            contai.Width = this.Width - iconWidth - this.Padding.Left - this.Padding.Right - 4;
            contai.Height = dateHeight;
        }

        /// <summary>
        /// 构建时间控件
        /// </summary>
        private void CreateDateTimePicker(SizeF _size) {
            int dateWidth = (int)_size.Width + 6,
                dateHeight = (int)_size.Height;
            // f records that a new editor control was added, so the mouse, key and focus handlers
            // below are attached once per created control.
            bool f = false;

            if (!ReadOnly) {
                #region DateTimePicker

                Panel mainContai = ((dtpcc == null) ? new Panel() : dtpcc);
                mainContai.AutoScroll = false;
                mainContai.BorderStyle = BorderStyle.None;
                mainContai.Width = dateWidth;
                mainContai.Height = dateHeight;
                mainContai.Visible = true;
                if (dtpcc == null) {
                    dtpcc = mainContai;
                    this.container.Controls.Add(mainContai);
                    f = true;
                }


                DateTimePicker dtpctl = ((dtp == null) ? new DateTimePicker() : dtp);
                // The picker is larger than its panel and offset. With dateWidth 100 and height 12
                // it spans x -1..134 and y -2..13, while the panel shows 0..99 and 0..11. That
                // crops one column on the left, 35 on the right and two rows at top and bottom.
                dtpctl.Top = -2;
                dtpctl.Left = -1;
                dtpctl.Width = dateWidth + 36;
                dtpctl.Height = dateHeight + 4;
                dtpctl.Format = DateTimePickerFormat.Custom;
                dtpctl.CustomFormat = Format;
                dtpctl.Value = Value;
                // Resubscribed on every call, unlike the handlers guarded by f; the earlier
                // handler is removed first so ValueChanged is raised once.
                dtpctl.ValueChanged -= new EventHandler(dtpCtl_valueChanged);
                dtpctl.ValueChanged += new EventHandler(dtpCtl_valueChanged);
                if (dtp == null) {
                    dtp = dtpctl;
                    mainContai.Controls.Add(dtpctl);
                }

                dtpCtl = dtpctl;
                #endregion
            } else {
                #region textbox

                // Reuses dtpCtl as a TextBox; if it was earlier a DateTimePicker a new TextBox
                // is made.
                TextBox tb = ((dtpCtl as TextBox) ?? new TextBox());
                tb.ReadOnly = true;
                tb.AutoSize = false;
                tb.BackColor = BackColor;
                tb.ForeColor = ForeColor;
                tb.BorderStyle = BorderStyle.None;
                tb.HideSelection = true;
                tb.Width = dateWidth;
                tb.Height = dateHeight;
                tb.Text = Value.ToString(Format);
                tb.HideSelection = true;
             

                // A newly made TextBox becomes the editor. The picker's panel is hidden rather
                // than removed, so dtp and dtpcc keep existing.
                if (dtpCtl != tb) {
                    f = true;
                    if (dtpcc != null) {
                        dtpcc.Visible = false;
                    }
                    container.Controls.Add(tb);
                    dtpCtl = tb;
                }

                #endregion
            }

            if (f) {
                //绑定相关事件
                dtpCtl.MouseDown += new MouseEventHandler(this.dtpCtl_mouseDown);
                dtpCtl.KeyDown += new KeyEventHandler(this.dtpCtrl_keyDown);
                dtpCtl.Enter += new EventHandler(this.dtpCtl_focus);
            }
        }

        /// <summary>
        /// 图标
        /// </summary>
        private void CreateDropIcon(SizeF _size, int _iconWidth) {
            // With IsCanSelect false no icon is built or updated.
            if (!IsCanSelect) {
                return;
            }
            Panel dropIcon = icon;
            if (dropIcon == null) {
                dropIcon = new Panel();
                // The click handler is attached only when the panel is first created, so
                // rebuilding does not add it again.
                dropIcon.MouseDown += new MouseEventHandler(this.icon_click);
            }

            dropIcon.AutoScroll = false;
            dropIcon.BorderStyle = BorderStyle.None;
            dropIcon.BackgroundImageLayout = ImageLayout.Center;
            if (IsCanSelect) {
                Bitmap iconImage = null;
                // For any style other than blue and red_small, the panel keeps whatever background
                // image it already had.
                switch (IconStyle) {
                    case DateIconStyle.blue:
                        iconImage = Resources.dateTimePicker;
                        break;
                    case DateIconStyle.red_small:
                        iconImage = Resources.datePicker_read_samll;
                        break;
                }
                // The image is chosen only here, so a change to Enabled shows on the icon only at
                // the next InitFace.
                if (!Enabled && iconImage != null) {
                    iconImage = GraphicsTool.GetDisableImage(iconImage);
                }

                if (iconImage != null) {
                    dropIcon.BackgroundImage = iconImage;
                }
            }
            dropIcon.Cursor = Cursors.Hand;
            dropIcon.Top = 0;
            dropIcon.Width = _iconWidth;
            // BringToFront below keeps the icon above the container wherever the two overlap.
            dropIcon.Dock = DockStyle.Right;
            if (icon == null) {
                icon = dropIcon;
                this.Controls.Add(dropIcon);
            }
            dropIcon.BringToFront();
        }

        /// <summary>
        /// 构建日期控件
        /// </summary>
        private void CreateCalendar() {
            // Built hidden as a top-level window and linked back to this control through its
            // DateTimePickerEx property.
            this.calendar = new CalendarEx {
                Visible = false,
                TopLevel = true,
                DateTimePickerEx = this
            };

            // The handler is attached before Show, so showing the calendar also runs
            // calendar_visibleChanged and refreshes it once more.
            this.calendar.VisibleChanged += new EventHandler(calendar_visibleChanged);
            this.calendar.HeaderBackColor = this.m_styleBackColor;
            this.calendar.DaySelectForeColor = this.calendar.MonthSelectForeColor = this.m_styleSelectForeColor;
            this.calendar.WeekForeColor = this.calendar.DayForeColor = this.m_styleSelectForeColor;
            this.calendar.RefreshFace(Value);
            // The position is computed once before Show and again after it, with pending messages
            // processed after each step; the parent form is refreshed at the end.
            this.SetCalendarLocation();
            Application.DoEvents();
            this.calendar.Show();
            this.SetCalendarLocation();
            Application.DoEvents();
            this.ParentForm.Refresh();
        }
        /// <summary>
        /// 显示日期控件
        /// </summary>
        private void ShowCalendar() {
            if (!IsCanSelect) {
                return;
            }
            // The position is computed from the control's current place on every show, so a moved
            // control takes its calendar along at the next open.
            this.SetCalendarLocation();
            calendar.BringToFront();

            //跟父窗口一起刷新
            this.ParentForm.Refresh();
        }

        /// <summary>
        /// 设置提示日期控件位置
        /// </summary>
        private void SetCalendarLocation() {
            // UIAssistor derives the popup position from this control and the calendar, so the
            // calendar must already exist.
            Point p = Common.UIAssistor.GetPopupFormPosition(this, this.calendar);
            calendar.Top = p.Y;
            calendar.Left = p.X;
        }


    }
}
