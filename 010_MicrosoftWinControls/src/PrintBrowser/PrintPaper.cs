/*
 * A paper canvas control that keeps its parent sized around itself. InitFace applies a
 * PrintPaperConfig, or a new default one when given null, places the paper at the environment
 * offset, and resizes the parent to the paper size plus twice that margin. OnSizeChanged repeats
 * the parent resize whenever the paper changes size. Background painting fills only the clip
 * rectangle with BackColor, which InitFace sets to white.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Microsoft.WinControls.PrintBrowser
{
    /// <summary>
    /// 装印花纸和手绘的画布
    /// </summary>
    public partial class PrintPaper : UserControl
    {
        private PrintBrowser browser;

        public PrintPaper(PrintBrowser _browser)
        {
            browser = _browser;

            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public PrintPaper()
        {
            // This constructor leaves browser null.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

        }

        int Offset { get { return PrintBrowserEnvironment.PaperOfffset; } }

        /// <summary>
        /// 纸张配置
        /// </summary>
        PrintPaperConfig m_paperConfig = new PrintPaperConfig();
        [Browsable(false)]
        public PrintPaperConfig PaperConfig { get => m_paperConfig; set => m_paperConfig = value; }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Parent != null)
            {
                // Example: a 400x200 paper at Left 10, Top 9 makes the parent 420x218, giving the
                // same margin on the far sides as on the near ones.
                Parent.Width = Width + 2 * Left;
                Parent.Height = Height + 2 * Top;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            //blank color
            using (SolidBrush blankBrush = new SolidBrush(BackColor))
                g.FillRectangle(blankBrush, e.ClipRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
        }

        public void ShowData(PrintBrowserEnvironment _cfg)
        {

        }

        internal void InitFace(PrintPaperConfig _cfg = null)
        {
            // PaperConfig is replaced even when null is passed; in that case a new default config
            // is created and its width and height are used.
            PaperConfig = _cfg;
            if (PaperConfig == null)
            {
                _cfg = PaperConfig = new PrintPaperConfig();
            }

            // Top is one pixel less than the offset, so the top margin is one pixel smaller than
            // the left; for example, offset 10 gives Top 9.
            Top = Offset - 1;
            Left = Offset;
            Width = _cfg.Width;
            Height = _cfg.Height;
            BackColor = Color.White;

            // Parent is dereferenced here, so InitFace must run after the paper has been added to
            // a parent.
            Parent.Width = Width + 2 * Left;
            Parent.Height = Height + 2 * Top;
        }


    }
}
