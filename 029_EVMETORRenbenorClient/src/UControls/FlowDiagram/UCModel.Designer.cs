namespace EVMETOR.Renbenor.Client.UControls.FlowDiagram
{
    partial class UCModel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCModel));
            this.picModel = new System.Windows.Forms.PictureBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.tbMain = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picModel)).BeginInit();
            this.tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // picModel
            // 
            this.picModel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picModel.BackgroundImage")));
            this.picModel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picModel.Location = new System.Drawing.Point(8, 8);
            this.picModel.Margin = new System.Windows.Forms.Padding(0);
            this.picModel.Name = "picModel";
            this.picModel.Size = new System.Drawing.Size(50, 50);
            this.picModel.TabIndex = 0;
            this.picModel.TabStop = false;
            this.picModel.MouseLeave += new System.EventHandler(this.picModel_MouseLeave);
            this.picModel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picModel_MouseMove);
            this.picModel.Click += new System.EventHandler(this.picModel_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.tbMain.SetColumnSpan(this.lbInfo, 3);
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInfo.ForeColor = System.Drawing.Color.White;
            this.lbInfo.Location = new System.Drawing.Point(3, 58);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(60, 29);
            this.lbInfo.TabIndex = 1;
            this.lbInfo.Text = "结算模块";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbMain
            // 
            this.tbMain.BackColor = System.Drawing.Color.Transparent;
            this.tbMain.ColumnCount = 3;
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbMain.Controls.Add(this.picModel, 1, 1);
            this.tbMain.Controls.Add(this.lbInfo, 0, 2);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbMain.Name = "tbMain";
            this.tbMain.RowCount = 3;
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbMain.Size = new System.Drawing.Size(66, 87);
            this.tbMain.TabIndex = 2;
            // 
            // UCModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tbMain);
            this.DoubleBuffered = true;
            this.Name = "UCModel";
            this.Size = new System.Drawing.Size(66, 87);
            this.MouseLeave += new System.EventHandler(this.UCModel_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCModel_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.picModel)).EndInit();
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picModel;
        private System.Windows.Forms.Label lbInfo;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tbMain;
    }
}
