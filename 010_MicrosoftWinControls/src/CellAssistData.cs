/*
 * Holds a single helper value for a column: the starting X coordinate used when drawing across
 * cells.
 */
namespace Microsoft.WinControls
{
    internal class CellAssistData
    {
        /// <summary>
        ///    跨单元格时起始X开始的坐标值。
        /// </summary>
        private int m_corssCellInitX;

        public int CrossCellInitX
        {
            get { return m_corssCellInitX; }
            set { m_corssCellInitX = value; }
        }
    }
}
