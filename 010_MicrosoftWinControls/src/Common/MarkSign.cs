using System.Drawing;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 树节点后的标记（如小圆点）
    /// </summary>
    public class MarkSign
    {
        private MarkSignType m_type = MarkSignType.none;
        private Size m_size = new Size(6, 6);
        private Color m_fillColor = Color.Red;

        public MarkSignType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public Size Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }

        public int OffstX { get; set; }

        public int OffstY { get; set; }
    }
}
