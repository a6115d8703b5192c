using System;
using System.Drawing;
using System.Windows.Forms;
namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 左侧含有分类目录的界面的窗体基类
    /// 
    /// 当前为容器
    /// </summary>
    public partial class FrmRptsContainer : FrmBase
    {
        private bool _open = true;
        private bool _act;
        public FrmRptsContainer()
        {
            InitializeComponent();

            this.pnlControl.MouseDown += pnlControl_MouseDown;
            this.pnlControl.MouseMove += pnlControl_MouseMove;
            this.pnlControl.MouseLeave += pnlControl_MouseLeave;
            this.pnlControl.Paint += pnlControl_Paint;
        }

        private void pnlControl_MouseMove(object sender, MouseEventArgs e)
        {
            var rect = GetRightRect();
            // Strict comparisons leave the zone's edge pixels outside.
            if (e.X > rect.X && e.X < rect.X + rect.Width
                && e.Y > rect.Y && e.Y < rect.Y + rect.Height)
            {
                _act = true;
                SetCursor(Cursors.Hand);
            }
            else
            {
                _act = false;
                SetCursor(Cursors.Arrow);
            }
            this.pnlControl.Invalidate();
        }

        private void pnlControl_MouseLeave(object sender, EventArgs e)
        {
            _act = false;
            SetCursor(Cursors.Arrow);
            pnlControl.Invalidate();
        }

        private void pnlControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the strip toggles, not only one inside the arrow's area.
            if (_open)
            {
                pnlCls.Visible = false;
                // Collapsing moves the splitter to the strip's width (10 by default), so only the
                // strip docked right in Panel1 stays visible. Panel1MinSize of 0 permits this.
                splitList.SplitterDistance = pnlControl.Width;
                _open = false;
            }
            else
            {
                // Reopening uses 200, not the designer's 140.
                splitList.SplitterDistance = 200;
                pnlCls.Visible = true;
                _open = true;
            }

            pnlControl.Invalidate();
        }

        private void pnlControl_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);

            // Clearing removes the previous arrow before the new direction is drawn.
            e.Graphics.Clear(this.pnlControl.BackColor);
            PaintImage(e.Graphics, _open, _act);
        }

        private void SetCursor(Cursor cursor)
        {
            if (this.Cursor != cursor)
            {
                this.Cursor = cursor;
            }
        }

        private void PaintImage(Graphics g, bool isOpen, bool isAct)
        {
            var rect = GetRightRect();
            Point[] p = new Point[3];
            if (isOpen)
            {
                // With X = 0 and Width = 10, the centre is 5: when open the tip sits at x = 0,
                // pointing left, and the base spans x = 10 from centre -5 to +5.
                p[0].X = (rect.X + rect.Width) / 2 - 5;
                p[0].Y = rect.Y + rect.Height / 2;
                p[1].X = (rect.X + rect.Width) / 2 + 5;
                p[1].Y = rect.Y + rect.Height / 2 + 5;
                p[2].X = (rect.X + rect.Width) / 2 + 5;
                p[2].Y = rect.Y + rect.Height / 2 - 5;
            }
            else
            {
                p[0].X = (rect.X + rect.Width) / 2 + 5;
                p[0].Y = rect.Y + rect.Height / 2;
                p[1].X = (rect.X + rect.Width) / 2 - 5;
                p[1].Y = rect.Y + rect.Height / 2 + 5;
                p[2].X = (rect.X + rect.Width) / 2 - 5;
                p[2].Y = rect.Y + rect.Height / 2 - 5;
            }

            if (isAct)
            {
                g.FillPolygon(Brushes.Black, p);
            }
            else
            {
                g.FillPolygon(Brushes.Gray, p);
            }
        }

        public Rectangle GetRightRect()
        {
            Rectangle rect = new Rectangle();
            rect.X = 0;
            // An 80-pixel hot zone centred vertically: a height of 581 gives Y = 290 - 40 = 250,
            // spanning 250 to 330.
            rect.Y = pnlControl.Height / 2 - 40;
            rect.Width = pnlControl.Width;
            rect.Height = 80;

            return rect;
        }
    }
}
