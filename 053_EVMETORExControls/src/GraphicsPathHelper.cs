/*
 * Builds closed GraphicsPath outlines for rectangles whose corners are rounded as RoundStyle
 * selects; ButtonProEx fills and strokes these paths. The two overloads add the same arcs and
 * lines and differ only in coordinate type. GraphicsPath is disposable, so the caller owns the
 * returned path and should dispose it, as ButtonProEx does with using blocks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EVMETOR.ExControls
{
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// radius is the width and height of each corner arc's bounding box, so the visible curve
        /// radius is half of it; 8 gives a 4 px curve. Corners use GDI+ angles measured clockwise
        /// from the x-axis: top-left starts at 180, top-right at 270, bottom-right at 0 and
        /// bottom-left at 90. Consecutive segments in a figure are joined by straight edges.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction, the right and bottom coordinates move in by one pixel so the far
            // edges land on the last pixel column and row.
            int num = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - num, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - num, rect.Bottom - radius - num, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - num, radius, radius, 90, 90);
                    break;
                // Left rounds only the top-left and bottom-left corners; the right side is a
                // straight line, and the joins between segments form the square corners.
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - num, rect.Y, rect.Right - num, rect.Bottom - num);
                    path.AddArc(rect.X, rect.Bottom - radius - num, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - num, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - num, rect.Bottom - radius - num, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - num, rect.X, rect.Y);
                    break;
                // Top adds the two upper arcs and then a line along the bottom from right to left;
                // closing the figure draws the left edge back up to the first arc.
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - num, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - num, rect.Bottom - num, rect.X, rect.Bottom - num);
                    break;
                // Bottom adds the two lower arcs and then the top edge from left to right; closing
                // the figure returns down the right side.
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - num, rect.Bottom - radius - num, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - num, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - num, rect.Y);
                    break;
            }
            // Closing the figure adds the last edge back to the start point. A style outside these
            // cases leaves the path with no points.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Same construction as the Rectangle overload but with float coordinates; radius and the
        /// one-pixel correction remain integers.
        /// </summary>
        public static GraphicsPath CreatePath(RectangleF rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            int num = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - num, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - num, rect.Bottom - radius - num, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - num, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - num, rect.Y, rect.Right - num, rect.Bottom - num);
                    path.AddArc(rect.X, rect.Bottom - radius - num, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - num, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - num, rect.Bottom - radius - num, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - num, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - num, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - num, rect.Bottom - num, rect.X, rect.Bottom - num);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - num, rect.Bottom - radius - num, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - num, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - num, rect.Y);
                    break;
            }
            path.CloseFigure();
            return path;
        }
    }
}
