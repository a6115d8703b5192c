namespace EVMETOR.Renbenor.Client
{
    partial class FrmReportPrint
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RvPrint = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tblLayout = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.pnlFooter = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnExit = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.btnPrint = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.tblLayout.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // RvPrint
            // 
            this.RvPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RvPrint.LocalReport.EnableExternalImages = true;
            this.RvPrint.LocalReport.EnableHyperlinks = true;
            this.RvPrint.Location = new System.Drawing.Point(0, 0);
            this.RvPrint.Margin = new System.Windows.Forms.Padding(0);
            this.RvPrint.Name = "RvPrint";
            this.RvPrint.Padding = new System.Windows.Forms.Padding(2);
            this.RvPrint.ShowPrintButton = false;
            this.RvPrint.ShowProgress = false;
            this.RvPrint.ShowStopButton = false;
            this.RvPrint.Size = new System.Drawing.Size(1028, 567);
            this.RvPrint.TabIndex = 0;
            this.RvPrint.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.RvPrint_RenderingComplete);
            this.RvPrint.RenderingBegin += new System.ComponentModel.CancelEventHandler(this.RvPrint_RenderingBegin);
            // 
            // tblLayout
            // 
            this.tblLayout.ColumnCount = 1;
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.Controls.Add(this.RvPrint, 0, 0);
            this.tblLayout.Controls.Add(this.pnlFooter, 0, 1);
            this.tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout.Location = new System.Drawing.Point(0, 0);
            this.tblLayout.Name = "tblLayout";
            this.tblLayout.RowCount = 2;
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tblLayout.Size = new System.Drawing.Size(1028, 625);
            this.tblLayout.TabIndex = 1;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFooter.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlFooter.Controls.Add(this.btnExit);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFooter.Location = new System.Drawing.Point(0, 567);
            this.pnlFooter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFooter.ShowBorder = true;
            this.pnlFooter.Size = new System.Drawing.Size(1028, 58);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(921, 15);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 29);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "退出(&X)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(819, 15);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 29);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // FrmReportPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(1028, 625);
            this.Controls.Add(this.tblLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FrmReportPrint";
            this.Text = "打印";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmReportPrint_Load);
            this.tblLayout.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer RvPrint;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tblLayout;
        private ExControls.PanelFrameEx pnlFooter;
        private ExControls.ButtonEx btnExit;
        private ExControls.ButtonEx btnPrint;
    }
}
