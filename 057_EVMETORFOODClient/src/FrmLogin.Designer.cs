namespace EVMETOR.FOOD.Client
{
    partial class FrmLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.plBack = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.plLogin = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lbType = new System.Windows.Forms.Label();
            this.plF1 = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.picNum0 = new System.Windows.Forms.PictureBox();
            this.picNumReset = new System.Windows.Forms.PictureBox();
            this.picNumBack = new System.Windows.Forms.PictureBox();
            this.picNum7 = new System.Windows.Forms.PictureBox();
            this.picNum5 = new System.Windows.Forms.PictureBox();
            this.picNum3 = new System.Windows.Forms.PictureBox();
            this.picNum8 = new System.Windows.Forms.PictureBox();
            this.picNum6 = new System.Windows.Forms.PictureBox();
            this.picNum2 = new System.Windows.Forms.PictureBox();
            this.picNum9 = new System.Windows.Forms.PictureBox();
            this.picNumExist = new System.Windows.Forms.PictureBox();
            this.picNum1 = new System.Windows.Forms.PictureBox();
            this.picNum4 = new System.Windows.Forms.PictureBox();
            this.picNumLogin = new System.Windows.Forms.PictureBox();
            this.plBack.SuspendLayout();
            this.plLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plF1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumLogin)).BeginInit();
            this.SuspendLayout();
            //
            // plBack
            //
            this.plBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(181)))), ((int)(((byte)(70)))));
            this.plBack.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.bg;
            this.plBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.plBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plBack.BorderType = System.Windows.Forms.DockStyle.None;
            this.plBack.Controls.Add(this.plLogin);
            this.plBack.Location = new System.Drawing.Point(12, 12);
            this.plBack.Margin = new System.Windows.Forms.Padding(0);
            this.plBack.Name = "plBack";
            this.plBack.Size = new System.Drawing.Size(1600, 900);
            this.plBack.TabIndex = 2;
            //
            // plLogin
            //
            this.plLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(224)))), ((int)(((byte)(207)))));
            this.plLogin.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.login1024;
            this.plLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.plLogin.Controls.Add(this.lbType);
            this.plLogin.Controls.Add(this.plF1);
            this.plLogin.Controls.Add(this.txtPwd);
            this.plLogin.Controls.Add(this.txtUser);
            this.plLogin.Controls.Add(this.picNum0);
            this.plLogin.Controls.Add(this.picNumReset);
            this.plLogin.Controls.Add(this.picNumBack);
            this.plLogin.Controls.Add(this.picNum7);
            this.plLogin.Controls.Add(this.picNum5);
            this.plLogin.Controls.Add(this.picNum3);
            this.plLogin.Controls.Add(this.picNum8);
            this.plLogin.Controls.Add(this.picNum6);
            this.plLogin.Controls.Add(this.picNum2);
            this.plLogin.Controls.Add(this.picNum9);
            this.plLogin.Controls.Add(this.picNumExist);
            this.plLogin.Controls.Add(this.picNum1);
            this.plLogin.Controls.Add(this.picNum4);
            this.plLogin.Controls.Add(this.picNumLogin);
            this.plLogin.Location = new System.Drawing.Point(170, 65);
            this.plLogin.Margin = new System.Windows.Forms.Padding(0);
            this.plLogin.Name = "plLogin";
            this.plLogin.Size = new System.Drawing.Size(1024, 768);
            this.plLogin.TabIndex = 1;
            //
            // lbType
            //
            this.lbType.AutoSize = true;
            this.lbType.BackColor = System.Drawing.Color.Transparent;
            this.lbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbType.ForeColor = System.Drawing.Color.White;
            this.lbType.Location = new System.Drawing.Point(309, 76);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(75, 33);
            this.lbType.TabIndex = 36;
            this.lbType.Text = "专版";
            //
            // plF1
            //
            this.plF1.BackColor = System.Drawing.Color.Transparent;
            this.plF1.Image = ((System.Drawing.Image)(resources.GetObject("plF1.Image")));
            this.plF1.Location = new System.Drawing.Point(816, 643);
            this.plF1.Name = "plF1";
            this.plF1.Size = new System.Drawing.Size(168, 35);
            this.plF1.TabIndex = 35;
            this.plF1.TabStop = false;
            this.plF1.Click += new System.EventHandler(this.plF1_Click);
            //
            // txtPwd
            //
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Font = new System.Drawing.Font("宋体", 18F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPwd.Location = new System.Drawing.Point(316, 313);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.MaxLength = 10;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(209, 28);
            this.txtPwd.TabIndex = 29;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            //
            // txtUser
            //
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("宋体", 18F);
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUser.Location = new System.Drawing.Point(316, 250);
            this.txtUser.Margin = new System.Windows.Forms.Padding(0);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(209, 28);
            this.txtUser.TabIndex = 28;
            this.txtUser.Enter += new System.EventHandler(this.txtUser_Enter);
            //
            // picNum0
            //
            this.picNum0.BackColor = System.Drawing.Color.Transparent;
            this.picNum0.Location = new System.Drawing.Point(667, 448);
            this.picNum0.Margin = new System.Windows.Forms.Padding(0);
            this.picNum0.Name = "picNum0";
            this.picNum0.Size = new System.Drawing.Size(93, 65);
            this.picNum0.TabIndex = 23;
            this.picNum0.TabStop = false;
            this.picNum0.Tag = "0";
            this.picNum0.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNumReset
            //
            this.picNumReset.BackColor = System.Drawing.Color.Transparent;
            this.picNumReset.Location = new System.Drawing.Point(764, 448);
            this.picNumReset.Margin = new System.Windows.Forms.Padding(0);
            this.picNumReset.Name = "picNumReset";
            this.picNumReset.Size = new System.Drawing.Size(93, 65);
            this.picNumReset.TabIndex = 24;
            this.picNumReset.TabStop = false;
            this.picNumReset.Tag = "reset";
            this.picNumReset.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNumBack
            //
            this.picNumBack.BackColor = System.Drawing.Color.Transparent;
            this.picNumBack.Location = new System.Drawing.Point(566, 448);
            this.picNumBack.Margin = new System.Windows.Forms.Padding(0);
            this.picNumBack.Name = "picNumBack";
            this.picNumBack.Size = new System.Drawing.Size(93, 65);
            this.picNumBack.TabIndex = 22;
            this.picNumBack.TabStop = false;
            this.picNumBack.Tag = "back";
            this.picNumBack.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum7
            //
            this.picNum7.BackColor = System.Drawing.Color.Transparent;
            this.picNum7.Location = new System.Drawing.Point(566, 230);
            this.picNum7.Margin = new System.Windows.Forms.Padding(0);
            this.picNum7.Name = "picNum7";
            this.picNum7.Size = new System.Drawing.Size(93, 65);
            this.picNum7.TabIndex = 15;
            this.picNum7.TabStop = false;
            this.picNum7.Tag = "7";
            this.picNum7.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum5
            //
            this.picNum5.BackColor = System.Drawing.Color.Transparent;
            this.picNum5.Location = new System.Drawing.Point(667, 302);
            this.picNum5.Margin = new System.Windows.Forms.Padding(0);
            this.picNum5.Name = "picNum5";
            this.picNum5.Size = new System.Drawing.Size(93, 65);
            this.picNum5.TabIndex = 26;
            this.picNum5.TabStop = false;
            this.picNum5.Tag = "5";
            this.picNum5.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum3
            //
            this.picNum3.BackColor = System.Drawing.Color.Transparent;
            this.picNum3.Location = new System.Drawing.Point(764, 376);
            this.picNum3.Margin = new System.Windows.Forms.Padding(0);
            this.picNum3.Name = "picNum3";
            this.picNum3.Size = new System.Drawing.Size(93, 65);
            this.picNum3.TabIndex = 21;
            this.picNum3.TabStop = false;
            this.picNum3.Tag = "3";
            this.picNum3.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum8
            //
            this.picNum8.BackColor = System.Drawing.Color.Transparent;
            this.picNum8.Location = new System.Drawing.Point(667, 230);
            this.picNum8.Margin = new System.Windows.Forms.Padding(0);
            this.picNum8.Name = "picNum8";
            this.picNum8.Size = new System.Drawing.Size(93, 65);
            this.picNum8.TabIndex = 16;
            this.picNum8.TabStop = false;
            this.picNum8.Tag = "8";
            this.picNum8.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum6
            //
            this.picNum6.BackColor = System.Drawing.Color.Transparent;
            this.picNum6.Location = new System.Drawing.Point(764, 302);
            this.picNum6.Margin = new System.Windows.Forms.Padding(0);
            this.picNum6.Name = "picNum6";
            this.picNum6.Size = new System.Drawing.Size(93, 65);
            this.picNum6.TabIndex = 25;
            this.picNum6.TabStop = false;
            this.picNum6.Tag = "6";
            this.picNum6.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum2
            //
            this.picNum2.BackColor = System.Drawing.Color.Transparent;
            this.picNum2.Location = new System.Drawing.Point(667, 376);
            this.picNum2.Margin = new System.Windows.Forms.Padding(0);
            this.picNum2.Name = "picNum2";
            this.picNum2.Size = new System.Drawing.Size(93, 65);
            this.picNum2.TabIndex = 20;
            this.picNum2.TabStop = false;
            this.picNum2.Tag = "2";
            this.picNum2.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum9
            //
            this.picNum9.BackColor = System.Drawing.Color.Transparent;
            this.picNum9.Location = new System.Drawing.Point(764, 230);
            this.picNum9.Margin = new System.Windows.Forms.Padding(0);
            this.picNum9.Name = "picNum9";
            this.picNum9.Size = new System.Drawing.Size(93, 65);
            this.picNum9.TabIndex = 17;
            this.picNum9.TabStop = false;
            this.picNum9.Tag = "9";
            this.picNum9.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNumExist
            //
            this.picNumExist.BackColor = System.Drawing.Color.Transparent;
            this.picNumExist.Location = new System.Drawing.Point(429, 447);
            this.picNumExist.Margin = new System.Windows.Forms.Padding(0);
            this.picNumExist.Name = "picNumExist";
            this.picNumExist.Size = new System.Drawing.Size(102, 65);
            this.picNumExist.TabIndex = 33;
            this.picNumExist.TabStop = false;
            this.picNumExist.Tag = "exist";
            this.picNumExist.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum1
            //
            this.picNum1.BackColor = System.Drawing.Color.Transparent;
            this.picNum1.Location = new System.Drawing.Point(566, 376);
            this.picNum1.Margin = new System.Windows.Forms.Padding(0);
            this.picNum1.Name = "picNum1";
            this.picNum1.Size = new System.Drawing.Size(93, 65);
            this.picNum1.TabIndex = 19;
            this.picNum1.TabStop = false;
            this.picNum1.Tag = "1";
            this.picNum1.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNum4
            //
            this.picNum4.BackColor = System.Drawing.Color.Transparent;
            this.picNum4.Location = new System.Drawing.Point(566, 302);
            this.picNum4.Margin = new System.Windows.Forms.Padding(0);
            this.picNum4.Name = "picNum4";
            this.picNum4.Size = new System.Drawing.Size(93, 65);
            this.picNum4.TabIndex = 18;
            this.picNum4.TabStop = false;
            this.picNum4.Tag = "4";
            this.picNum4.Click += new System.EventHandler(this.picNum_Click);
            //
            // picNumLogin
            //
            this.picNumLogin.BackColor = System.Drawing.Color.Transparent;
            this.picNumLogin.Location = new System.Drawing.Point(314, 447);
            this.picNumLogin.Margin = new System.Windows.Forms.Padding(0);
            this.picNumLogin.Name = "picNumLogin";
            this.picNumLogin.Size = new System.Drawing.Size(102, 65);
            this.picNumLogin.TabIndex = 32;
            this.picNumLogin.TabStop = false;
            this.picNumLogin.Tag = "login";
            this.picNumLogin.Click += new System.EventHandler(this.picNum_Click);
            //
            // FrmLogin
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(181)))), ((int)(((byte)(70)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1044, 762);
            this.ControlBox = false;
            this.Controls.Add(this.plBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLogin_KeyDown);
            this.plBack.ResumeLayout(false);
            this.plLogin.ResumeLayout(false);
            this.plLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plF1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNumLogin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelEx plLogin;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.PictureBox picNum0;
        private System.Windows.Forms.PictureBox picNumReset;
        private System.Windows.Forms.PictureBox picNumBack;
        private System.Windows.Forms.PictureBox picNum7;
        private System.Windows.Forms.PictureBox picNum5;
        private System.Windows.Forms.PictureBox picNum3;
        private System.Windows.Forms.PictureBox picNum8;
        private System.Windows.Forms.PictureBox picNum6;
        private System.Windows.Forms.PictureBox picNum2;
        private System.Windows.Forms.PictureBox picNum9;
        private System.Windows.Forms.PictureBox picNumExist;
        private System.Windows.Forms.PictureBox picNum1;
        private System.Windows.Forms.PictureBox picNum4;
        private System.Windows.Forms.PictureBox picNumLogin;
        private EVMETOR.Renbenor.ExControls.PanelEx plBack;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx plF1;
        private System.Windows.Forms.Label lbType;
    }
}
