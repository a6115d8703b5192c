/*
 * Draws a row of text cells across a clip rectangle, from left to right. A first pass sums the
 * fixed widths, and the second gives each percentage cell its fraction of the width that remains,
 * then draws every cell in turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EVMETOR.FOOD.Client.Pos
{
    public static class PaintFunc
    {
        public static void RePaint(Graphics Graphics, Rectangle ClipRectangle, List<PaintModel> listModel)
        {
            float left = 0f;
            float fixedWidth = 0f;
            foreach (PaintModel model in listModel)
            {
                if (!model.IsPecent)
                {
                    fixedWidth += model.Value;
                }
            }
            RectangleF rect;
            float width;
            foreach (PaintModel model in listModel)
            {
                rect = new RectangleF(0f, 0f, 0f, 0f);
                width = 0f;
                if (model.IsPecent)
                {
                    // Example: a clip width of 300 with fixed widths totalling 100 leaves 200, so
                    // a cell with Value 0.25 is 50 wide.
                    width = Convert.ToSingle((ClipRectangle.Width - fixedWidth) * model.Value);
                }
                else
                {
                    width = model.Value;
                }
                if (model.IsTop)
                {
                    // Top cells start at the same Y but get half the clip height, rounded down by
                    // integer division.
                    rect = new RectangleF(left, ClipRectangle.Y, width, ClipRectangle.Height / 2);
                }
                else
                {
                    rect = new RectangleF(left, ClipRectangle.Y, width, ClipRectangle.Height);
                }
                Graphics.DrawString(model.Text, model.Font, model.FontBrush, rect, model.SF);
                // Each cell starts where the previous one ended, and the first starts at 0 rather
                // than at ClipRectangle.X.
                left += width;
            }
        }
    }
}
