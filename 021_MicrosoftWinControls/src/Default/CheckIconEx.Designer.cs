namespace Microsoft.WinControls.Default {
    partial class CheckIconEx {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // RadioIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RadioIcon";
            this.Size = new System.Drawing.Size(105, 36);
            this.Click += new System.EventHandler(this.radioIcon_click);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
