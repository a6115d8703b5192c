namespace EVMETOR.FOOD.Client
{
    partial class FrmChangeDb
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDbName;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lbServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lbDbName;
        private System.Windows.Forms.Label lbPort;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOK;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTest;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPassDefaut;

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
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lbServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lbDbName = new System.Windows.Forms.Label();
            this.lbPort = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTest = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnOK = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPassDefaut = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlFooter
            //
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnTest);
            this.pnlFooter.Location = new System.Drawing.Point(0, 207);
            this.pnlFooter.Size = new System.Drawing.Size(442, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnTest, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.btnPassDefaut);
            this.pnlMain.Controls.Add(this.txtPass);
            this.pnlMain.Controls.Add(this.txtPort);
            this.pnlMain.Controls.Add(this.txtServer);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.txtDbName);
            this.pnlMain.Controls.Add(this.lbServer);
            this.pnlMain.Controls.Add(this.lbDbName);
            this.pnlMain.Controls.Add(this.lbPort);
            this.pnlMain.Size = new System.Drawing.Size(442, 158);
            //
            // btnClose
            //
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Location = new System.Drawing.Point(307, 14);
            this.btnClose.Visible = true;
            //
            // pnlTitle
            //
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(442, 49);
            //
            // lblTitle
            //
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(44, 12);
            this.lblTitle.TabIndex = 113;
            this.lblTitle.Text = "数据库";
            this.lblTitle.UserProperty = "";
            //
            // lblNote
            //
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(12, 27);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.TabIndex = 114;
            this.lblNote.Text = "远程数据库设置";
            this.lblNote.UserProperty = "";
            //
            // txtDbName
            //
            this.txtDbName.Enabled = false;
            this.txtDbName.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtDbName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtDbName.Location = new System.Drawing.Point(144, 112);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(238, 23);
            this.txtDbName.TabIndex = 41;
            this.txtDbName.Text = "isszmv9";
            //
            // txtPort
            //
            this.txtPort.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtPort.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPort.Location = new System.Drawing.Point(144, 51);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(238, 23);
            this.txtPort.TabIndex = 40;
            this.txtPort.Text = "1433";
            //
            // lbServer
            //
            this.lbServer.AutoSize = true;
            this.lbServer.BackColor = System.Drawing.Color.Transparent;
            this.lbServer.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lbServer.Location = new System.Drawing.Point(60, 25);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(91, 14);
            this.lbServer.TabIndex = 44;
            this.lbServer.Text = "服务器地址：";
            //
            // txtServer
            //
            this.txtServer.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtServer.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtServer.Location = new System.Drawing.Point(144, 21);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(238, 23);
            this.txtServer.TabIndex = 39;
            this.txtServer.Text = "127.0.0.1";
            //
            // lbDbName
            //
            this.lbDbName.AutoSize = true;
            this.lbDbName.BackColor = System.Drawing.Color.Transparent;
            this.lbDbName.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lbDbName.Location = new System.Drawing.Point(60, 116);
            this.lbDbName.Name = "lbDbName";
            this.lbDbName.Size = new System.Drawing.Size(91, 14);
            this.lbDbName.TabIndex = 43;
            this.lbDbName.Text = "数据库名称：";
            //
            // lbPort
            //
            this.lbPort.AutoSize = true;
            this.lbPort.BackColor = System.Drawing.Color.Transparent;
            this.lbPort.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lbPort.Location = new System.Drawing.Point(60, 55);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(91, 14);
            this.lbPort.TabIndex = 42;
            this.lbPort.Text = "服务器端口：";
            //
            // txtPass
            //
            this.txtPass.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtPass.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPass.Location = new System.Drawing.Point(144, 82);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(178, 23);
            this.txtPass.TabIndex = 45;
            this.txtPass.UseSystemPasswordChar = true;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label1.Location = new System.Drawing.Point(60, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 46;
            this.label1.Text = "数据库密码：";
            //
            // btnTest
            //
            this.btnTest.ForeColor = System.Drawing.Color.Transparent;
            this.btnTest.Location = new System.Drawing.Point(144, 14);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "测试(&P)";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            //
            // btnOK
            //
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(225, 14);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnPassDefaut
            //
            this.btnPassDefaut.ForeColor = System.Drawing.Color.Transparent;
            this.btnPassDefaut.Location = new System.Drawing.Point(322, 81);
            this.btnPassDefaut.Name = "btnPassDefaut";
            this.btnPassDefaut.Size = new System.Drawing.Size(60, 23);
            this.btnPassDefaut.TabIndex = 48;
            this.btnPassDefaut.Text = "默认密码";
            this.btnPassDefaut.UseVisualStyleBackColor = true;
            this.btnPassDefaut.Click += new System.EventHandler(this.btnPassDefaut_Click);
            //
            // FrmChangeDb
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 256);
            this.Name = "FrmChangeDb";
            this.ShowInTaskbar = true;
            this.Text = "FrmChangeDb";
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
