/*
 * Label drawn as a dotted outline box, with a 1-on-1-off border in BorderColor and any text in red
 * at its top-left.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Microsoft.WinControls.Designers.Common
{
    public class MoveBox : Label
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public MoveBox()
        {

        }

        private Color m_borderColor = Color.Black;

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }


        /// <summary>
        /// 重写：控件绘图
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            // Width and height minus 1 keep the right and bottom border lines inside the client
            // area.
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            Pen pen = new Pen(BorderColor);
            pen.DashPattern = new float[] { 1, 1 };
            e.Graphics.DrawRectangle(pen, rect);
            pen.Dispose();
            // base.OnPaint is not called, so this is the only text the label draws.
            if (Text != "")
            {
                e.Graphics.DrawString(this.Text, this.Font, Brushes.Red, 1, 1);
            }
        }

    }
}
