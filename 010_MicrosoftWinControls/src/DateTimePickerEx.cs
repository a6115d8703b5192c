/*
 * A date-time input built as a user control. A container panel holds either an editable
 * DateTimePicker clipped inside a borderless panel, or a read-only TextBox showing Value in
 * Format, and a right-docked icon panel opens a popup CalendarEx. The constructor only sizes the
 * container; the child controls are built by InitFace, which reads ReadOnly, Format, IconStyle and
 * IsCanSelect, so those are set before calling it. Value is the shared state: the picker's
 * ValueChanged copies into it, the calendar is refreshed from it when shown, and SetReturnValue
 * writes a chosen date back into it and into the visible input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    public partial class DateTimePickerEx : UserControl
    {
        /// <summary>
        /// Borderless panel sized to the text that clips the DateTimePicker; it is created only in
        /// editable mode and reused on later builds.
        /// </summary>
        private Panel dtpcc;
        /// <summary>
        /// The active input control: the DateTimePicker in editable mode or the read-only TextBox
        /// otherwise; CreateDateTimePicker reuses it when non-null.
        /// </summary>
        private Control dtpCtl;
        private DateTimePicker dtp;
        private Panel icon;
        /// <summary>
        /// Popup calendar, created on the first click and afterwards only shown, hidden or
        /// repositioned.
        /// </summary>
        private CalendarEx calendar;

        static string[] m_splitChars = new string[] { "/", "-", " ", ":", "", "年", "月", "日" };
        static string[] m_formatChars = new string[] { "yyyy", "MM", "dd", "HH", "hh", "mm", "ss" };

        public EventHandler ValueChanged;
        private Panel container;

        public DateTimePickerEx()
        {
            InitializeComponent();

            // Sizes the designer-created container from the measured text before any child
            // controls exist.
            ResetContainerSize();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        ControlIconPosition eq;
        public ControlIconPosition IconPosition
        {
            get { return eq; }
            set { eq = value; }
        }

        bool m_isDrawBorder = true;
        public bool IsDrawBorder
        {
            get { return m_isDrawBorder; }
            set { m_isDrawBorder = value; }
        }

        Color m_customBorderColor = Color.Silver;
        [Description("Custom")]
        public Color CustomBorderColor
        {
            get { return m_customBorderColor; }
            set { m_customBorderColor = value; }
        }

        bool m_readOnly = false;
        [Description("Custom")]
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        int m_radius = 8;
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        string m_format = "yyyy-MM-dd HH:mm:ss";
        [Description("Custom")]
        public string Format
        {
            get { return m_format; }
            set { m_format = value; }
        }

        DateTime m_value = DateTime.Now;
        public DateTime Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                if (dtp != null)
                {
                    dtp.Value = value;
                }
            }
        }

        List<Label> m_lblList = new List<Label>();
        List<NumericUpDown> m_txtList = new List<NumericUpDown>();


        bool m_isCanSelect = true;
        public bool IsCanSelect
        {
            get { return m_isCanSelect; }
            set { m_isCanSelect = value; }
        }

        DateIconStyle m_iconStyle = DateIconStyle.red_small;
        public DateIconStyle IconStyle
        {
            get { return m_iconStyle; }
            set { m_iconStyle = value; }
        }
        #region 事件
        /// <summary>
        /// Clicks on the input open the calendar only in read-only mode; in editable mode the
        /// DateTimePicker handles its own drop-down. The first click creates and shows the
        /// calendar, and later clicks flip its visibility and reposition it.
        /// </summary>
        void dtpCtl_mouseDown(object sender, MouseEventArgs e)
        {
            if (!IsCanSelect) return;
            if (ReadOnly)
            {
                if (calendar == null)
                {
                    CreateCalendar();
                }
                else
                {
                    calendar.Visible = !calendar.Visible;
                    ShowCalendar();
                }
            }
        }
        /// <summary>
        /// Any key pressed in the input hides an open calendar.
        /// </summary>
        void dtpCtrl_keyDown(object sender, KeyEventArgs e)
        {
            if (calendar != null)
            {
                calendar.Visible = false;
            }
        }
        /// <summary>
        /// In read-only mode the input is a TextBox, so entering it collapses the selection to the
        /// start instead of highlighting the text.
        /// </summary>
        void dtpCtl_focus(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                TextBox txt = dtpCtl as TextBox;
                txt.Select(0, 0);
            }
        }
        /// <summary>
        /// Copies the picker's date into Value so that Value follows user edits.
        /// </summary>
        void dtpCtl_valueChanged(object sender, EventArgs e)
        {
            Value = dtp.Value;
        }

        /// <summary>
        /// Unlike clicks on the input, the icon opens the calendar in both modes; the calendar is
        /// repositioned only when the toggle makes it visible.
        /// </summary>
        void icon_click(object sender, MouseEventArgs e)
        {
            if (!IsCanSelect) return;
            if (calendar == null)
            {
                CreateCalendar();
            }
            else
            {
                calendar.Visible = !calendar.Visible;
                if (calendar.Visible) ShowCalendar();
            }
        }
        /// <summary>
        /// The calendar is redrawn from the current Value each time it becomes visible, so it
        /// reflects edits made while it was hidden.
        /// </summary>
        void calendar_visibleChanged(object sender, EventArgs e)
        {
            if (calendar.Visible)
            {
                calendar.RefreshFace(Value);
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsDrawBorder &&  m_customBorderColor != Color.Empty)
            {
                Graphics g = e.Graphics;
                // With an outer icon, the border rectangle stops short of the right-docked icon so
                // the icon sits outside the rounded frame. With an inner icon, or no icon, the
                // frame spans the whole control.
                int iconWidth = icon != null && IconPosition == ControlIconPosition.outer ? icon.Width : 0;

                Rectangle rt = new Rectangle(0, 0, Width - iconWidth, Height);
                // The corners are filled with the control and parent colours before the border is
                // stroked; this reads Parent.BackColor, so painting expects the control to have a
                // parent.
                BorderTool.FillArcArea(g, rt, BackColor, Parent.BackColor, Radius);
                BorderTool.DrawArcBorder(g, rt, CustomBorderColor, Radius, 1);
            }
        }

        public void InitFace()
        {
            CreateFace();
        }

        /// <summary>
        /// Writes a chosen date into Value and into the active input (text for the TextBox, Value
        /// for the picker), then hides the calendar, which must therefore already exist.
        /// </summary>
        protected void SetReturnValue(DateTime _value)
        {
            Value = _value;
            if (dtpCtl is TextBox)
            {
                dtpCtl.Text = _value.ToString(m_format);
            }
            else
            {
                dtp.Value = _value;
            }
            calendar.Visible = false;
        }

        #region 绘制界面元素

        private void CreateFace()
        {
            // An inner icon with all padding at zero gets a default padding of 3 horizontally and
            // 1 vertically; any other padding is left as it is.
            if (IconPosition == ControlIconPosition.inner && Padding.Left == 0 && Padding.Top == 0 && Padding.Right == 0 && Padding.Bottom == 0)
            {
                Padding = new Padding(3, 1, 3, 1);
            }

            Graphics g = CreateGraphics();
            string date = Value.ToString(Format);

            SizeF size = g.MeasureString(date, Font);
            g.Dispose();
            // The icon is as wide as the text line height plus 10, for example 22 for a 12-pixel
            // line; ResetContainerSize uses the same formula so the container leaves room for it.
            int iconWidth = (int)size.Height + 10;

            var con = container;
            ResetContainerSize();
            // Removing the handler before adding it keeps a single MouseDown handler on the
            // container however often InitFace runs.
            con.MouseDown -= dtpCtl_mouseDown;
            con.MouseDown += dtpCtl_mouseDown;
            CreateDateTimePicker(size);
            CreateDropIcon(size, iconWidth);
            // In read-only mode, dtp stays null unless an earlier editable build created it.
            if (dtp != null) dtp.Value = Value;
        }

        private void ResetContainerSize()
        {
            Graphics g = CreateGraphics();
            string date = Value.ToString(Format);

            SizeF dtSize = g.MeasureString(date, Font);
            g.Dispose();

            var width = (int)dtSize.Width;
            var height = (int)dtSize.Height;
            var iconWidth = height + 10;
            // The control grows to at least the text height but is never shrunk here.
            if (Height < height) Height = height;
            var con = container;
            con.Left = Padding.Left + 2;
            // The container is centred on the text height, raised by one pixel. Its width
            // subtracts the icon width, both horizontal paddings and 4 more pixels: width 266,
            // text height 12 and zero padding give 266-22-4=240.
            con.Top = (Height - height) / 2 - 1;
            con.Width = Width - iconWidth - Padding.Left - Padding.Right - 4;
            con.Height = height;
        }

        private void CreateDateTimePicker(SizeF _size)
        {
            // The measured text width plus 6 pixels, so the formatted date fits inside the
            // clipping panel.
            int width = (int)_size.Width + 6;
            int height = (int)_size.Height;
            bool needAdd = false;
            if (!ReadOnly)
            {
                var panel = dtpcc == null ? new Panel() : dtpcc;

                panel.AutoScroll = false;
                panel.BorderStyle = BorderStyle.None;
                panel.Width = width;
                panel.Height = height;
                if (dtpcc == null)
                {
                    dtpcc = panel;
                    container.Controls.Add(panel);
                    needAdd = true;
                }

                var dtp1 = dtp == null ? new DateTimePicker() : dtp;

                // The picker is 36 pixels wider and 4 taller than its panel and shifted to
                // (-1,-2), so its border and drop-down button fall outside the panel and only the
                // text area shows.
                dtp1.Top = -2;
                dtp1.Left = -1;
                dtp1.Width = width + 36;
                dtp1.Height = height + 4;
                dtp1.Format = DateTimePickerFormat.Custom;
                dtp1.CustomFormat = Format;
                dtp1.Value = Value;
                dtp1.ValueChanged += dtpCtl_valueChanged;
                if (dtp == null)
                {
                    dtp = dtp1;
                    panel.Controls.Add(dtp1);
                }

                dtpCtl = dtp1;
            }
            else
            {
                // Read-only mode shows the formatted Value in a borderless, read-only TextBox
                // coloured like the control.
                var txtInput = dtpCtl == null ? new TextBox() : dtpCtl as TextBox;
                txtInput.ReadOnly = true;
                txtInput.AutoSize = false;
                txtInput.BackColor = BackColor;
                txtInput.ForeColor = ForeColor;
                txtInput.BorderStyle = BorderStyle.None;
                txtInput.HideSelection = true;
                txtInput.Width = width;
                txtInput.Height = height;
                txtInput.Text = Value.ToString(Format);
                txtInput.HideSelection = true;
                if (dtpCtl == null)
                {
                    needAdd = true;
                    container.Controls.Add(txtInput);
                    dtpCtl = txtInput;
                }
            }

            // Input handlers are attached only when the input was newly created, so rebuilding
            // does not stack them.
            if (needAdd)
            {
                var con = dtpCtl;
                con.MouseDown += dtpCtl_mouseDown;
                con.KeyDown += dtpCtrl_keyDown;
                con.Enter += dtpCtl_focus;
            }
        }

        private void CreateDropIcon(SizeF _size, int _iconWidth)
        {
            // With selection disabled no icon is built, and an icon from an earlier build is left
            // as it was.
            if (!IsCanSelect) return;
            var panel = icon;
            if (panel == null)
            {
                panel = new Panel();
                panel.MouseDown += icon_click;
            }

            panel.AutoScroll = false;
            panel.BorderStyle = BorderStyle.None;
            panel.BackgroundImageLayout = ImageLayout.Center;

            if (IsCanSelect)
            {
                Bitmap image = null;
                // Only the blue and red_small styles map to an image; other styles leave the
                // background image unchanged.
                switch (IconStyle)
                {
                    case DateIconStyle.blue:
                        image = Properties.Resources.dateTimePicker;
                        break;
                    case DateIconStyle.red_small:
                        image = Properties.Resources.datePicker_read_samll;
                        break;
                }
                // A disabled control shows the image returned by GraphicsTool.GetDisableImage
                // instead of the resource image.
                if (!Enabled && image != null)
                {
                    image = GraphicsTool.GetDisableImage(image);
                }
                if (image != null)
                {
                    panel.BackgroundImage = image;
                }
            }
            panel.Cursor = Cursors.Hand;
            panel.Top = 0;
            panel.Width = _iconWidth;
            // Docking right pins the icon to the control's right edge, and BringToFront keeps it
            // above the container.
            panel.Dock = DockStyle.Right;

            if (icon == null)
            {
                icon = panel;
                Controls.Add(panel);
            }

            panel.BringToFront();
        }

        private void CreateCalendar()
        {
            CalendarEx calendar = this.calendar = new CalendarEx();

            calendar.Visible = false;
            // As a top-level form, the calendar floats above the parent form and takes its Top and
            // Left in screen coordinates from UIAssistor.GetPopupFormPosition.
            calendar.TopLevel = true;
            calendar.DateTimePickerEx = this;
            calendar.VisibleChanged += calendar_visibleChanged;
            calendar.RefreshFace(Value);
            // The position is set before and again after Show, each time followed by
            // Application.DoEvents to process pending messages, so the calendar ends up at the
            // computed spot once its window exists.
            SetCalendarLocation();
            Application.DoEvents();
            calendar.Show();
            SetCalendarLocation();
            Application.DoEvents();
            ParentForm.Refresh();

        }


        /// <summary>
        /// Moves the existing calendar next to the control and brings it forward without changing
        /// its visibility.
        /// </summary>
        private void ShowCalendar()
        {
            if (!IsCanSelect) return;
            SetCalendarLocation();

            calendar.BringToFront();
            ParentForm.Refresh();
        }

        private void SetCalendarLocation()
        {
            Point point = UIAssistor.GetPopupFormPosition(this, calendar);
            calendar.Top = point.Y;
            calendar.Left = point.X;

        }

        #endregion


    }

    #region 封装类
    /// <summary>
    /// outer keeps the icon out of the painted border; inner keeps it inside and triggers the
    /// default padding in CreateFace.
    /// </summary>
    public enum ControlIconPosition
    {
        outer,
        inner
    }
    #endregion
}
