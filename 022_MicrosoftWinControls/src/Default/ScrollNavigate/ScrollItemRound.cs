using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 圆角选项：左右各留 ItemSpace，中间画半径为 SelectItemRadius 的圆角底色，选中时换用选中色。
    /// </summary>
    public class ScrollItemRound : ScrollItemBase
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = this.ClientRectangle;
            Color parentBack = this.Parent != null ? this.Parent.BackColor : this.ItemBackColor;
            using (SolidBrush brush = new SolidBrush(parentBack))
                g.FillRectangle(brush, rect);

            Rectangle inner = new Rectangle(rect.X + this.ItemSpace, rect.Y + 2, rect.Width - 2 * this.ItemSpace - 1, rect.Height - 5);
            Color back = this.Checked ? this.SelectedItemBackColor : this.ItemBackColor;
            Color fore = this.Checked ? this.SelectedItemForeColor : this.ItemForeColor;
            if (inner.Width > 0 && inner.Height > 0)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (SolidBrush brush = new SolidBrush(back))
                {
                    if (this.SelectItemRadius > 0)
                    {
                        using (GraphicsPath path = BorderTool.GetArcBorderPath(inner, this.SelectItemRadius))
                            g.FillPath(brush, path);
                    }
                    else
                    {
                        g.FillRectangle(brush, inner);
                    }
                }
            }
            DrawItemText(g, inner, fore);
            DrawTip(g, inner);
        }
    }
}
