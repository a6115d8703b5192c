/*
 * Shows this panel only after the mouse cursor has rested inside a fixed screen rectangle for
 * longer than ShowTime milliseconds, and hides it otherwise. MouseSeeStart captures the rectangle
 * from the panel's own on-screen bounds the first time it is called, then starts a 100 ms timer.
 * Each tick reads the global cursor position and adds the interval to a dwell counter while the
 * cursor stays inside. Leaving the rectangle resets the counter and hides the panel. MouseSeeStop
 * hides the panel and halts polling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace EVMETOR.ExControls
{
    /// <summary>
    /// 滑过显示
    /// </summary>
    public class PanelHover : Panel
    {
        #region 属性、字段

        /// <summary>
        /// 控件在多少毫秒后显示
        /// </summary>
        [Category("Others")]
        [Description("控件在多少毫秒后显示!")]
        [DefaultValue(400)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ShowTime { get { return _showTime; } set { _showTime = value; } }
        /// <summary>
        /// Compared with a strict greater-than, so with 400 and 100 ms ticks the panel appears on
        /// the fifth consecutive tick inside (500 &gt; 400).
        /// </summary>
        private int _showTime = 400;


        /// <summary>
        /// 鼠标立在控件上显示时间
        /// </summary>
        System.Windows.Forms.Timer _mouseSee;

        /// <summary>
        /// 鼠标滑过时间计数器
        /// </summary>
        int _mouseHoverTime;

        /// <summary>
        /// 显示范围
        /// </summary>
        Rectangle _rectSee;

        private System.ComponentModel.IContainer components;

        #endregion

        public PanelHover()
        {
            InitializeComponent();

            if (this._showTime > 0)
            {
                // Registering the timer with components lets Dispose release it along with the
                // container.
                this._mouseSee = new System.Windows.Forms.Timer(this.components);
                // This value is both the polling period and the amount each in-range tick adds to
                // the dwell counter.
                this._mouseSee.Interval = 100;
                this._mouseSee.Tick += MouseSee_Tick;
            }
        }

        #region 重载

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 私有方法

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// 定时鼠标监控
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MouseSee_Tick(object sender, EventArgs e)
        {
            Point p = System.Windows.Forms.Control.MousePosition;
            // A cursor at exactly (0,0) is treated like leaving: the counter resets and the panel
            // hides.
            if (p.IsEmpty)
            {
                this._mouseHoverTime = 0;
                if (this.Visible)
                    this.Visible = false;
                return;
            }

            // Right and bottom edges count as inside. Both the cursor and _rectSee are in screen
            // coordinates.
            if (p.X < this._rectSee.X || p.Y < this._rectSee.Y || p.X > (this._rectSee.X + this._rectSee.Width) || p.Y > (this._rectSee.Y + this._rectSee.Height))
            {
                this._mouseHoverTime = 0;
                if (this.Visible)
                    this.Visible = false;
                return;
            }

            // The counter only grows across uninterrupted in-range ticks, because any tick outside
            // the rectangle sets it back to zero.
            this._mouseHoverTime = (this._mouseHoverTime + this._mouseSee.Interval);
            if (this._mouseHoverTime > this._showTime)
            {
                if (!this.Visible)
                {
                    this.Visible = true;
                    this.BringToFront();
                }
            }
            else
            {
                if (this.Visible)
                    this.Visible = false;
            }
        }

        private Rectangle GetSeeRectangleForScreen()
        {
            Rectangle rect = new Rectangle();

            // PointToScreen converts Location, which is relative to the parent's client area, into
            // the screen coordinates that Control.MousePosition reports.
            Point p = this.Parent != null ? this.Parent.PointToScreen(this.Location) : LocationOnClient(this);

            rect.Location = p;
            rect.Width = this.Width;
            rect.Height = this.Height;
            return rect;
        }

        /// <summary>
        /// 取得一个控件再屏幕上的坐标
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private Point LocationOnClient(Control c)
        {
            Point p = new Point(0, 0);
            // Adds each control's Location while walking up the parent chain, stopping at a Form
            // without adding that Form's own offset.
            while (c.Parent != null)
            {
                if (c is Form) { break; }

                p.Offset(c.Location);
                c = c.Parent;
            }
            return p;
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 开启控制显示
        /// </summary>
        public void MouseSeeStart()
        {
            if (this.Visible)
                this.Visible = false;

            // The rectangle is captured only once, because its width stays non-zero afterwards.
            // Later moves or resizes of the panel are not reflected.
            if (this._rectSee.Width == 0)
                this._rectSee = this.GetSeeRectangleForScreen();

            this._mouseSee.Start();
        }

        /// <summary>
        /// 关闭控制显示
        /// </summary>
        public void MouseSeeStop()
        {
            if (this.Visible)
                this.Visible = false;
            this._mouseSee.Stop();
        }

        #endregion


    }
}
