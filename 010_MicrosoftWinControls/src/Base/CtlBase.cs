/*
 * Base user control that applies a requested Enabled value after a short delay instead of at once.
 * ResetEnabled stores the wanted value and starts a 200 ms Windows Forms timer. On the next tick
 * the timer stops itself and sets Enabled only if it differs from the stored value. The components
 * container owns the timer, so disposing the control also frees it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Base
{
    public class CtlBase : UserControl
    {
        /// <summary>
        /// Container that owns the timer; Dispose frees it together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer timerEnabled;

        public CtlBase()
        {
            InitializeComponent();
        }

        private bool m_isProcessing = false;
        public bool IsProcessing
        {
            get { return m_isProcessing; }
            set { m_isProcessing = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerEnabled = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerEnabled
            // 
            this.timerEnabled.Interval = 200;
            this.timerEnabled.Tick += new System.EventHandler(this.timerEnabled_tick);
            // 
            // CtlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtlBase";
            this.Size = new System.Drawing.Size(323, 71);
            this.ResumeLayout(false);

        }

        //若当前事件是由于UserControl的Enabled属性变化而引起的，那么该值即为UserControl的Enabled属性的新值
        private bool m_setValue = false;

        /// <summary>
        /// Enabled属性变化事件
        /// </summary>
        public void ResetEnabled(bool _value)
        {
            // A second call before the tick overwrites the stored value, so only the last
            // requested state is applied; starting a timer that is already running does not
            // restart the wait.
            m_setValue = _value;
            timerEnabled.Start();
        }

        private void timerEnabled_tick(object sender, EventArgs e)
        {
            // Stopping first makes the handler act once per ResetEnabled call rather than every
            // 200 ms.
            timerEnabled.Stop();
            // Skipping the assignment when the state already matches avoids raising EnabledChanged
            // for no change.
            if (this.Enabled != m_setValue)
            {
                this.Enabled = m_setValue;
            }
        }
    }
}
