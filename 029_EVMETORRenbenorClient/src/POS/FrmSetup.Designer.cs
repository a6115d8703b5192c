namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmSetup
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lbxDisplay;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbxDisplay = new System.Windows.Forms.ListBox();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(283, 35);
            this.lbTitle.Text = "系统设置";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lbxDisplay);
            this.plMain.Size = new System.Drawing.Size(283, 86);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(195, 9);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(106, 9);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 121);
            this.plBottom.Size = new System.Drawing.Size(283, 44);
            // 
            // lbxDisplay
            // 
            this.lbxDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.lbxDisplay.Font = new System.Drawing.Font("宋体", 20F);
            this.lbxDisplay.FormattingEnabled = true;
            this.lbxDisplay.ItemHeight = 27;
            this.lbxDisplay.Items.AddRange(new object[] {
            "   收银日志管理    ",
            "   小票打印日志    "});
            this.lbxDisplay.Location = new System.Drawing.Point(13, 15);
            this.lbxDisplay.Name = "lbxDisplay";
            this.lbxDisplay.Size = new System.Drawing.Size(257, 58);
            this.lbxDisplay.TabIndex = 0;
            this.lbxDisplay.DoubleClick += new System.EventHandler(this.lbxDisplay_DoubleClick);
            this.lbxDisplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSetup_KeyDown);
            // 
            // FrmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 165);
            this.Name = "FrmSetup";
            this.Text = "FrmSetup";
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
