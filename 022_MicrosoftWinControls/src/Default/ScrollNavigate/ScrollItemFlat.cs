using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 平面选项：整块底色，选中时换用选中的前景/背景色并在底部画一条选中色的线。
    /// </summary>
    public class ScrollItemFlat : ScrollItemBase
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = this.ClientRectangle;
            Color back = this.Checked ? this.SelectedItemBackColor : this.ItemBackColor;
            Color fore = this.Checked ? this.SelectedItemForeColor : this.ItemForeColor;
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, rect);
            DrawItemText(g, rect, fore);
            if (this.Checked)
            {
                using (SolidBrush line = new SolidBrush(this.SelectedItemForeColor))
                    g.FillRectangle(line, rect.X, rect.Bottom - 3, rect.Width, 3);
            }
            DrawTip(g, rect);
        }
    }
}
