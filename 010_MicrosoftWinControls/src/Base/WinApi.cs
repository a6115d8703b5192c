/*
 * Static P/Invoke declarations for user32 and gdi32 functions: getting and releasing device
 * contexts, reading a pixel, finding, showing and moving windows, building a rounded-rectangle
 * region and applying it to a window, deleting GDI objects and destroying icons. A DC from GetDC
 * or GetWindowDC is handed back with ReleaseDC. Region handles are typed int here, so the value
 * from CreateRoundRectRgn passes directly to SetWindowRgn and DeleteObject.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Microsoft.WinControls.Base
{
    public class WinApi
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetDC(IntPtr hwnd); 

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// Returns the color as a packed COLORREF, with red in the lowest byte.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetPixel(
         System.IntPtr hdc, // handle to DC 
         int nXPos, // x-coordinate of pixel 
         int nYPos // y-coordinate of pixel 
         );

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow", SetLastError = true)]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        public static extern int CreateRoundRectRgn(int x1, int y1, int x2, int y2, int x3, int y3);

        /// <summary>
        /// Once SetWindowRgn succeeds, the system owns the region, so that handle should not then
        /// go to DeleteObject.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
        public static extern int SetWindowRgn(IntPtr hwnd, int hRgn, bool bRedraw);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Ansi)]
        public static extern int DeleteObject(int hObject);

        [DllImport("user32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
        public static extern int MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool BRePaint);

        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        public static extern bool DestroyIcon(IntPtr hIcon);

     
    }
}
