/*
 * Holds the look of one keyboard key (a style, foreground and background colors and a background
 * image) and a click flag that reads as true for only one second after it was last set true. The
 * style, color and image properties each read and write their own field directly, with no checks
 * or side effects. IsClicking pairs its flag with a timestamp, so callers can mark a click and
 * later ask whether it is still recent.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Microsoft.WinControls.Default.KeyBoard
{
    public class TagData
    {
        #region Member Var

        private KeyBoardStyle mr;
        private Color ms;
        private Color mt;
        private Image mu;

        #endregion //

        public KeyBoardStyle Style
        {
            get
            {
                return this.mr;
            }
            set
            {
                this.mr = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return this.ms;
            }
            set
            {
                this.ms = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this.mt;
            }
            set
            {
                this.mt = value;
            }
        }

        public Image BackgroundImage
        {
            get
            {
                return this.mu;
            }
            set
            {
                this.mu = value;
            }
        }

        /// <summary>
        /// Starts at a fixed time far in the past, so no stale timestamp can make a fresh object
        /// look recently clicked.
        /// </summary>
        private DateTime m_lastTime = DateTime.Parse("1900-01-01 00:00:00");
        private bool m_isClicking = false;

        public bool IsClicking
        {
            // Both conditions must hold: a click set true and read 400 ms later gives true, and
            // read 1500 ms later gives false even though the flag is still set.
            get { return this.m_isClicking && (DateTime.Now - this.m_lastTime).TotalMilliseconds < 1000; }
            set
            {
                this.m_isClicking = value;
                // Only setting true restarts the one-second window; setting false leaves the old
                // timestamp in place.
                if (value == true)
                    this.m_lastTime = DateTime.Now;
            }
        }
    }
}
