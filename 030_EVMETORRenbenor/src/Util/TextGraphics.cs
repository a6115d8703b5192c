/*
 * Measures and draws single-line text with GDI calls on a device-context handle instead of through
 * Graphics. The Graphics constructor takes the HDC with GetHdc, and Dispose returns it with
 * ReleaseHdc; the IntPtr constructor uses a handle that it does not release. Each call builds a
 * GDI font from the Font, selects it, restores the previous font and deletes the new one. Dispose
 * must run before the Graphics is drawn on again, because GDI+ calls fail while its HDC is held.
 */
using System;
using System.Drawing;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 根据GDI绘图模式来打印原本需要用GDI+绘图方式来打印的文字。本方法可以避免GDI+渲染的问题高12磅以上的中文字符。
    /// </summary>
    public class TextGraphics : IDisposable
    {
        #region 私有字段

        private Graphics graphics;

        private IntPtr graphicsHandle;

        #endregion

        #region 构造函数

        public TextGraphics(Graphics graphics)
        {
            this.graphics = graphics;
            this.graphicsHandle = graphics.GetHdc();
        }

        public TextGraphics(IntPtr graphicsHandle)
        {
            this.graphics = null;
            // graphics stays null, so Dispose only clears the handle and leaves releasing it to
            // the caller.
            this.graphicsHandle = graphicsHandle;
        }

        #endregion

        #region 成员方法

        public void Dispose()
        {
            if (this.graphics != null)
            {
                this.graphics.ReleaseHdc(this.graphicsHandle);
                this.graphics = null;
            }
            this.graphicsHandle = IntPtr.Zero;
        }

        public Size MeasureText(string text, Font font)
        {
            // ToHfont creates a new GDI font handle on every call, and DeleteObject below frees
            // it.
            IntPtr hGDIFont = font.ToHfont();
            IntPtr originalFont = WinApi.SelectObject(this.graphicsHandle, hGDIFont);
            Size stringSize = this.MeassureTextInternal(text);
            // The previous font is selected back before DeleteObject, because a font must not be
            // deleted while it is still selected into a DC.
            WinApi.SelectObject(this.graphicsHandle, originalFont);
            WinApi.DeleteObject(hGDIFont);

            return stringSize;
        }

        public void DrawText(string text, Point point, Font font, Color foreColor)
        {
            IntPtr hGDIFont = font.ToHfont();
            IntPtr originalFont = WinApi.SelectObject(this.graphicsHandle, hGDIFont);
            int originalBkMode = WinApi.SetBkMode(this.graphicsHandle, WinApi.TRANSPARENT);
            // GDI colours are 0x00BBGGRR, so R and B are swapped and alpha is 0; for example, pure
            // red (255,0,0) becomes 0x000000FF.
            int originalTextColor = WinApi.SetTextColor(this.graphicsHandle, Color.FromArgb(0, foreColor.B, foreColor.G, foreColor.R).ToArgb());
            Size stringSize = this.MeassureTextInternal(text);
            WinApi.RECT rect = new WinApi.RECT();
            rect.left = point.X;
            rect.top = point.Y;
            // The rectangle is sized to the measured text, so DrawText with DT_SINGLELINE draws
            // one line starting at point.
            rect.right = rect.left + stringSize.Width;
            rect.bottom = rect.top + stringSize.Height;
            WinApi.DrawText(this.graphicsHandle, text, text.Length, ref rect, WinApi.DT_SINGLELINE | WinApi.DT_LEFT);
            // Colour, background mode and font are restored in the reverse order they were set, so
            // the DC is left as it was found.
            WinApi.SetTextColor(this.graphicsHandle, originalTextColor);
            WinApi.SetBkMode(this.graphicsHandle, originalBkMode);
            WinApi.SelectObject(this.graphicsHandle, originalFont);
            WinApi.DeleteObject(hGDIFont);
        }

        #endregion

        #region 私有方法

        private Size MeassureTextInternal(string text)
        {
            WinApi.RECT rect = new WinApi.RECT();
            rect.left = 0;
            rect.right = 0;
            rect.top = 0;
            rect.bottom = 0;
            // DT_CALCRECT makes DrawText compute the bounds into rect without drawing. Since the
            // rectangle starts at zero, right and bottom are the text's width and height.
            WinApi.DrawText(this.graphicsHandle, text, text.Length, ref rect, WinApi.DT_SINGLELINE | WinApi.DT_LEFT | WinApi.DT_CALCRECT);
            return new Size(rect.right, rect.bottom);
        }

        #endregion
    }

}
