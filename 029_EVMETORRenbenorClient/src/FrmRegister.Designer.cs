using EVMETOR.Renbenor.ExControls;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
namespace EVMETOR.Renbenor.Client
{
    partial class FrmRegister
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region  组件设计器生成的代码

        /// <summary>
        /// 释放资源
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegister));
            this.lblTitle = new LabelEx(this.components);
            this.lblNote = new LabelEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnEsc = new ButtonEx(this.components);
            this.btnConn = new ButtonEx(this.components);
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageFirstServer = new System.Windows.Forms.TabPage();
            this.btnPassDefaut = new ButtonEx(this.components);
            this.txtPass = new System.Windows.Forms.TextBox();
            this.lbServer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbPort = new System.Windows.Forms.Label();
            this.lbDbName = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.lbBranch = new System.Windows.Forms.Label();
            this.tabPageTransferSecond = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdoTransfer = new System.Windows.Forms.RadioButton();
            this.rdoDefalut = new System.Windows.Forms.RadioButton();
            this.btnPrevious = new ButtonEx(this.components);
            this.btnNext = new ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPageFirstServer.SuspendLayout();
            this.tabPageTransferSecond.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnNext);
            this.pnlFooter.Controls.Add(this.btnPrevious);
            this.pnlFooter.Controls.Add(this.btnEsc);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnConn);
            this.pnlFooter.Location = new System.Drawing.Point(0, 305);
            this.pnlFooter.Size = new System.Drawing.Size(546, 46);
            this.pnlFooter.Controls.SetChildIndex(this.btnConn, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnEsc, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPrevious, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnNext, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabMain);
            this.pnlMain.Size = new System.Drawing.Size(546, 256);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(36, 12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(546, 49);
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
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(375, 12);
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
            this.btnEsc.Location = new System.Drawing.Point(457, 12);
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
            this.btnConn.Location = new System.Drawing.Point(291, 12);
            this.btnConn.Name = "btnConn";
            this.btnConn.Size = new System.Drawing.Size(75, 23);
            this.btnConn.TabIndex = 5;
            this.btnConn.Text = "连接(&C)";
            this.btnConn.UseVisualStyleBackColor = true;
            this.btnConn.Click += new System.EventHandler(this.btnConn_Click);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageFirstServer);
            this.tabMain.Controls.Add(this.tabPageTransferSecond);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(546, 256);
            this.tabMain.TabIndex = 48;
            // 
            // tabPageFirstServer
            // 
            this.tabPageFirstServer.Controls.Add(this.btnPassDefaut);
            this.tabPageFirstServer.Controls.Add(this.txtPass);
            this.tabPageFirstServer.Controls.Add(this.lbServer);
            this.tabPageFirstServer.Controls.Add(this.label1);
            this.tabPageFirstServer.Controls.Add(this.lbPort);
            this.tabPageFirstServer.Controls.Add(this.lbDbName);
            this.tabPageFirstServer.Controls.Add(this.txtServer);
            this.tabPageFirstServer.Controls.Add(this.txtPort);
            this.tabPageFirstServer.Controls.Add(this.txtDbName);
            this.tabPageFirstServer.Controls.Add(this.txtBranch);
            this.tabPageFirstServer.Controls.Add(this.lbBranch);
            this.tabPageFirstServer.Location = new System.Drawing.Point(4, 22);
            this.tabPageFirstServer.Name = "tabPageFirstServer";
            this.tabPageFirstServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFirstServer.Size = new System.Drawing.Size(538, 230);
            this.tabPageFirstServer.TabIndex = 0;
            this.tabPageFirstServer.Text = "初始化-服务器设置";
            this.tabPageFirstServer.UseVisualStyleBackColor = true;
            // 
            // btnPassDefaut
            // 
            this.btnPassDefaut.ForeColor = System.Drawing.Color.Transparent;
            this.btnPassDefaut.Location = new System.Drawing.Point(348, 92);
            this.btnPassDefaut.Name = "btnPassDefaut";
            this.btnPassDefaut.Size = new System.Drawing.Size(60, 23);
            this.btnPassDefaut.TabIndex = 58;
            this.btnPassDefaut.Text = "默认密码";
            this.btnPassDefaut.UseVisualStyleBackColor = true;
            // 
            // txtPass
            // 
            this.txtPass.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPass.Location = new System.Drawing.Point(170, 93);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(175, 21);
            this.txtPass.TabIndex = 56;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // lbServer
            // 
            this.lbServer.AutoSize = true;
            this.lbServer.BackColor = System.Drawing.Color.Transparent;
            this.lbServer.Location = new System.Drawing.Point(90, 43);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(77, 12);
            this.lbServer.TabIndex = 54;
            this.lbServer.Text = "服务器地址：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(90, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 57;
            this.label1.Text = "数据库密码：";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.BackColor = System.Drawing.Color.Transparent;
            this.lbPort.Location = new System.Drawing.Point(90, 72);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(77, 12);
            this.lbPort.TabIndex = 52;
            this.lbPort.Text = "服务器端口：";
            // 
            // lbDbName
            // 
            this.lbDbName.AutoSize = true;
            this.lbDbName.BackColor = System.Drawing.Color.Transparent;
            this.lbDbName.Location = new System.Drawing.Point(90, 128);
            this.lbDbName.Name = "lbDbName";
            this.lbDbName.Size = new System.Drawing.Size(77, 12);
            this.lbDbName.TabIndex = 53;
            this.lbDbName.Text = "数据库名称：";
            // 
            // txtServer
            // 
            this.txtServer.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtServer.Location = new System.Drawing.Point(170, 37);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(238, 21);
            this.txtServer.TabIndex = 48;
            this.txtServer.Text = "127.0.0.1";
            // 
            // txtPort
            // 
            this.txtPort.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPort.Location = new System.Drawing.Point(170, 66);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(238, 21);
            this.txtPort.TabIndex = 49;
            this.txtPort.Text = "1433";
            // 
            // txtDbName
            // 
            this.txtDbName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtDbName.Location = new System.Drawing.Point(170, 122);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(238, 21);
            this.txtDbName.TabIndex = 50;
            this.txtDbName.Text = "issbakev9";
            // 
            // txtBranch
            // 
            this.txtBranch.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtBranch.Location = new System.Drawing.Point(170, 149);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(238, 21);
            this.txtBranch.TabIndex = 51;
            // 
            // lbBranch
            // 
            this.lbBranch.AutoSize = true;
            this.lbBranch.BackColor = System.Drawing.Color.Transparent;
            this.lbBranch.Location = new System.Drawing.Point(72, 154);
            this.lbBranch.Name = "lbBranch";
            this.lbBranch.Size = new System.Drawing.Size(95, 12);
            this.lbBranch.TabIndex = 55;
            this.lbBranch.Text = "分店/仓库编码：";
            // 
            // tabPageTransferSecond
            // 
            this.tabPageTransferSecond.Controls.Add(this.groupBox1);
            this.tabPageTransferSecond.Location = new System.Drawing.Point(4, 22);
            this.tabPageTransferSecond.Name = "tabPageTransferSecond";
            this.tabPageTransferSecond.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTransferSecond.Size = new System.Drawing.Size(538, 230);
            this.tabPageTransferSecond.TabIndex = 1;
            this.tabPageTransferSecond.Text = "初始化-POS数据模式设置";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.rdoTransfer);
            this.groupBox1.Controls.Add(this.rdoDefalut);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(532, 224);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选项";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(302, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(213, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "请默认选择[实时销售模式]";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(10, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(515, 90);
            this.label2.TabIndex = 2;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // rdoTransfer
            // 
            this.rdoTransfer.AutoSize = true;
            this.rdoTransfer.Location = new System.Drawing.Point(72, 79);
            this.rdoTransfer.Name = "rdoTransfer";
            this.rdoTransfer.Size = new System.Drawing.Size(203, 16);
            this.rdoTransfer.TabIndex = 1;
            this.rdoTransfer.Text = "数据传输服务模式(忽略网络状态)";
            this.rdoTransfer.UseVisualStyleBackColor = true;
            // 
            // rdoDefalut
            // 
            this.rdoDefalut.AutoSize = true;
            this.rdoDefalut.Checked = true;
            this.rdoDefalut.Location = new System.Drawing.Point(72, 38);
            this.rdoDefalut.Name = "rdoDefalut";
            this.rdoDefalut.Size = new System.Drawing.Size(155, 16);
            this.rdoDefalut.TabIndex = 0;
            this.rdoDefalut.TabStop = true;
            this.rdoDefalut.Text = "实时销售模式(默认模式)";
            this.rdoDefalut.UseVisualStyleBackColor = true;
            // 
            // btnPrevious
            // 
            this.btnPrevious.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrevious.Location = new System.Drawing.Point(126, 12);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 8;
            this.btnPrevious.Text = "上一步(&P)";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Visible = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.ForeColor = System.Drawing.Color.Transparent;
            this.btnNext.Location = new System.Drawing.Point(208, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "下一步(&N)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // FrmRegister
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(546, 351);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRegister";
            this.ShowInTaskbar = true;
            this.Text = "注册";
            this.Load += new System.EventHandler(this.FrmRegister_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabPageFirstServer.ResumeLayout(false);
            this.tabPageFirstServer.PerformLayout();
            this.tabPageTransferSecond.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ButtonEx btnEsc;
        private ButtonEx btnOK;
        private ButtonEx btnConn;
        private LabelEx lblTitle;
        private LabelEx lblNote;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPageFirstServer;
        private System.Windows.Forms.TabPage tabPageTransferSecond;
        private ButtonEx btnNext;
        private ButtonEx btnPrevious;
        private ButtonEx btnPassDefaut;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Label lbServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Label lbDbName;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtDbName;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.Label lbBranch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoTransfer;
        private System.Windows.Forms.RadioButton rdoDefalut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
