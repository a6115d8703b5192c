namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmPaySelect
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.paneltitle = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.tlpPay = new System.Windows.Forms.TableLayoutPanel();
            this.picZFB_Face = new System.Windows.Forms.PictureBox();
            this.picWX_Face = new System.Windows.Forms.PictureBox();
            this.picVipCard = new System.Windows.Forms.PictureBox();
            this.picWX = new System.Windows.Forms.PictureBox();
            this.picZFB = new System.Windows.Forms.PictureBox();
            this.picICCard = new System.Windows.Forms.PictureBox();
            this.picVipCard_Face = new System.Windows.Forms.PictureBox();
            this.paneltitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.tlpPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZFB_Face)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWX_Face)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVipCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZFB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picICCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVipCard_Face)).BeginInit();
            this.SuspendLayout();
            // 
            // paneltitle
            // 
            this.paneltitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.paneltitle.Controls.Add(this.pbClose);
            this.paneltitle.Controls.Add(this.lbTitle);
            this.paneltitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneltitle.Location = new System.Drawing.Point(0, 0);
            this.paneltitle.Name = "paneltitle";
            this.paneltitle.Size = new System.Drawing.Size(750, 35);
            this.paneltitle.TabIndex = 4;
            // 
            // pbClose
            // 
            this.pbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbClose.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.check_close2;
            this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbClose.Location = new System.Drawing.Point(723, 7);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(22, 22);
            this.pbClose.TabIndex = 4;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(4, 5);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(152, 27);
            this.lbTitle.TabIndex = 3;
            this.lbTitle.Text = "请选择支付方式";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpPay
            // 
            this.tlpPay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpPay.ColumnCount = 5;
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPay.Controls.Add(this.picZFB_Face, 4, 0);
            this.tlpPay.Controls.Add(this.picWX_Face, 3, 0);
            this.tlpPay.Controls.Add(this.picVipCard, 2, 0);
            this.tlpPay.Controls.Add(this.picWX, 1, 0);
            this.tlpPay.Controls.Add(this.picZFB, 0, 0);
            this.tlpPay.Location = new System.Drawing.Point(23, 105);
            this.tlpPay.Name = "tlpPay";
            this.tlpPay.RowCount = 1;
            this.tlpPay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPay.Size = new System.Drawing.Size(710, 128);
            this.tlpPay.TabIndex = 6;
            // 
            // picZFB_Face
            // 
            this.picZFB_Face.BackColor = System.Drawing.Color.Transparent;
            this.picZFB_Face.Image = global::EVMETOR.AutoOrder.Properties.Resources.ZFB_Face;
            this.picZFB_Face.Location = new System.Drawing.Point(571, 3);
            this.picZFB_Face.Name = "picZFB_Face";
            this.picZFB_Face.Size = new System.Drawing.Size(119, 122);
            this.picZFB_Face.TabIndex = 0;
            this.picZFB_Face.TabStop = false;
            this.picZFB_Face.Visible = false;
            this.picZFB_Face.Click += new System.EventHandler(this.picZFB_Face_Click);
            // 
            // picWX_Face
            // 
            this.picWX_Face.BackColor = System.Drawing.Color.Transparent;
            this.picWX_Face.Image = global::EVMETOR.AutoOrder.Properties.Resources.WX_Face;
            this.picWX_Face.Location = new System.Drawing.Point(429, 3);
            this.picWX_Face.Name = "picWX_Face";
            this.picWX_Face.Size = new System.Drawing.Size(119, 122);
            this.picWX_Face.TabIndex = 1;
            this.picWX_Face.TabStop = false;
            this.picWX_Face.Visible = false;
            this.picWX_Face.Click += new System.EventHandler(this.picWX_Face_Click);
            // 
            // picVipCard
            // 
            this.picVipCard.BackColor = System.Drawing.Color.Transparent;
            this.picVipCard.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_msjvip;
            this.picVipCard.Location = new System.Drawing.Point(287, 3);
            this.picVipCard.Name = "picVipCard";
            this.picVipCard.Size = new System.Drawing.Size(119, 122);
            this.picVipCard.TabIndex = 3;
            this.picVipCard.TabStop = false;
            this.picVipCard.Visible = false;
            this.picVipCard.Click += new System.EventHandler(this.picVipCard_Click);
            // 
            // picWX
            // 
            this.picWX.BackColor = System.Drawing.Color.Transparent;
            this.picWX.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_wx;
            this.picWX.Location = new System.Drawing.Point(145, 3);
            this.picWX.Name = "picWX";
            this.picWX.Size = new System.Drawing.Size(119, 122);
            this.picWX.TabIndex = 1;
            this.picWX.TabStop = false;
            this.picWX.Visible = false;
            this.picWX.Click += new System.EventHandler(this.picWX_Click);
            // 
            // picZFB
            // 
            this.picZFB.BackColor = System.Drawing.Color.Transparent;
            this.picZFB.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_zfb;
            this.picZFB.Location = new System.Drawing.Point(3, 3);
            this.picZFB.Name = "picZFB";
            this.picZFB.Size = new System.Drawing.Size(119, 122);
            this.picZFB.TabIndex = 0;
            this.picZFB.TabStop = false;
            this.picZFB.Visible = false;
            this.picZFB.Click += new System.EventHandler(this.picZFB_Click);
            // 
            // picICCard
            // 
            this.picICCard.BackColor = System.Drawing.Color.Transparent;
            this.picICCard.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_msjcard;
            this.picICCard.Location = new System.Drawing.Point(551, 41);
            this.picICCard.Name = "picICCard";
            this.picICCard.Size = new System.Drawing.Size(119, 122);
            this.picICCard.TabIndex = 7;
            this.picICCard.TabStop = false;
            this.picICCard.Visible = false;
            this.picICCard.Click += new System.EventHandler(this.picVipCard_Click);
            // 
            // picVipCard_Face
            // 
            this.picVipCard_Face.BackColor = System.Drawing.Color.Transparent;
            this.picVipCard_Face.Image = global::EVMETOR.AutoOrder.Properties.Resources.WCT3_Face;
            this.picVipCard_Face.Location = new System.Drawing.Point(409, 41);
            this.picVipCard_Face.Name = "picVipCard_Face";
            this.picVipCard_Face.Size = new System.Drawing.Size(119, 32);
            this.picVipCard_Face.TabIndex = 3;
            this.picVipCard_Face.TabStop = false;
            this.picVipCard_Face.Visible = false;
            this.picVipCard_Face.Click += new System.EventHandler(this.picVipCard_Face_Click);
            // 
            // FrmPaySelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(750, 300);
            this.Controls.Add(this.picICCard);
            this.Controls.Add(this.tlpPay);
            this.Controls.Add(this.paneltitle);
            this.Controls.Add(this.picVipCard_Face);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPaySelect";
            this.Text = "FrmPaySelect";
            this.paneltitle.ResumeLayout(false);
            this.paneltitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.tlpPay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picZFB_Face)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWX_Face)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVipCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZFB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picICCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVipCard_Face)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picZFB;
        private System.Windows.Forms.PictureBox picWX;
        private System.Windows.Forms.PictureBox picVipCard;
        private System.Windows.Forms.Panel paneltitle;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.PictureBox picWX_Face;
        private System.Windows.Forms.PictureBox picZFB_Face;
        private System.Windows.Forms.PictureBox picVipCard_Face;
        private System.Windows.Forms.TableLayoutPanel tlpPay;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.PictureBox picICCard;
    }
}
