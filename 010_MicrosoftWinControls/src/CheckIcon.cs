/*
 * A clickable user control that shows one of two radio-style images as a centred background and
 * flips its boolean Value on each click. RefreshFace keeps the image in step and reruns whenever
 * Value or Enabled changes. A disabled control shows the unchecked image whatever its Value.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.Drawing;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 用一个图片来投影
    /// </summary>
    public class CheckIcon : UserControl
    {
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
            this.SuspendLayout();
            // 
            // CheckIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RadioIcon";
            this.Size = new System.Drawing.Size(105, 36);
            this.Click += new System.EventHandler(this.radioIcon_click);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts true, so a new control shows the checked image.
        /// </summary>
        private bool m_value = true;

        public CheckIcon()
        {
            InitializeComponent();
            this.BackgroundImageLayout = ImageLayout.Center;
            RefreshFace();
        }

        public bool Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
                RefreshFace();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefreshFace();
        }

        private void radioIcon_click(object sender, EventArgs e)
        {
            this.Value = !this.Value;
            RefreshFace();
        }

        /// <summary>
        /// Picks the checked image only when Value is true and the control is enabled. Either image
        /// first passes through GraphicsTool.GetTransparentBackgroundImage.
        /// </summary>
        private void RefreshFace()
        {

            if (Value && this.Enabled)
            {
                this.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(global::Microsoft.WinControls.Properties.Resources.radio1_true);
            }
            else
            {
                this.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(global::Microsoft.WinControls.Properties.Resources.radio1_false);
            }
        }

    }
}
