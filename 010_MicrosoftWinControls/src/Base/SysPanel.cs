/*
 * Panel that repaints fully on resize with double buffering, and has public delegate fields that
 * its mouse and background overrides call after the base handler has run, with the panel as
 * sender. These are plain fields, not events, so assigning one with = replaces any handler already
 * stored there, and a null field is simply skipped.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    public class SysPanel : Panel
    {
        #region 新增事件

        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;

        public MouseEventHandler CustomMouseDown;
        public MouseEventHandler CustomMouseUp;

        public PaintEventHandler PaintBackground;

        #endregion

        #region 自定义事件方法

        public SysPanel()
        {
            // These flags make background and foreground paint in one buffered pass and repaint
            // the whole control on every resize.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (CustomMouseDown != null) CustomMouseDown.Invoke(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (CustomMouseUp != null) CustomMouseUp.Invoke(this, e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (CustomMouseEnter != null) CustomMouseEnter.Invoke(this, e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (CustomMouseLeave != null) CustomMouseLeave.Invoke(this, e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {            
            // The base call comes first, so a PaintBackground handler draws over the default
            // background.
            base.OnPaintBackground(e);

            if (PaintBackground != null) PaintBackground.Invoke(this, e);
        }

        #endregion

    }
}
