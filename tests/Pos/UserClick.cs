using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// A user's click on a control as the screen shows it: the X server's pointer (XTest) goes to
    /// the middle of the control and its left button is pressed and released, so whatever window
    /// is drawn over that point takes the click. Keys are typed the same way. The events are
    /// queued; the till's message loop (a pump, or the modal loop of a dialog) handles them.
    /// </summary>
    public static class UserClick
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr _name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr _display);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr _display);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr _display, IntPtr _keysym);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr _display, int _screen, int _x, int _y, UIntPtr _delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr _display, uint _button, int _press, UIntPtr _delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr _display, uint _keycode, int _press, UIntPtr _delay);

        private static void Send(Action<IntPtr> _events)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                _events(display);
                XFlush(display);
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>Clicks the middle of _control (or _point of it) where the screen shows it.</summary>
        public static void Click(Control _control, Point? _point = null)
        {
            Point at = _control.PointToScreen(_point ?? new Point(_control.Width / 2, _control.Height / 2));
            Send(d =>
            {
                XTestFakeMotionEvent(d, -1, at.X, at.Y, UIntPtr.Zero);
                XTestFakeButtonEvent(d, 1, 1, UIntPtr.Zero);
                XTestFakeButtonEvent(d, 1, 0, (UIntPtr)50);
            });
        }

        /// <summary>Types _text (digits and letters) and then the keys of _keysyms (e.g. 0xff54 Down, 0xff0d Return).</summary>
        public static void Type(string _text, params int[] _keysyms)
        {
            Send(d =>
            {
                foreach (long keysym in _text.Select(c => (long)c).Concat(_keysyms.Select(k => (long)k)))
                {
                    uint code = XKeysymToKeycode(d, (IntPtr)keysym);
                    XTestFakeKeyEvent(d, code, 1, UIntPtr.Zero);
                    XTestFakeKeyEvent(d, code, 0, (UIntPtr)20);
                }
            });
        }
    }
}
