namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk.StatusPanel
{
    partial class StatusPanel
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.tabs = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.BackColor = System.Drawing.Color.White;
            this.tabs.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.tabs.CurBar = null;
            this.tabs.DefaultIndex = 0;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabs.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Fixed;
            this.tabs.ItemWidth = 90;
            this.tabs.LastIndex = -100;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.tabs.MarkData = tabHeaderMarkData1;
            this.tabs.Name = "tabs";
            this.tabs.Padding = new System.Windows.Forms.Padding(1);
            this.tabs.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(227)))), ((int)(((byte)(0)))));
            this.tabs.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabs.Size = new System.Drawing.Size(597, 60);
            this.tabs.TabIndex = 5;
            // 
            // StatusPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabs);
            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StatusPanel";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.Size = new System.Drawing.Size(597, 70);
            this.ResumeLayout(false);

        }
        #endregion
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl tabs;
    }
}
