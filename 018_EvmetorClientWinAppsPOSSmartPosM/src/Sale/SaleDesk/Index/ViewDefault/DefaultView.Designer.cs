namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault
{
    partial class DefaultView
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.areaDeskList = new System.Windows.Forms.Panel();
            this.areaDetail = new System.Windows.Forms.Panel();
            this.lineSplit = new Microsoft.WinControls.LineSpeator();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // areaDeskList
            // 
            this.areaDeskList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.areaDeskList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaDeskList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaDeskList.Location = new System.Drawing.Point(427, 0);
            this.areaDeskList.Name = "areaDeskList";
            this.areaDeskList.Padding = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.areaDeskList.Size = new System.Drawing.Size(611, 731);
            this.areaDeskList.TabIndex = 9;
            // 
            // areaDetail
            // 
            this.areaDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.areaDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaDetail.Location = new System.Drawing.Point(2, 0);
            this.areaDetail.Name = "areaDetail";
            this.areaDetail.Padding = new System.Windows.Forms.Padding(0, 1, 5, 1);
            this.areaDetail.Size = new System.Drawing.Size(425, 731);
            this.areaDetail.TabIndex = 8;
            // 
            // lineSplit
            // 
            this.lineSplit.Direction = Microsoft.WinControls.SplitLineDirection.Column;
            this.lineSplit.Dock = System.Windows.Forms.DockStyle.Left;
            this.lineSplit.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.lineSplit.LineColorB = System.Drawing.Color.White;
            this.lineSplit.LinePattern = null;
            this.lineSplit.Location = new System.Drawing.Point(0, 0);
            this.lineSplit.Name = "lineSplit";
            this.lineSplit.OffsetLength = 0;
            this.lineSplit.ShadowColor = System.Drawing.Color.Empty;
            this.lineSplit.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineSplit.ShadowWidth = 5;
            this.lineSplit.Size = new System.Drawing.Size(2, 731);
            this.lineSplit.TabIndex = 14;
            // 
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Row;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(1038, 2);
            this.lineTop.TabIndex = 13;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.areaDeskList);
            this.bannerWork.Controls.Add(this.areaDetail);
            this.bannerWork.Controls.Add(this.lineSplit);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 2);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(1038, 731);
            this.bannerWork.TabIndex = 10;
            // 
            // DefaultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.lineTop);
            this.Name = "DefaultView";
            this.Size = new System.Drawing.Size(1038, 733);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel areaDeskList;
        private System.Windows.Forms.Panel areaDetail;
        public System.Windows.Forms.Panel bannerWork;
        private Microsoft.WinControls.LineSpeator lineTop;
        private Microsoft.WinControls.LineSpeator lineSplit;
    }
}
