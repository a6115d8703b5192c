/*
 * A borderless Form base class for popup windows. When IsShowShadow is true, WndProc sends every
 * message through DrawShadow, which extends the DWM frame on non-client paint and makes the client
 * area act as a caption for hit tests. Otherwise messages go straight to the base WndProc.
 * Activation and deactivation use IsDelayLeave: while it is false, losing activation can hide the
 * form (IsHideWhenDeactivate) and raise AfterDeactivate. AfterHide fires whenever the form becomes
 * invisible, and isSupspendDrawing stops all base painting while set.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.WinControls.Common;
using Microsoft.WinControls;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 窗体基类，实现了阴影的处理，失去焦点的相关处理（一般用于模拟下拉窗体的显示），以及其它的属性
    /// </summary>
    public partial class FlatBase : Form
    {
        //解决阴影问题
        private const int CS_DROPSHADOW = 0x20000;
        private const int WM_NCPAINT = 0x0085;
        private const int WM_ACTIVATEAPP = 0x001C;
        private const Int32 WM_NCHITTEST = 0x84;
        private const Int32 HTCLIENT = 0x1;
        private const Int32 HTCAPTION = 0x2;

        /// <summary>
        /// Public delegate fields, not events. Any holder of the form can replace them, and they
        /// are invoked directly when not null.
        /// </summary>
        public EventHandler AfterDeactivate;
        public EventHandler AfterHide;
        

         [StructLayout(LayoutKind.Sequential)]
        private struct MARGINS
        {
            public int leftWidth;
            public int rightWidth;
            public int topHeight;
            public int bottomHeight;
        }
        [DllImport("dwmapi.dll")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        private static extern int DwmIsCompositionEnabled(ref int pfEnabled);
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
        
        /// <summary>
        /// 顶层窗体
        /// </summary>
        private Form m_topForm;

        /// <summary>
        /// 是否显示阴影
        /// </summary>
        private bool m_isShowShadow = false;
       
        /// <summary>
        /// 是否拥有焦点
        /// </summary>
        private bool m_isFocued = false;

        /// <summary>
        /// 是否为延迟丢失焦点
        /// </summary>
        private bool m_isDelayLeave = false;

        /// <summary>
        /// 阴影是否可以启用
        /// </summary>
        private bool m_shadowStatus = false;

        /// <summary>
        /// While true, deactivation hides the form, but only when IsDelayLeave is false.
        /// </summary>
        private bool m_isHideWhenDeactivate = false;

        /// <summary>
        /// When true, OnPaint and OnPaintBackground skip the base painting, so the form draws
        /// nothing until it is cleared.
        /// </summary>
        private bool m_isSupspendDrawing = false;
        public FlatBase()
        {
            InitializeComponent();
            // Double buffering together with AllPaintingInWmPaint avoids a separate background
            // erase, and ResizeRedraw repaints the whole form on every size change.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// 上层窗体
        /// </summary>
        public Form TopForm { get { return m_topForm; } set { m_topForm = value; } }

        /// <summary>
        /// 是否显示阴影
        /// </summary>
        public bool IsShowShadow { get { return m_isShowShadow; } set { m_isShowShadow = value; } }

        /// <summary>
        /// 控制阴影显示
        /// </summary>
        protected CreateParams ShadowParameters
        {
            get
            {
                // Starts from the base parameters and only ever adds the CS_DROPSHADOW class
                // style. This is a separate property from CreateParams, so the style applies only
                // where this value is used to create the window.
                CreateParams cp = base.CreateParams;
                if (IsShowShadow)
                {
                    // Writes m_shadowStatus as a side effect. The class-style shadow is added only
                    // when composition is reported off, so it serves as the fallback where the
                    // DWM-drawn shadow is unavailable.
                    m_shadowStatus = GetShadowEnableStatus();
                    if (!m_shadowStatus)
                    {
                        cp.ClassStyle |= CS_DROPSHADOW;
                    }
                }
                return cp;
            }
        }
        
        public bool IsFocused { get { return m_isFocued; } set { m_isFocued = value; } }

        public bool IsDelayLeave { get { return m_isDelayLeave; } set { m_isDelayLeave = value; } }

        public bool IsHideWhenDeactivate { get { return m_isHideWhenDeactivate; } set { m_isHideWhenDeactivate = value; } }

        internal bool isSupspendDrawing { get { return m_isSupspendDrawing; } set { m_isSupspendDrawing = value; } }

        #region 功能函数



        /// <summary>
        /// ProcessKey 
        /// 统一的按键处理方法，便于接口控制
        /// </summary>
        public virtual void ProcessKey(Keys _key)
        {
 
        }
        #endregion

        #region 重写告诉基类
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Focus is only tracked while delayed leave is on. IsFocused is set true here and has
            // to be reset through its public setter.
            if (m_isDelayLeave)
            {
                IsFocused = true;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            // With IsDelayLeave true, deactivation here neither hides the form nor raises
            // AfterDeactivate, and the decision is left to other code. The form is hidden before
            // AfterDeactivate runs, so handlers already see Visible as false.
            if (!IsDelayLeave)
            {
                if (IsHideWhenDeactivate)
                    this.Visible = false;
                if (AfterDeactivate != null)
                    AfterDeactivate(this, e);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the form during deactivation also lands here, so one deactivation can raise
            // both AfterDeactivate and AfterHide.
            if (!this.Visible && AfterHide != null)
            {
                AfterHide(this, e);
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The shadow flag is read on every message. Toggling IsShowShadow at runtime therefore
            // switches message handling at once, including the drag behaviour added in DrawShadow.
            if (IsShowShadow)
            {
                DrawShadow(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!isSupspendDrawing)
                base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!isSupspendDrawing)
                base.OnPaintBackground(e);
        }
        #endregion
        #region 阴影
        private void DrawShadow(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_NCPAINT && IsShowShadow)
            {
                // The value 2 is passed for DWM attribute 2 with a size argument of 4. The
                // one-pixel margins extend the DWM frame into the client area so that a shadow is
                // drawn around the borderless window.
                int v = 2;
                DwmSetWindowAttribute(this.Handle, 2, ref v, sizeof(int));
                MARGINS margins = new MARGINS()
                {
                    bottomHeight = 1,
                    leftWidth = 1,
                    rightWidth = 1,
                    topHeight = 1,
                };
                DwmExtendFrameIntoClientArea(this.Handle, ref margins);
            }
            // The base handler must run before the hit-test rewrite, because the rewrite inspects
            // the result that the base produced.
            base.WndProc(ref m);

            // A press on the form's own client surface is reported as a press on the caption, so
            // the borderless form can be dragged from anywhere. Child controls are separate
            // windows with their own hit tests and are unaffected.
            if (m.Msg == WM_NCHITTEST && (int)m.Result == HTCLIENT)
                m.Result = (IntPtr)HTCAPTION;
        }   
        #endregion
        /// <summary>
        /// 是否启用阴影
        /// </summary>
        private bool GetShadowEnableStatus()
        {
            // The DWM functions are called only when the OS major version is 6 or higher. Earlier
            // versions always report that composition is disabled.
            if (Environment.OSVersion.Version.Major >= 6)//Vista
            {
                int pfEnabled = 0;
                DwmIsCompositionEnabled(ref pfEnabled);
                // Only the value 1 counts as enabled. If the call leaves pfEnabled at 0, the
                // result is false.
                return (pfEnabled == 1) ? true : false;
            }
            return false;

        }
    }
}
