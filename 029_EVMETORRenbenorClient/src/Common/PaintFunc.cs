/*
 * Draws a row of text cells from left to right inside the given rectangle. Cells with a fixed
 * width take exactly their Value in pixels. Percent cells share whatever width the fixed cells
 * leave, in proportion to their Value. Each cell starts where the previous one ended, and a cell
 * marked IsTop uses only the upper half of the height.
 */
using System.Collections.Generic;
using System.Drawing;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 绘图模型
    /// </summary>
    public class PaintModel
    {
        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 宽度是否以百分比显示
        /// </summary>
        public bool IsPecent { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public float Value { get; set; }

        /// <summary>
        /// 否是靠上
        /// </summary>
        public bool IsTop { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 字体刷
        /// </summary>
        public SolidBrush FontBrush { get; set; }

        /// <summary>
        /// 布局类型
        /// </summary>
        public StringFormat SF { get; set; }
    }

    /// <summary>
    /// 绘图方法
    /// </summary>
    public static class PaintFunc
    {
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="Graphics"></param>
        /// <param name="ClipRectangle"></param>
        /// <param name="listModel"></param>
        public static void RePaint(System.Drawing.Graphics Graphics,
            System.Drawing.Rectangle ClipRectangle,
            List<PaintModel> listModel)
        {
            //起始位置
            float oddWidth = 0;

            //获取固定宽度
            float FixedWidth = 0;
            // The first pass adds up the fixed widths, so the second pass knows how much width
            // remains for percent cells.
            foreach (PaintModel m in listModel)
            {
                if (!m.IsPecent)
                {
                    FixedWidth = FixedWidth + m.Value;
                }
            }

            foreach (PaintModel m in listModel)
            {
                RectangleF dr = new RectangleF(0, 0, 0, 0);

                //当前宽度
                float thisWidth = 0;

                if (m.IsPecent)
                {
                    // Value is a fraction, not 0–100. For example, with width 500, fixed widths
                    // totalling 200 and Value 0.5, the cell is 150 wide. The result is negative
                    // when the fixed widths exceed the rectangle.
                    thisWidth = System.Convert.ToSingle((ClipRectangle.Width - FixedWidth) * m.Value);
                }
                else
                {
                    thisWidth = m.Value;
                }

                if (m.IsTop)
                {
                    // The x position starts at 0 rather than at ClipRectangle.X, while y starts at
                    // ClipRectangle.Y. A top cell gets half the height, rounded down by integer
                    // division.
                    dr = new RectangleF(oddWidth, ClipRectangle.Y, thisWidth, ClipRectangle.Height / 2);
                }
                else
                {
                    dr = new RectangleF(oddWidth, ClipRectangle.Y, thisWidth, ClipRectangle.Height);
                }

                // The text is laid out inside the cell using the model's StringFormat, so
                // alignment and clipping follow SF.
                Graphics.DrawString(m.Text, m.Font, m.FontBrush, dr, m.SF);

                //累加宽
                oddWidth = oddWidth + thisWidth;
            }
        }
    }
}
