/*
 * Button subclass whose constructor and OnEnabledChanged override only pass through to the base
 * Button.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    public class SysButton : System.Windows.Forms.Button
    {
        private Color m_disabledForeColor = Color.Silver;

        public SysButton() : base()
        {
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }
    }
}
