/*
 * Panel whose constructor turns on user painting, painting only in WM_PAINT, and double buffering,
 * so each frame is drawn off-screen first.
 */
using System.Windows.Forms;

namespace ViceDisplay
{
    //
    //双缓冲不闪烁的panel
    //
    public class MyPanel : Panel
    {
        public MyPanel()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }
    }
}
