/*
 * Panel that paints, over its normal painting, a one-pixel line on one chosen edge or a frame on
 * all four edges, in a settable color. OnPaint reads BorderType and BorderColor on every paint.
 * The styles set in the constructors give resize redraw and double buffering, so the line follows
 * the edges without flicker.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    [ToolboxItem(false)]
    public class PanelEx : System.Windows.Forms.Panel
    {
        [Browsable(true), Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set { _borderType = value; }
        }

        [Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }
        #region 构造
        public PanelEx()
        {
            // ResizeRedraw repaints the whole surface on resize, so the right and bottom lines
            // move to the new edge.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        public PanelEx(System.ComponentModel.IContainer container)
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region 绘图
        /// <summary>
        /// base.OnPaint, which raises the Paint event, runs first; every style other than None
        /// then draws its line.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Pen pen = new Pen(_borderColor, 1);
            //设置显示边框
            switch (_borderType)
            {
                case DockStyle.Top:
                    // The last visible pixel is at Width - 1, so a width of 100 gives a line from
                    // x 0 to x 99.
                    pe.Graphics.DrawLine(pen, 0, 0, Width - 1, 0);
                    break;
                case DockStyle.Left:
                    pe.Graphics.DrawLine(pen, 0, 0, 0, Height - 1);
                    break;
                case DockStyle.Right:
                    pe.Graphics.DrawLine(pen, Width - 1, 0, Width - 1, Height - 1);
                    break;
                case DockStyle.Bottom:
                    pe.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
                    break;
                case DockStyle.Fill:
                    // A one-pixel outline covers x to x + width, so Width - 1 keeps the right and
                    // bottom sides visible.
                    pe.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                    break;
                default:
                    break;
            }
            pen.Dispose();
        }
        #endregion

        #region 变量
        private Color _borderColor = Color.FromArgb(165, 172, 181);
        private DockStyle _borderType;
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
