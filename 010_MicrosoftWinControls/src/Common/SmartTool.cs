/*
 * Static sizing helpers for WinForms layout, with no shared state, so they can be called in any
 * order. ClipPanelBorder enlarges a control and moves it to (-1,-1) so its border falls outside
 * its parent. GetAutoStretchSize searches for an element size that divides a container span with
 * the smallest leftover. GetAutoAssignPixel nudges a default pixel value by about a fifth of a
 * size change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.ListView;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 界面尺寸辅助工具
    /// </summary>
    internal class SmartTool
    {
        public SmartTool()
        {
        }

        /// <summary>
        /// 放大面板并向左上偏移一个像素，以隐藏其边框
        /// </summary>
        public static void ClipPanelBorder(Control _panel)
        {
            // Two pixels are added to each dimension so that, with the control placed at (-1,-1),
            // one pixel of edge is hidden on every side; the four-way anchor then keeps it
            // stretching with its parent.
            _panel.Width = _panel.Width + 2;
            _panel.Height = _panel.Height + 2;
            _panel.Location = new Point(-1, -1);
            _panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// 计算最能铺满容器的元素尺寸
        /// </summary>
        public static int GetAutoStretchSize(int _ccPixel, int _ccOffset, int _imPixel, int _imMinPixel, int _imMaxPixel, SizeZoomMode _mode = SizeZoomMode.Auto)
        {
            // The tolerance window is at least 5 pixels, so container spans from _ccPixel-5 up to
            // _ccPixel are always tried; for example, _ccPixel 100 with offset 2 tests 95 through
            // 100.
            if (_ccOffset < 5) _ccOffset = 5;
            int minContainerPixel = _ccPixel - _ccOffset;
            int maxContainerPixel = _ccPixel;

            int[] offsets = null;
            int offsetRange = 0;
            switch (_mode)
            {
                case SizeZoomMode.Auto:
                    // Offsets are tried in array order and the first exact divisor wins, so
                    // earlier entries take priority. Auto alternates small growth and shrink,
                    // Enlarge mostly grows, and Reduce only shrinks. offsetRange marks where the
                    // later exhaustive scans begin.
                    offsets = new int[] { 0, 1, 2, 3, -1, -2, -3, 4, 5, 6, 7, 8, 9, 10, -4, -5, -6, -7, 7, -8, -9, -10, 11, 12, 13, 14, 15, -11, -12, -13, -14, -15 };
                    offsetRange = 15;
                    break;
                case SizeZoomMode.Enlarge:
                    offsets = new int[] { 0, 1, 2, 3, 4, 5, 6, -1, -2, -3, -4, -5, -6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
                    offsetRange = 20;
                    break;
                case SizeZoomMode.Reduce:
                    offsets = new int[] { 0, -1, -2, -3, -4, -5, -6, -7, -8, -9, -10, -11, -12, -13, -14, -15, -16, -17, -18, -19, -20 };
                    offsetRange = 20;
                    break;
            }

            // The best non-exact candidate is carried across all three scans and returned at the
            // end only if no exact divisor appears.
            int minRemainder = 99999;
            int bestPixel = 0;

            // 先在常用偏移量中查找
            for (int containerPixel = minContainerPixel; containerPixel <= maxContainerPixel; containerPixel++)
            {
                for (int i = 0; i < offsets.Length; i++)
                {
                    int itemPixel = _imPixel + offsets[i];
                    // Example: _ccPixel 100, _ccOffset 5, _imPixel 24, Auto. Container 95 is tried
                    // first and 95 % 19 == 0 at offset -5, so 19 is returned before container 100
                    // (where 25 divides exactly) is reached.
                    int remainder = containerPixel % itemPixel;
                    if (remainder == 0) return itemPixel;
                    if (remainder < minRemainder)
                    {
                        minRemainder = remainder;
                        bestPixel = itemPixel;
                    }
                }
            }

            // 再向上查找到最大尺寸
            for (int containerPixel = minContainerPixel; containerPixel <= maxContainerPixel; containerPixel++)
            {
                // The second pass scans every size from _imPixel+offsetRange up to but excluding
                // _imMaxPixel; it does nothing when the maximum is not above that start.
                for (int itemPixel = _imPixel + offsetRange; itemPixel < _imMaxPixel; itemPixel++)
                {
                    int remainder = containerPixel % itemPixel;
                    if (remainder == 0) return itemPixel;
                    if (remainder < minRemainder)
                    {
                        minRemainder = remainder;
                        bestPixel = itemPixel;
                    }
                }
            }

            // 最后向下查找到最小尺寸
            for (int containerPixel = minContainerPixel; containerPixel <= maxContainerPixel; containerPixel++)
            {
                // The last pass scans from _imMinPixel up to but excluding _imPixel-offsetRange,
                // so sizes inside the offset band are not retried here.
                for (int itemPixel = _imMinPixel; itemPixel < _imPixel - offsetRange; itemPixel++)
                {
                    int remainder = containerPixel % itemPixel;
                    if (remainder == 0) return itemPixel;
                    if (remainder < minRemainder)
                    {
                        minRemainder = remainder;
                        bestPixel = itemPixel;
                    }
                }
            }

            // Reached only when nothing divided exactly: the size with the smallest remainder,
            // with ties kept by whichever was found first.
            return bestPixel;
        }

        /// <summary>
        /// 按新旧尺寸的差值调整默认值，最小为3
        /// </summary>
        public static int GetAutoAssignPixel(int _newPixel, int _oldPixel, int _defaultValue)
        {
            int diff = _newPixel - _oldPixel;
            // No size change returns the default unchanged, even if it is below 3.
            if (diff == 0) return _defaultValue;

            // Example: new 150, old 100 gives diff 50 and step 10. A diff of 3 gives 0.6, which
            // Convert.ToInt32 rounds to 1. A diff of 2 gives 0.4, which rounds to 0 and is then
            // forced to 1, so any non-zero change moves the value by at least one pixel.
            int step = Convert.ToInt32(diff * 0.2);
            if (step == 0 && diff > 0)
            {
                step = 1;
            }
            else if (step == 0 && diff < 0)
            {
                step = -1;
            }

            int result = _defaultValue + step;
            // The floor of 3 is applied after the step, so a large shrink never returns less than
            // 3.
            if (result < 3) result = 3;
            return result;
        }
    }
}
