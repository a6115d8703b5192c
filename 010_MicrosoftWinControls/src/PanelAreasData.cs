/*
 * Plain holder for a panel's work and border rectangles and a border path.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls
{
    #region class PanelAreasData ********************
    public class PanelAreasData
    {
        Rectangle _workArea;	// client area
        Rectangle _borderArea;
        /// <summary>
        /// GraphicsPath is disposable, and nothing here disposes it. Setting BorderPath drops the
        /// old path without disposing it.
        /// </summary>
        GraphicsPath _bordePath;	// border area

        public Rectangle WorkArea
        {
            get { return _workArea; }
            set { _workArea = value; }
        }
        public Rectangle BorderArea
        {
            get { return _borderArea; }
            set { _borderArea = value; }
        }
        public GraphicsPath BorderPath
        {
            get { return _bordePath; }
            set { _bordePath = value; }
        }
    }
    #endregion
}
