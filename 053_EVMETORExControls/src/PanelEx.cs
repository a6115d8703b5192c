/*
 * Draws a panel with a one-pixel line along the edge chosen by BorderType, which reuses DockStyle
 * to name that edge: Top, Left, Right and Bottom each draw one line, Fill draws the whole frame,
 * and None draws nothing. Both property setters invalidate, and ResizeRedraw makes the line follow
 * size changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 边线的派送式面板
    /// </summary>
    public class PanelEx : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Starts at DockStyle.None, the enum's zero value, so a new panel shows no border until
        /// BorderType is set.
        /// </summary>
        private DockStyle _borderType;

        private System.ComponentModel.IContainer components = null;
        private Color _borderColor = Color.FromArgb(165,172,181);

        public PanelEx()
            : base()
        {
            // Double buffering with AllPaintingInWmPaint removes flicker, and ResizeRedraw
            // repaints the whole panel on resize so no edge line is left behind at the old size.
            this.SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Designer overload: sets the same styles and registers the panel in the container so it
        /// is disposed with it.
        /// </summary>
        public PanelEx(System.ComponentModel.IContainer container)
            : base()
        {
            this.SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        [Browsable(true),Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set { _borderType = value; 
                Invalidate();
            }
        }
        [Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paint runs first, so the border line is drawn on top of whatever Panel
            // paints.
            base.OnPaint(pe);
            Pen p = new Pen(_borderColor, 1);
            switch(_borderType)
            {
                case DockStyle.Top:
                    // The last pixel column and row are Width-1 and Height-1, so on a 200x50 panel
                    // the bottom line runs from (0,49) to (199,49).
                    pe.Graphics.DrawLine(p, 0, 0, this.Width - 1, 0);
                    break;
                case DockStyle.Left:
                    pe.Graphics.DrawLine(p, 0, 0, 0, this.Height - 1);
                    break;
                case DockStyle.Right:
                    pe.Graphics.DrawLine(p, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                    break;
                case DockStyle.Bottom:
                    pe.Graphics.DrawLine(p, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                    break;
                case DockStyle.Fill:
                    // DrawRectangle with size Width-1 by Height-1 covers pixel columns 0 through
                    // Width-1, keeping the whole frame inside the panel.
                    pe.Graphics.DrawRectangle(p,0,0,this.Width-1,this.Height-1);
                    break;
                default:
                    break;
            }
            p.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
