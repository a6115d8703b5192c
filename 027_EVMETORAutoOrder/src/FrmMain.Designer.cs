namespace EVMETOR.AutoOrder
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tbMain = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.tlLogo = new System.Windows.Forms.TableLayoutPanel();
            this.picLogoNew = new System.Windows.Forms.PictureBox();
            this.picEvmetorLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabAll = new System.Windows.Forms.TabControl();
            this.tpMain = new System.Windows.Forms.TabPage();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tpOrderDish = new System.Windows.Forms.TabPage();
            this.pnlDish = new System.Windows.Forms.Panel();
            this.tbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.tlLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEvmetorLogo)).BeginInit();
            this.tabAll.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.tpOrderDish.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tbMain
            // 
            this.tbMain.ColumnCount = 1;
            this.tbMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbMain.Controls.Add(this.picTitle, 0, 0);
            this.tbMain.Controls.Add(this.tlLogo, 0, 1);
            this.tbMain.Controls.Add(this.tabAll, 0, 2);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbMain.Name = "tbMain";
            this.tbMain.RowCount = 3;
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tbMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbMain.Size = new System.Drawing.Size(1070, 1092);
            this.tbMain.TabIndex = 0;
            // 
            // picTitle
            // 
            this.picTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picTitle.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_banner;
            this.picTitle.Location = new System.Drawing.Point(0, 0);
            this.picTitle.Margin = new System.Windows.Forms.Padding(0);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(1070, 208);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTitle.TabIndex = 0;
            this.picTitle.TabStop = false;
            // 
            // tlLogo
            // 
            this.tlLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(180)))), ((int)(((byte)(70)))));
            this.tlLogo.ColumnCount = 5;
            this.tlLogo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.32824F));
            this.tlLogo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.80916F));
            this.tlLogo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.53436F));
            this.tlLogo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.32824F));
            this.tlLogo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlLogo.Controls.Add(this.picLogoNew, 0, 0);
            this.tlLogo.Controls.Add(this.picEvmetorLogo, 3, 0);
            this.tlLogo.Controls.Add(this.label1, 1, 0);
            this.tlLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlLogo.Location = new System.Drawing.Point(0, 208);
            this.tlLogo.Margin = new System.Windows.Forms.Padding(0);
            this.tlLogo.Name = "tlLogo";
            this.tlLogo.RowCount = 1;
            this.tlLogo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlLogo.Size = new System.Drawing.Size(1070, 50);
            this.tlLogo.TabIndex = 2;
            // 
            // picLogoNew
            // 
            this.picLogoNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLogoNew.Image = global::EVMETOR.AutoOrder.Properties.Resources.logo_xjk;
            this.picLogoNew.Location = new System.Drawing.Point(10, 0);
            this.picLogoNew.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.picLogoNew.Name = "picLogoNew";
            this.picLogoNew.Size = new System.Drawing.Size(206, 50);
            this.picLogoNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogoNew.TabIndex = 1;
            this.picLogoNew.TabStop = false;
            // 
            // picEvmetorLogo
            // 
            this.tlLogo.SetColumnSpan(this.picEvmetorLogo, 2);
            this.picEvmetorLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picEvmetorLogo.Image = global::EVMETOR.AutoOrder.Properties.Resources.m_evmetor_logo;
            this.picEvmetorLogo.Location = new System.Drawing.Point(786, 0);
            this.picEvmetorLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picEvmetorLogo.Name = "picEvmetorLogo";
            this.picEvmetorLogo.Size = new System.Drawing.Size(226, 50);
            this.picEvmetorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picEvmetorLogo.TabIndex = 0;
            this.picEvmetorLogo.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(229, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(245, 50);
            this.label1.TabIndex = 2;
            this.label1.Text = "自助点餐系统";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabAll
            // 
            this.tabAll.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabAll.Controls.Add(this.tpMain);
            this.tabAll.Controls.Add(this.tpOrderDish);
            this.tabAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAll.ItemSize = new System.Drawing.Size(0, 1);
            this.tabAll.Location = new System.Drawing.Point(3, 261);
            this.tabAll.Name = "tabAll";
            this.tabAll.SelectedIndex = 0;
            this.tabAll.Size = new System.Drawing.Size(1064, 828);
            this.tabAll.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabAll.TabIndex = 3;
            this.tabAll.TabStop = false;
            // 
            // tpMain
            // 
            this.tpMain.BackColor = System.Drawing.Color.White;
            this.tpMain.Controls.Add(this.panelMain);
            this.tpMain.Location = new System.Drawing.Point(4, 5);
            this.tpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tpMain.Name = "tpMain";
            this.tpMain.Size = new System.Drawing.Size(1056, 819);
            this.tpMain.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1056, 819);
            this.panelMain.TabIndex = 1;
            // 
            // tpOrderDish
            // 
            this.tpOrderDish.BackColor = System.Drawing.Color.White;
            this.tpOrderDish.Controls.Add(this.pnlDish);
            this.tpOrderDish.Location = new System.Drawing.Point(4, 5);
            this.tpOrderDish.Margin = new System.Windows.Forms.Padding(0);
            this.tpOrderDish.Name = "tpOrderDish";
            this.tpOrderDish.Size = new System.Drawing.Size(1056, 819);
            this.tpOrderDish.TabIndex = 1;
            // 
            // pnlDish
            // 
            this.pnlDish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDish.Location = new System.Drawing.Point(0, 0);
            this.pnlDish.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDish.Name = "pnlDish";
            this.pnlDish.Size = new System.Drawing.Size(1056, 819);
            this.pnlDish.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1070, 1092);
            this.Controls.Add(this.tbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.Text = "自助点餐";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.tbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.tlLogo.ResumeLayout(false);
            this.tlLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEvmetorLogo)).EndInit();
            this.tabAll.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.tpOrderDish.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbMain;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TableLayoutPanel tlLogo;
        private System.Windows.Forms.PictureBox picLogoNew;
        private System.Windows.Forms.PictureBox picEvmetorLogo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabControl tabAll;
        private System.Windows.Forms.TabPage tpMain;
        private System.Windows.Forms.TabPage tpOrderDish;
        private System.Windows.Forms.Panel pnlDish;
    }
}
