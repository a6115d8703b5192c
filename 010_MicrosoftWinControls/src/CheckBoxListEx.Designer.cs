namespace Microsoft.WinControls.Default.CheckBoxList
{
    partial class CheckBoxListEx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CheckBoxListEx
            // 
            this.Name = "CheckBoxListEx";
            this.Size = new System.Drawing.Size(160, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
