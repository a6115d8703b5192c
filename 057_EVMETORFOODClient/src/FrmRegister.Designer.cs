namespace EVMETOR.FOOD.Client
{
    partial class FrmRegister
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnEsc;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConn;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPassDefaut;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Label lbServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Label lbDbName;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtDbName;
        private System.Windows.Forms.Label lbBranch;
        private System.Windows.Forms.TextBox txtBranch;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegister));
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbPort = new System.Windows.Forms.Label();
            this.lbDbName = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lbServer = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.lbBranch = new System.Windows.Forms.Label();
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnEsc = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnConn = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.btnPassDefaut = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnEsc);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnConn);
            this.pnlFooter.Location = new System.Drawing.Point(0, 259);
            this.pnlFooter.Size = new System.Drawing.Size(461, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnConn, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnEsc, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnPassDefaut);
            this.pnlMain.Controls.Add(this.txtPass);
            this.pnlMain.Controls.Add(this.lbServer);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.lbPort);
            this.pnlMain.Controls.Add(this.lbDbName);
            this.pnlMain.Controls.Add(this.txtServer);
            this.pnlMain.Controls.Add(this.txtPort);
            this.pnlMain.Controls.Add(this.txtDbName);
            this.pnlMain.Controls.Add(this.lbBranch);
            this.pnlMain.Controls.Add(this.txtBranch);
            this.pnlMain.Size = new System.Drawing.Size(461, 210);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(-78, 12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(461, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(15, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(44, 12);
            this.lblTitle.TabIndex = 115;
            this.lblTitle.Text = "初始化";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(15, 27);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(53, 12);
            this.lblNote.TabIndex = 116;
            this.lblNote.Text = "注册信息";
            this.lblNote.UserProperty = "";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.BackColor = System.Drawing.Color.Transparent;
            this.lbPort.Location = new System.Drawing.Point(65, 73);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(77, 12);
            this.lbPort.TabIndex = 32;
            this.lbPort.Text = "服务器端口：";
            // 
            // lbDbName
            // 
            this.lbDbName.AutoSize = true;
            this.lbDbName.BackColor = System.Drawing.Color.Transparent;
            this.lbDbName.Location = new System.Drawing.Point(65, 129);
            this.lbDbName.Name = "lbDbName";
            this.lbDbName.Size = new System.Drawing.Size(77, 12);
            this.lbDbName.TabIndex = 33;
            this.lbDbName.Text = "数据库名称：";
            // 
            // txtServer
            // 
            this.txtServer.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtServer.Location = new System.Drawing.Point(146, 38);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(238, 21);
            this.txtServer.TabIndex = 1;
            this.txtServer.Text = "127.0.0.1";
            // 
            // lbServer
            // 
            this.lbServer.AutoSize = true;
            this.lbServer.BackColor = System.Drawing.Color.Transparent;
            this.lbServer.Location = new System.Drawing.Point(65, 44);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(77, 12);
            this.lbServer.TabIndex = 38;
            this.lbServer.Text = "服务器地址：";
            // 
            // txtPort
            // 
            this.txtPort.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPort.Location = new System.Drawing.Point(146, 67);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(238, 21);
            this.txtPort.TabIndex = 2;
            this.txtPort.Text = "1433";
            // 
            // txtDbName
            // 
            this.txtDbName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtDbName.Location = new System.Drawing.Point(146, 123);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(238, 21);
            this.txtDbName.TabIndex = 3;
            this.txtDbName.Text = "isszmbalv3";
            // 
            // txtBranch
            // 
            this.txtBranch.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtBranch.Location = new System.Drawing.Point(146, 150);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(238, 21);
            this.txtBranch.TabIndex = 4;
            // 
            // lbBranch
            // 
            this.lbBranch.AutoSize = true;
            this.lbBranch.BackColor = System.Drawing.Color.Transparent;
            this.lbBranch.Location = new System.Drawing.Point(47, 155);
            this.lbBranch.Name = "lbBranch";
            this.lbBranch.Size = new System.Drawing.Size(95, 12);
            this.lbBranch.TabIndex = 42;
            this.lbBranch.Text = "分店/仓库编码：";
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(227, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确认(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(309, 12);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 23);
            this.btnEsc.TabIndex = 7;
            this.btnEsc.Text = "退出";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnConn
            // 
            this.btnConn.ForeColor = System.Drawing.Color.Transparent;
            this.btnConn.Location = new System.Drawing.Point(145, 12);
            this.btnConn.Name = "btnConn";
            this.btnConn.Size = new System.Drawing.Size(75, 23);
            this.btnConn.TabIndex = 5;
            this.btnConn.Text = "连接(&C)";
            this.btnConn.UseVisualStyleBackColor = true;
            this.btnConn.Click += new System.EventHandler(this.btnConn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(65, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 46;
            this.label1.Text = "数据库密码：";
            // 
            // txtPass
            // 
            this.txtPass.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPass.Location = new System.Drawing.Point(146, 94);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(175, 21);
            this.txtPass.TabIndex = 45;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // btnPassDefaut
            // 
            this.btnPassDefaut.ForeColor = System.Drawing.Color.Transparent;
            this.btnPassDefaut.Location = new System.Drawing.Point(324, 93);
            this.btnPassDefaut.Name = "btnPassDefaut";
            this.btnPassDefaut.Size = new System.Drawing.Size(60, 23);
            this.btnPassDefaut.TabIndex = 47;
            this.btnPassDefaut.Text = "默认密码";
            this.btnPassDefaut.UseVisualStyleBackColor = true;
            this.btnPassDefaut.Click += new System.EventHandler(this.btnPassDefaut_Click);
            // 
            // FrmRegister
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(461, 308);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRegister";
            this.ShowInTaskbar = true;
            this.Text = "注册";
            this.Load += new System.EventHandler(this.FrmRegister_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
