namespace EVMETOR.AutoOrder.UCControl
{
    partial class UCDishItem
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.tablePic = new System.Windows.Forms.TableLayoutPanel();
            this.lbSelected = new System.Windows.Forms.Label();
            this.pnlDishImg = new System.Windows.Forms.Panel();
            this.picSaleout = new System.Windows.Forms.PictureBox();
            this.picDish = new System.Windows.Forms.PictureBox();
            this.panelLow = new System.Windows.Forms.Panel();
            this.lbPriceAndUnit = new System.Windows.Forms.Label();
            this.lbDishName = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.tablePic.SuspendLayout();
            this.pnlDishImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSaleout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDish)).BeginInit();
            this.panelLow.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.tablePic);
            this.panelMain.Controls.Add(this.panelLow);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(224, 198);
            this.panelMain.TabIndex = 0;
            // 
            // tablePic
            // 
            this.tablePic.BackColor = System.Drawing.Color.Transparent;
            this.tablePic.ColumnCount = 3;
            this.tablePic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tablePic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tablePic.Controls.Add(this.lbSelected, 0, 0);
            this.tablePic.Controls.Add(this.pnlDishImg, 1, 0);
            this.tablePic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePic.Location = new System.Drawing.Point(0, 0);
            this.tablePic.Name = "tablePic";
            this.tablePic.RowCount = 1;
            this.tablePic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tablePic.Size = new System.Drawing.Size(224, 124);
            this.tablePic.TabIndex = 3;
            // 
            // lbSelected
            // 
            this.lbSelected.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lbSelected.ForeColor = System.Drawing.Color.Green;
            this.lbSelected.Location = new System.Drawing.Point(3, 0);
            this.lbSelected.Name = "lbSelected";
            this.lbSelected.Size = new System.Drawing.Size(19, 25);
            this.lbSelected.TabIndex = 2;
            this.lbSelected.Text = "√";
            this.lbSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbSelected.Visible = false;
            // 
            // pnlDishImg
            // 
            this.pnlDishImg.BackColor = System.Drawing.Color.Transparent;
            this.pnlDishImg.Controls.Add(this.picSaleout);
            this.pnlDishImg.Controls.Add(this.picDish);
            this.pnlDishImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDishImg.Location = new System.Drawing.Point(28, 3);
            this.pnlDishImg.Name = "pnlDishImg";
            this.pnlDishImg.Size = new System.Drawing.Size(168, 122);
            this.pnlDishImg.TabIndex = 3;
            // 
            // picSaleout
            // 
            this.picSaleout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picSaleout.BackColor = System.Drawing.Color.Transparent;
            this.picSaleout.Image = global::EVMETOR.AutoOrder.Properties.Resources.saleout;
            this.picSaleout.Location = new System.Drawing.Point(26, 33);
            this.picSaleout.Name = "picSaleout";
            this.picSaleout.Size = new System.Drawing.Size(117, 75);
            this.picSaleout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSaleout.TabIndex = 2;
            this.picSaleout.TabStop = false;
            this.picSaleout.Visible = false;
            // 
            // picDish
            // 
            this.picDish.BackColor = System.Drawing.Color.Transparent;
            this.picDish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDish.Image = global::EVMETOR.AutoOrder.Properties.Resources.defaultDishImage;
            this.picDish.Location = new System.Drawing.Point(0, 0);
            this.picDish.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.picDish.Name = "picDish";
            this.picDish.Padding = new System.Windows.Forms.Padding(10);
            this.picDish.Size = new System.Drawing.Size(168, 122);
            this.picDish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDish.TabIndex = 0;
            this.picDish.TabStop = false;
            this.picDish.Click += new System.EventHandler(this.Frm_Click);
            // 
            // panelLow
            // 
            this.panelLow.Controls.Add(this.lbPriceAndUnit);
            this.panelLow.Controls.Add(this.lbDishName);
            this.panelLow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLow.Location = new System.Drawing.Point(0, 124);
            this.panelLow.Name = "panelLow";
            this.panelLow.Size = new System.Drawing.Size(224, 74);
            this.panelLow.TabIndex = 1;
            // 
            // lbPriceAndUnit
            // 
            this.lbPriceAndUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPriceAndUnit.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPriceAndUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbPriceAndUnit.Location = new System.Drawing.Point(0, 41);
            this.lbPriceAndUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lbPriceAndUnit.Name = "lbPriceAndUnit";
            this.lbPriceAndUnit.Size = new System.Drawing.Size(224, 33);
            this.lbPriceAndUnit.TabIndex = 1;
            this.lbPriceAndUnit.Text = "1200.00/瓶";
            this.lbPriceAndUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbPriceAndUnit.Click += new System.EventHandler(this.Frm_Click);
            // 
            // lbDishName
            // 
            this.lbDishName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbDishName.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDishName.Location = new System.Drawing.Point(0, 0);
            this.lbDishName.Margin = new System.Windows.Forms.Padding(0);
            this.lbDishName.Name = "lbDishName";
            this.lbDishName.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lbDishName.Size = new System.Drawing.Size(224, 41);
            this.lbDishName.TabIndex = 0;
            this.lbDishName.Text = "哈尔滨冰纯";
            this.lbDishName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbDishName.Click += new System.EventHandler(this.Frm_Click);
            // 
            // UCDishItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDishItem";
            this.Size = new System.Drawing.Size(224, 198);
            this.Load += new System.EventHandler(this.UCDishItem_Load);
            this.panelMain.ResumeLayout(false);
            this.tablePic.ResumeLayout(false);
            this.pnlDishImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSaleout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDish)).EndInit();
            this.panelLow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PictureBox picDish;
        private System.Windows.Forms.Panel panelLow;
        private System.Windows.Forms.Label lbDishName;
        private System.Windows.Forms.Label lbPriceAndUnit;
        private System.Windows.Forms.Label lbSelected;
        private System.Windows.Forms.TableLayoutPanel tablePic;
        private System.Windows.Forms.PictureBox picSaleout;
        private System.Windows.Forms.Panel pnlDishImg;
    }
}
