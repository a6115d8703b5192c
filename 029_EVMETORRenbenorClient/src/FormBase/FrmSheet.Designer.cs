namespace EVMETOR.Renbenor.Client.FormBase
{
    public partial class FrmSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmSheet()
        {
            InitializeComponent();
            this.Disposed += new System.EventHandler(this.FrmSheet_Disposed);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlDetailContainer = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlDetailList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.dgvDetail = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.tlDetailList = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblListTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlMasterInfo = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lblInfoTitl = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlFooter = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlTop = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlTitle = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.tlMain = new EVMETOR.Renbenor.ExControls.ToolStripEx(this.components);
            this.lblAppr = new System.Windows.Forms.Label();
            this.pnlContent.SuspendLayout();
            this.pnlDetailContainer.SuspendLayout();
            this.pnlDetailList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.pnlMasterInfo.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlContent.Controls.Add(this.pnlDetailContainer);
            this.pnlContent.Controls.Add(this.pnlMasterInfo);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 69);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(1);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(8);
            this.pnlContent.Size = new System.Drawing.Size(1016, 627);
            this.pnlContent.TabIndex = 3;
            // 
            // pnlDetailContainer
            // 
            this.pnlDetailContainer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailContainer.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetailContainer.Controls.Add(this.pnlDetailList);
            this.pnlDetailContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailContainer.Location = new System.Drawing.Point(8, 149);
            this.pnlDetailContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailContainer.Name = "pnlDetailContainer";
            this.pnlDetailContainer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDetailContainer.Size = new System.Drawing.Size(1000, 470);
            this.pnlDetailContainer.TabIndex = 2;
            // 
            // pnlDetailList
            // 
            this.pnlDetailList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlDetailList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlDetailList.Controls.Add(this.dgvDetail);
            this.pnlDetailList.Controls.Add(this.tlDetailList);
            this.pnlDetailList.Controls.Add(this.lblListTitle);
            this.pnlDetailList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailList.Location = new System.Drawing.Point(0, 3);
            this.pnlDetailList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDetailList.Name = "pnlDetailList";
            this.pnlDetailList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlDetailList.ShowBorder = true;
            this.pnlDetailList.Size = new System.Drawing.Size(1000, 467);
            this.pnlDetailList.TabIndex = 1;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDetail.ColumnHeadersHeight = 20;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.Location = new System.Drawing.Point(1, 61);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.Size = new System.Drawing.Size(998, 405);
            this.dgvDetail.TabIndex = 2;
            // 
            // tlDetailList
            // 
            this.tlDetailList.AutoSize = false;
            this.tlDetailList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tlDetailList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlDetailList.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tlDetailList.Location = new System.Drawing.Point(1, 21);
            this.tlDetailList.Name = "tlDetailList";
            this.tlDetailList.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tlDetailList.Size = new System.Drawing.Size(998, 40);
            this.tlDetailList.TabIndex = 1;
            this.tlDetailList.Text = "toolStripEx1";
            // 
            // lblListTitle
            // 
            this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblListTitle.Location = new System.Drawing.Point(1, 1);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblListTitle.Size = new System.Drawing.Size(998, 20);
            this.lblListTitle.TabIndex = 0;
            this.lblListTitle.Text = "详细信息";
            this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlMasterInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMasterInfo.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlMasterInfo.Controls.Add(this.lblAppr);
            this.pnlMasterInfo.Controls.Add(this.lblInfoTitl);
            this.pnlMasterInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasterInfo.Location = new System.Drawing.Point(8, 8);
            this.pnlMasterInfo.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMasterInfo.Name = "pnlMasterInfo";
            this.pnlMasterInfo.Padding = new System.Windows.Forms.Padding(1);
            this.pnlMasterInfo.ShowBorder = true;
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 141);
            this.pnlMasterInfo.TabIndex = 0;
            // 
            // lblInfoTitl
            // 
            this.lblInfoTitl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.lblInfoTitl.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.lblInfoTitl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfoTitl.Location = new System.Drawing.Point(1, 1);
            this.lblInfoTitl.Name = "lblInfoTitl";
            this.lblInfoTitl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblInfoTitl.Size = new System.Drawing.Size(998, 20);
            this.lblInfoTitl.TabIndex = 0;
            this.lblInfoTitl.Text = "基本信息";
            this.lblInfoTitl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAppr
            // 
            this.lblAppr.AutoSize = true;
            this.lblAppr.BackColor = System.Drawing.Color.Transparent;
            this.lblAppr.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.lblAppr.ForeColor = System.Drawing.Color.Red;
            this.lblAppr.Location = new System.Drawing.Point(600, 10);
            this.lblAppr.Name = "lblAppr";
            this.lblAppr.TabIndex = 1;
            this.lblAppr.Text = "已审核";
            this.lblAppr.Visible = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFooter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFooter.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 696);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1016, 24);
            this.pnlFooter.TabIndex = 4;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlTitle);
            this.pnlTop.Controls.Add(this.tlMain);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1016, 69);
            this.pnlTop.TabIndex = 5;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1016, 0);
            this.pnlTitle.TabIndex = 2;
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = false;
            this.tlMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMain.ImageScalingSize = new System.Drawing.Size(38, 38);
            this.tlMain.Location = new System.Drawing.Point(0, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.Padding = new System.Windows.Forms.Padding(10, 7, 6, 2);
            this.tlMain.Size = new System.Drawing.Size(1016, 69);
            this.tlMain.TabIndex = 3;
            this.tlMain.Text = "功能导航";
            // 
            // FrmSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.ControlBox = false;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmSheet";
            this.Load += new System.EventHandler(this.FrmSheet_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlDetailContainer.ResumeLayout(false);
            this.pnlDetailList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel pnlContent;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlMasterInfo;
        protected EVMETOR.Win.Controls.PanelFrameTitleEx lblInfoTitl;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlDetailContainer;
        protected EVMETOR.Renbenor.ExControls.PanelFrameEx pnlDetailList;
        protected EVMETOR.Win.Controls.PanelFrameTitleEx lblListTitle;
        protected EVMETOR.Renbenor.ExControls.ToolStripEx tlDetailList;
        protected EVMETOR.Renbenor.ExControls.ToolStripEx tlMain;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlTitle;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlTop;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlFooter;
        protected System.Windows.Forms.Label lblAppr;
    }
}
