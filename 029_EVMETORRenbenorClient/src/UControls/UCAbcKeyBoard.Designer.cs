namespace EVMETOR.Renbenor.Client.UControls
{
    partial class UCAbcKeyBoard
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelEx1 = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.btnCloseBack = new EVMETOR.Renbenor.ExControls.ButtonForPos();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtInputZjm = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.numAbcKeyBoard1 = new EVMETOR.Renbenor.ExControls.NumAbcKeyBoard();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseBack)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(255, 238, 204);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(255, 238, 204);
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanelEx1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.numAbcKeyBoard1);
            this.splitContainer1.Size = new System.Drawing.Size(699, 312);
            this.splitContainer1.SplitterDistance = 45;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.AutoSize = true;
            this.tableLayoutPanelEx1.BackColor = System.Drawing.Color.FromArgb(255, 238, 204);
            this.tableLayoutPanelEx1.ColumnCount = 3;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanelEx1.Controls.Add(this.btnCloseBack, 2, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.labelEx1, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.txtInputZjm, 1, 0);
            this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 1;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(699, 45);
            this.tableLayoutPanelEx1.TabIndex = 10;
            // 
            // btnCloseBack
            // 
            this.btnCloseBack.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseBack.BaseColor = System.Drawing.Color.FromArgb(255, 220, 152);
            this.btnCloseBack.BeginColor = System.Drawing.Color.FromArgb(255, 245, 224);
            this.btnCloseBack.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnCloseBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCloseBack.DownFont = new System.Drawing.Font("宋体", 10F);
            this.btnCloseBack.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnCloseBack.IsDirection = false;
            this.btnCloseBack.IsDrawBorder = true;
            this.btnCloseBack.IsGrass = false;
            this.btnCloseBack.Location = new System.Drawing.Point(593, 0);
            this.btnCloseBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnCloseBack.MyFont = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.btnCloseBack.MyForeColor = System.Drawing.Color.Gray;
            this.btnCloseBack.MyText = "返回";
            this.btnCloseBack.Name = "btnCloseBack";
            this.btnCloseBack.Size = new System.Drawing.Size(106, 45);
            this.btnCloseBack.TabIndex = 9;
            this.btnCloseBack.TabStop = false;
            this.btnCloseBack.UpFont = new System.Drawing.Font("宋体", 10F);
            this.btnCloseBack.Click += new System.EventHandler(this.btnCloseBack_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEx1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(3, 0);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(63, 45);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "检索";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelEx1.UserProperty = "";
            // 
            // txtInputZjm
            // 
            this.txtInputZjm.BackColor = System.Drawing.Color.White;
            this.txtInputZjm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInputZjm.Font = new System.Drawing.Font("宋体", 20F);
            this.txtInputZjm.ForeColor = System.Drawing.Color.Silver;
            this.txtInputZjm.Location = new System.Drawing.Point(72, 3);
            this.txtInputZjm.Name = "txtInputZjm";
            this.txtInputZjm.Size = new System.Drawing.Size(518, 38);
            this.txtInputZjm.StrDescription = "输入助记码进行模糊查询";
            this.txtInputZjm.TabIndex = 1;
            this.txtInputZjm.Text = "输入助记码进行模糊查询";
            this.txtInputZjm.TextChanged += new System.EventHandler(this.txtInputZjm_TextChanged);
            // 
            // numAbcKeyBoard1
            // 
            this.numAbcKeyBoard1.AutoSize = true;
            this.numAbcKeyBoard1.BackColor = System.Drawing.Color.FromArgb(224, 227, 232);
            this.numAbcKeyBoard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numAbcKeyBoard1.Location = new System.Drawing.Point(0, 0);
            this.numAbcKeyBoard1.Name = "numAbcKeyBoard1";
            this.numAbcKeyBoard1.Size = new System.Drawing.Size(699, 263);
            this.numAbcKeyBoard1.TabIndex = 0;
            // 
            // UCAbcKeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UCAbcKeyBoard";
            this.Size = new System.Drawing.Size(699, 312);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            this.tableLayoutPanelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseBack)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private EVMETOR.Renbenor.ExControls.NumAbcKeyBoard numAbcKeyBoard1;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInputZjm;
        private EVMETOR.Renbenor.ExControls.ButtonForPos btnCloseBack;
        private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tableLayoutPanelEx1;
    }
}
