namespace EVMETOR.AutoOrder.UCControl
{
    partial class UCDishSelect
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
            this.panelTop = new System.Windows.Forms.Panel();
            this.picDelete = new System.Windows.Forms.PictureBox();
            this.lbDishName = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelDo = new System.Windows.Forms.Panel();
            this.picMemo = new System.Windows.Forms.PictureBox();
            this.lbMemo = new System.Windows.Forms.Label();
            this.panelAmount = new System.Windows.Forms.Panel();
            this.lbAmount = new System.Windows.Forms.Label();
            this.tlpNum = new System.Windows.Forms.TableLayoutPanel();
            this.txtNum = new System.Windows.Forms.Label();
            this.picAdd = new System.Windows.Forms.PictureBox();
            this.picDes = new System.Windows.Forms.PictureBox();
            this.panel1 = new EVMETOR.Win.Controls.PanelEx(this.components);
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelDo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMemo)).BeginInit();
            this.panelAmount.SuspendLayout();
            this.tlpNum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDes)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.picDelete);
            this.panelTop.Controls.Add(this.lbDishName);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(260, 35);
            this.panelTop.TabIndex = 0;
            // 
            // picDelete
            // 
            this.picDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDelete.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_delete;
            this.picDelete.Location = new System.Drawing.Point(222, 0);
            this.picDelete.Margin = new System.Windows.Forms.Padding(0);
            this.picDelete.Name = "picDelete";
            this.picDelete.Size = new System.Drawing.Size(38, 35);
            this.picDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picDelete.TabIndex = 1;
            this.picDelete.TabStop = false;
            this.picDelete.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // lbDishName
            // 
            this.lbDishName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbDishName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lbDishName.Location = new System.Drawing.Point(0, 0);
            this.lbDishName.Margin = new System.Windows.Forms.Padding(0);
            this.lbDishName.Name = "lbDishName";
            this.lbDishName.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbDishName.Size = new System.Drawing.Size(222, 35);
            this.lbDishName.TabIndex = 0;
            this.lbDishName.Text = "哈尔滨冰纯";
            this.lbDishName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelDo);
            this.panelMain.Controls.Add(this.panelAmount);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 35);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelMain.Size = new System.Drawing.Size(260, 80);
            this.panelMain.TabIndex = 1;
            // 
            // panelDo
            // 
            this.panelDo.Controls.Add(this.picMemo);
            this.panelDo.Controls.Add(this.lbMemo);
            this.panelDo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDo.Location = new System.Drawing.Point(0, 43);
            this.panelDo.Name = "panelDo";
            this.panelDo.Size = new System.Drawing.Size(260, 37);
            this.panelDo.TabIndex = 1;
            // 
            // picMemo
            // 
            this.picMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMemo.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_edit;
            this.picMemo.Location = new System.Drawing.Point(222, 0);
            this.picMemo.Margin = new System.Windows.Forms.Padding(0);
            this.picMemo.Name = "picMemo";
            this.picMemo.Size = new System.Drawing.Size(38, 37);
            this.picMemo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMemo.TabIndex = 3;
            this.picMemo.TabStop = false;
            this.picMemo.Click += new System.EventHandler(this.picMemo_Click);
            // 
            // lbMemo
            // 
            this.lbMemo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbMemo.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo.Location = new System.Drawing.Point(0, 0);
            this.lbMemo.Margin = new System.Windows.Forms.Padding(0);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbMemo.Size = new System.Drawing.Size(222, 37);
            this.lbMemo.TabIndex = 2;
            this.lbMemo.Text = "加冰(1);加果冻(1)(￥1);";
            this.lbMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelAmount
            // 
            this.panelAmount.Controls.Add(this.lbAmount);
            this.panelAmount.Controls.Add(this.tlpNum);
            this.panelAmount.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAmount.Location = new System.Drawing.Point(0, 5);
            this.panelAmount.Name = "panelAmount";
            this.panelAmount.Size = new System.Drawing.Size(260, 38);
            this.panelAmount.TabIndex = 0;
            // 
            // lbAmount
            // 
            this.lbAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmount.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbAmount.Location = new System.Drawing.Point(143, 0);
            this.lbAmount.Margin = new System.Windows.Forms.Padding(0);
            this.lbAmount.Name = "lbAmount";
            this.lbAmount.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.lbAmount.Size = new System.Drawing.Size(117, 38);
            this.lbAmount.TabIndex = 1;
            this.lbAmount.Text = "1001.00";
            this.lbAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpNum
            // 
            this.tlpNum.ColumnCount = 3;
            this.tlpNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpNum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpNum.Controls.Add(this.txtNum, 1, 0);
            this.tlpNum.Controls.Add(this.picAdd, 2, 0);
            this.tlpNum.Controls.Add(this.picDes, 0, 0);
            this.tlpNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.tlpNum.Location = new System.Drawing.Point(0, 0);
            this.tlpNum.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNum.Name = "tlpNum";
            this.tlpNum.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tlpNum.RowCount = 1;
            this.tlpNum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNum.Size = new System.Drawing.Size(143, 38);
            this.tlpNum.TabIndex = 0;
            // 
            // txtNum
            // 
            this.txtNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNum.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.txtNum.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtNum.Location = new System.Drawing.Point(52, 0);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(47, 38);
            this.txtNum.TabIndex = 4;
            this.txtNum.Text = "1";
            this.txtNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picAdd
            // 
            this.picAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAdd.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_add;
            this.picAdd.Location = new System.Drawing.Point(102, 0);
            this.picAdd.Margin = new System.Windows.Forms.Padding(0);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new System.Drawing.Size(41, 38);
            this.picAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAdd.TabIndex = 4;
            this.picAdd.TabStop = false;
            this.picAdd.Click += new System.EventHandler(this.picAdd_Click);
            // 
            // picDes
            // 
            this.picDes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDes.Image = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_decr;
            this.picDes.Location = new System.Drawing.Point(10, 0);
            this.picDes.Margin = new System.Windows.Forms.Padding(0);
            this.picDes.Name = "picDes";
            this.picDes.Size = new System.Drawing.Size(39, 38);
            this.picDes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picDes.TabIndex = 2;
            this.picDes.TabStop = false;
            this.picDes.Click += new System.EventHandler(this.picDes_Click);
            // 
            // panel1
            // 
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Controls.Add(this.panelMain);
            this.panel1.Controls.Add(this.panelTop);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(262, 117);
            this.panel1.TabIndex = 4;
            // 
            // UCDishSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDishSelect";
            this.Size = new System.Drawing.Size(262, 117);
            this.Load += new System.EventHandler(this.UCDishSelect_Load);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDelete)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelDo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMemo)).EndInit();
            this.panelAmount.ResumeLayout(false);
            this.tlpNum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDes)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelAmount;
        private System.Windows.Forms.Panel panelDo;
        private System.Windows.Forms.Label lbDishName;
        private System.Windows.Forms.PictureBox picDelete;
        private System.Windows.Forms.TableLayoutPanel tlpNum;
        private System.Windows.Forms.Label lbAmount;
        private System.Windows.Forms.PictureBox picAdd;
        private System.Windows.Forms.PictureBox picDes;
        private System.Windows.Forms.PictureBox picMemo;
        private System.Windows.Forms.Label lbMemo;
        private System.Windows.Forms.Label txtNum;
        private EVMETOR.Win.Controls.PanelEx panel1;
    }
}
