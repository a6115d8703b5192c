using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPractices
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNext = new EVMETOR.Renbenor.ExControls.ButtonForPos();
            this.btnPrevious = new EVMETOR.Renbenor.ExControls.ButtonForPos();
            this.panPractices = new System.Windows.Forms.Panel();
            this.tlpPractices = new System.Windows.Forms.TableLayoutPanel();
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrevious)).BeginInit();
            this.panPractices.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(76)))), ((int)(((byte)(4)))));
            this.lbTitle.Size = new System.Drawing.Size(494, 35);
            this.lbTitle.Text = "选择做法";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 322);
            this.plBottom.Size = new System.Drawing.Size(494, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panPractices);
            this.plMain.Controls.Add(this.panel1);
            this.plMain.Size = new System.Drawing.Size(494, 287);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnPrevious);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 237);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(494, 50);
            this.panel1.TabIndex = 0;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnNext.IsDirection = true;
            this.btnNext.IsDrawBorder = true;
            this.btnNext.IsGrass = true;
            this.btnNext.Location = new System.Drawing.Point(279, 10);
            this.btnNext.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnNext.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(76)))), ((int)(((byte)(4)))));
            this.btnNext.MyText = ">";
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 30);
            this.btnNext.TabIndex = 0;
            this.btnNext.TabStop = false;
            this.btnNext.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrevious.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnPrevious.InitialImage = null;
            this.btnPrevious.IsDirection = true;
            this.btnPrevious.IsDrawBorder = true;
            this.btnPrevious.IsGrass = false;
            this.btnPrevious.Location = new System.Drawing.Point(153, 10);
            this.btnPrevious.MyFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(76)))), ((int)(((byte)(4)))));
            this.btnPrevious.MyText = "上一页&P";
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(100, 30);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.TabStop = false;
            this.btnPrevious.UpFont = new System.Drawing.Font("宋体", 10F);
            // 
            // panPractices
            // 
            this.panPractices.Controls.Add(this.tlpPractices);
            this.panPractices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPractices.Location = new System.Drawing.Point(0, 0);
            this.panPractices.Name = "panPractices";
            this.panPractices.Size = new System.Drawing.Size(494, 237);
            this.panPractices.TabIndex = 1;
            // 
            // tlpPractices
            // 
            this.tlpPractices.ColumnCount = 4;
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpPractices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPractices.Location = new System.Drawing.Point(0, 0);
            this.tlpPractices.Name = "tlpPractices";
            this.tlpPractices.RowCount = 3;
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPractices.Size = new System.Drawing.Size(494, 237);
            this.tlpPractices.TabIndex = 0;
            // 
            // FrmPractices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 372);
            this.Name = "FrmPractices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPractices";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrevious)).EndInit();
            this.panPractices.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panPractices;
        private System.Windows.Forms.Panel panel1;
        private ButtonForPos btnNext;
        private ButtonForPos btnPrevious;
        private System.Windows.Forms.TableLayoutPanel tlpPractices;
    }
}
