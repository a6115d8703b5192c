/*
 * PictureBox that first runs the normal click, mouse-enter and mouse-leave handling, then invokes
 * the matching public delegate when one is assigned.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls;

namespace Microsoft.WinControls.Base
{
    public class SysPictureBox : PictureBox
    {
        /// <summary>
        /// These are plain delegate fields rather than events. Assigning with = replaces any
        /// earlier handler, and outside code may invoke them directly.
        /// </summary>
        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
        public EventHandler CustomClick;

        public SysPictureBox() : base()
        { 
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (CustomClick != null) CustomClick(this,e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {            
            base.OnMouseEnter(e);
            if (CustomMouseEnter != null) CustomMouseEnter(this, e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (CustomMouseLeave != null) CustomMouseLeave(this, e);       
        }
    }
}
