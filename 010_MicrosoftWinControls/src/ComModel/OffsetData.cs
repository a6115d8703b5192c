/*
 * Pairs an X and a Y offset. The two-argument constructor sets both through the properties, while
 * the parameterless one leaves both at 0.
 */
using System.Windows.Forms.Design;

namespace Microsoft.WinControls.ComModel
{
    public class OffsetData
    {
        private int m_offsetX;
        private int m_offsetY;
        public OffsetData(){}

        public OffsetData(int _ox, int _oy)
        {
            OffsetX = _ox;
            OffsetY = _oy;
        }

        public int OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        public int OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }
    }
}
