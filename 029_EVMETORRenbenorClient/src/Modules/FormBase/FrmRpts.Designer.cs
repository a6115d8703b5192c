namespace EVMETOR.Renbenor.Client.Modules.FormBase
{
    partial class FrmRpts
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
            // The report forms kept for reopening go with the window; only the one shown is its child.
            if (disposing)
                foreach (System.Windows.Forms.Form form in _dicForm.Values) form.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.splitList.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvList
            // 
            this.trvList.LineColor = System.Drawing.Color.Black;
            this.trvList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvList_AfterSelect);
            // 
            // FrmRpts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 583);
            this.Name = "FrmRpts";
            this.Text = "一二三四五六七八九十";
            this.Load += new System.EventHandler(this.FrmRpts_Load);
            this.splitList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
