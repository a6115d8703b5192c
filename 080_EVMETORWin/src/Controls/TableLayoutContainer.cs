/*
 * TableLayoutPanel with helpers that scroll its content vertically by a given step, clamped to the
 * table, and one that holds another window's scroll bar shown or hidden. SetScrollBar attaches a
 * NativeWindow to that window's handle. Before each message it handles, the wrapper calls user32
 * ShowScrollBar again, so the chosen state is reapplied over and over.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    public class TableLayoutContainer : TableLayoutPanel
    {
        private class SubWindow : NativeWindow
        {
            /// <summary>
            /// bar selects which scroll bar to change; show shows it when nonzero and hides it when
            /// zero.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)] public static extern int ShowScrollBar(IntPtr hWnd, int bar, int show);
            private int m_Horz;
            private int m_Show;

            public SubWindow(int p_Horz, int p_Show)
            {
                this.m_Horz = p_Horz;
                this.m_Show = p_Show;
            }

            protected override void WndProc(ref Message m_Msg)
            {
                ShowScrollBar(m_Msg.HWnd, this.m_Horz, this.m_Show);
                base.WndProc(ref m_Msg);
            }
        }

        private readonly List<SubWindow> m_SubWindows = new List<SubWindow>();

        #region 构造

        public TableLayoutContainer()
        {
        }
        #endregion

        #region 自定义函数
        public void SetScrollBar(IntPtr p_ControlHandle, int p_Horz, int p_Show)
        {
            // The instance is kept in a field so it stays alive while attached to the handle
            // through AssignHandle.
            SubWindow w_SB = new SubWindow(p_Horz, p_Show);
            w_SB.AssignHandle(p_ControlHandle);
            this.m_SubWindows.Add(w_SB);
        }
        public void GoTop()
        {
            Point c = new Point(this.AutoScrollPosition.X, 0);
            this.AutoScrollPosition = c;
        }

        public void ScrollDown(int height)
        {
            int a = this.VerticalScroll.Value + height;
            var rs = RowStyles.OfType<RowStyle>().Sum(o => o.Height);
            // Caps the target at the summed row heights less one step. With rows totalling 500, a
            // step of 100 and a position of 350, the target of 450 becomes 400.
            if (a > rs - height)
            {
                a = (int)Math.Round(rs, 0, MidpointRounding.ToEven) - height;
            }
            Point c = new Point(this.AutoScrollPosition.X, a);
            this.AutoScrollPosition = c;
        }

        public void ScrollUp(int height)
        {
            int a = this.VerticalScroll.Value - height;
            // Clamps at the top: at 30 with a step of 100, -70 becomes 0.
            if (a < 0)
            {
                a = 0;
            }
            Point c = new Point(this.AutoScrollPosition.X, a);
            this.AutoScrollPosition = c;
        }
        #endregion
    }
}
