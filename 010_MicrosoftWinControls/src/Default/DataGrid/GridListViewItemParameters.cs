/*
 * Holds an item's width, height, spacing and radius, which default to 125 by 143 with zero spacing
 * and zero radius. The setters accept any int, including zero and negative values.
 */
namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 布告栏控件项尺寸
    /// </summary>
    public class GridListViewItemParameters
    {
        /// <summary>
        /// These defaults apply to every new instance until a setter changes them.
        /// </summary>
        private int m_width = 125;
        private int m_height = 143;
        private int m_space = 0;
        private int m_radius = 0;

        /// <summary>
        /// 项宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 项高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>
        /// 项间距
        /// </summary>
        public int Space
        {
            get { return m_space; }
            set { m_space = value; }
        }

        /// <summary>
        ///  项圆角度数
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
    }
}
