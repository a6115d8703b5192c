/*
 * Plain container for a column's decoration offsets, icon offsets, edit-cell icon offsets and icon
 * image. DataGridViewColumnExtension keeps it inside the ColumnPropertyExData in the header cell's
 * Style.Tag and returns 0 for any offset when it is absent. No setter validates its input.
 */
using System.Drawing;

namespace Microsoft.WinControls
{
    public class CellDecorateData
    {
        private int m_offsetX;

        private int m_offsetY;
        private int m_iconOffsetX;

        private int m_iconOffsetY;
        private Image m_icon;
        /// <summary>
        /// Backs the EcIconOffsetX property. SetEcIconOffset always writes this field and its Y
        /// partner together.
        /// </summary>
        private int m_editCellIconOffsetX;

        private int m_editCellIconOffsetY;
        public int OffsetX
        {
            get { return m_offsetX; }
            set
            {
                m_offsetX = value;
            }
        }

        public int OffsetY
        {
            get { return m_offsetY; }
            set
            {
                // Any value is accepted, including negatives.
                m_offsetY = value ;
            }
        }

        public int IconOffsetX
        {
            get { return m_iconOffsetX; }
            set { m_iconOffsetX = value; }
        }

        public int IconOffsetY
        {
            get { return m_iconOffsetY; }
            set { m_iconOffsetY = value; }
        }

        public Image Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        public int EcIconOffsetX
        {
            get { return m_editCellIconOffsetX; }
            set { m_editCellIconOffsetX = value; }
        }

        public int EcIconOffsetY
        {
            get { return m_editCellIconOffsetY; }
            set { m_editCellIconOffsetY = value; }
        }
    }
}
