/*
 * Shows one of two background images as a clickable toggle: Value and Enabled together pick the
 * image, and each click inverts Value. Every change to Value or Enabled runs RefreshFace again,
 * which passes the chosen resource through GraphicsTool before assigning it.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default {
    /// <summary>
    /// 选中图标
    /// </summary>
    public partial class CheckIconEx : System.Windows.Forms.UserControl {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckIconEx() {
            InitializeComponent();
            this.BackgroundImageLayout = ImageLayout.Center;
            this.RefreshFace();
        }

        /// <summary>
        /// Starts true, so a newly built control shows the checked image.
        /// </summary>
        bool m_value = true;

        /// <summary>
        /// 值
        /// </summary>
        public bool Value {
            get { return this.m_value; }
            set {
                this.m_value = value;
                this.RefreshFace();
            }
        }


        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            this.RefreshFace();
        }

        #region private function

        private void RefreshFace() {
            // The checked image needs both Value and Enabled; a disabled control shows the
            // unchecked image whatever Value holds.
            if (Value && this.Enabled) {
                this.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(Resources.radio1_true);
            } else {
                this.BackgroundImage = GraphicsTool.GetTransparentBackgroundImage(Resources.radio1_false);
            }
        }

        private void radioIcon_click(object sender, EventArgs e) {
            this.Value = !this.Value;
            this.RefreshFace();
        }
        #endregion
    }
}
