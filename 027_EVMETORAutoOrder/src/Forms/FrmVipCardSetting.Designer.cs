using EVMETOR.AutoOrder.Properties;
using EVMETOR.Client.Common;
using System;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    partial class FrmVipCardSetting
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbPZ = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cb_vip_ic_port = new System.Windows.Forms.ComboBox();
            this.cb_vip_ic_machine = new System.Windows.Forms.ComboBox();
            this.paneltitle = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSave = new EVMETOR.Win.Controls.ButtonForPos();
            this.ckb_vip_verification = new EVMETOR.Win.CheckBoxEdit();
            this.txt_vip_ic_model = new Microsoft.WinControls.Default.TextBoxUC();
            this.txt_vip_ic_password = new Microsoft.WinControls.Default.TextBoxUC();
            this.txt_vip_ic_baud = new Microsoft.WinControls.Default.TextBoxUC();
            this.pbPZ.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.paneltitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // pbPZ
            // 
            this.pbPZ.Controls.Add(this.groupBox2);
            this.pbPZ.Controls.Add(this.label13);
            this.pbPZ.Controls.Add(this.label16);
            this.pbPZ.Controls.Add(this.label15);
            this.pbPZ.Controls.Add(this.label14);
            this.pbPZ.Controls.Add(this.label12);
            this.pbPZ.Controls.Add(this.txt_vip_ic_model);
            this.pbPZ.Controls.Add(this.cb_vip_ic_port);
            this.pbPZ.Controls.Add(this.cb_vip_ic_machine);
            this.pbPZ.Controls.Add(this.txt_vip_ic_password);
            this.pbPZ.Controls.Add(this.txt_vip_ic_baud);
            this.pbPZ.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.pbPZ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.pbPZ.Location = new System.Drawing.Point(22, 69);
            this.pbPZ.Name = "pbPZ";
            this.pbPZ.Size = new System.Drawing.Size(604, 249);
            this.pbPZ.TabIndex = 3;
            this.pbPZ.TabStop = false;
            this.pbPZ.Text = "配置";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.ckb_vip_verification);
            this.groupBox2.Location = new System.Drawing.Point(344, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(242, 194);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "说明";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(19, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(201, 110);
            this.label6.TabIndex = 0;
            this.label6.Text = "【IC卡类型、IC卡波特率、 IC卡读写密码】请到总部【会员系统--会员参数设置--总部卡设置】界面配置！";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(38, 194);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 20);
            this.label13.TabIndex = 31;
            this.label13.Text = " IC卡读写密码：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(70, 108);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 20);
            this.label16.TabIndex = 31;
            this.label16.Text = "IC卡类型：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(55, 71);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 20);
            this.label15.TabIndex = 31;
            this.label15.Text = "读写器接口：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(56, 30);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 20);
            this.label14.TabIndex = 31;
            this.label14.Text = "IC卡读写器：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(56, 149);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(92, 20);
            this.label12.TabIndex = 31;
            this.label12.Text = "IC卡波特率：";
            // 
            // cb_vip_ic_port
            // 
            this.cb_vip_ic_port.ForeColor = System.Drawing.Color.Black;
            this.cb_vip_ic_port.Location = new System.Drawing.Point(154, 70);
            this.cb_vip_ic_port.Name = "cb_vip_ic_port";
            this.cb_vip_ic_port.Size = new System.Drawing.Size(143, 27);
            this.cb_vip_ic_port.TabIndex = 27;
            this.cb_vip_ic_port.Tag = "vip_ic_port";
            // 
            // cb_vip_ic_machine
            // 
            this.cb_vip_ic_machine.ForeColor = System.Drawing.Color.Black;
            this.cb_vip_ic_machine.Location = new System.Drawing.Point(154, 27);
            this.cb_vip_ic_machine.Name = "cb_vip_ic_machine";
            this.cb_vip_ic_machine.Size = new System.Drawing.Size(143, 27);
            this.cb_vip_ic_machine.TabIndex = 19;
            this.cb_vip_ic_machine.Tag = "vip_ic_machine";
            // 
            // paneltitle
            // 
            this.paneltitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.paneltitle.Controls.Add(this.pbClose);
            this.paneltitle.Controls.Add(this.lbTitle);
            this.paneltitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneltitle.Location = new System.Drawing.Point(0, 0);
            this.paneltitle.Name = "paneltitle";
            this.paneltitle.Size = new System.Drawing.Size(638, 35);
            this.paneltitle.TabIndex = 21;
            // 
            // pbClose
            // 
            this.pbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbClose.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.check_close2;
            this.pbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbClose.Location = new System.Drawing.Point(611, 7);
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
            this.lbTitle.Size = new System.Drawing.Size(92, 27);
            this.lbTitle.TabIndex = 3;
            this.lbTitle.Text = "会员参数";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 351);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(638, 48);
            this.pnlBottom.TabIndex = 22;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.CoExist = false;
            this.btnSave.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Text;
            this.btnSave.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnSave.FocusChanged = true;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSave.ImageRenbenor = null;
            this.btnSave.ImageOpen = null;
            this.btnSave.ImagePaddingTop = 0;
            this.btnSave.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ImageTextSpacing = 0;
            this.btnSave.IsBorderShow = false;
            this.btnSave.IsBorderSplit = false;
            this.btnSave.IsDirection = false;
            this.btnSave.IsDrawBorder = false;
            this.btnSave.IsDrawUpLineForUpContent = false;
            this.btnSave.IsGrass = false;
            this.btnSave.IsLocked = false;
            this.btnSave.IsPDTable = false;
            this.btnSave.IsShowLeftDownCorner = false;
            this.btnSave.IsShowLeftUpCorner = false;
            this.btnSave.IsShowMiddleDown = false;
            this.btnSave.IsShowMiddleUp = false;
            this.btnSave.IsShowNum = false;
            this.btnSave.IsShowPrint = false;
            this.btnSave.IsShowRightDownCorner = false;
            this.btnSave.IsShowRightUpCorner = false;
            this.btnSave.IsShowStr = false;
            this.btnSave.IsSumTable = false;
            this.btnSave.LeftDownCornerContent = null;
            this.btnSave.LeftUpCornerContent = null;
            this.btnSave.Location = new System.Drawing.Point(509, 5);
            this.btnSave.MiddleDownContent = null;
            this.btnSave.MiddleUpContent = null;
            this.btnSave.MyFont = new System.Drawing.Font("微软雅黑", 14F);
            this.btnSave.MyForeColor = System.Drawing.Color.Black;
            this.btnSave.MyText = "确定";
            this.btnSave.MyUpTextMenu = false;
            this.btnSave.MyUpTextPos = false;
            this.btnSave.Name = "btnSave";
            this.btnSave.NumValue = null;
            this.btnSave.PDTableText = null;
            this.btnSave.RightDownCornerContent = null;
            this.btnSave.RightUpCornerContent = null;
            this.btnSave.SaleWarnNumber = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btnSave.Selected = false;
            this.btnSave.Size = new System.Drawing.Size(120, 38);
            this.btnSave.SplitColor = System.Drawing.Color.Empty;
            this.btnSave.StrValue = null;
            this.btnSave.TabIndex = 8;
            this.btnSave.TableText = null;
            this.btnSave.TabStop = false;
            this.btnSave.Tag1 = null;
            this.btnSave.Text = "确定";
            this.btnSave.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ckb_vip_verification
            // 
            this.ckb_vip_verification.AutoSize = true;
            this.ckb_vip_verification.BindingName = null;
            this.ckb_vip_verification.Caption = "交易核验微会员身份(预留)";
            this.ckb_vip_verification.Enabled = false;
            this.ckb_vip_verification.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.ckb_vip_verification.ForeColor = System.Drawing.Color.Black;
            this.ckb_vip_verification.Location = new System.Drawing.Point(23, 154);
            this.ckb_vip_verification.Name = "ckb_vip_verification";
            this.ckb_vip_verification.Size = new System.Drawing.Size(192, 24);
            this.ckb_vip_verification.TabIndex = 22;
            this.ckb_vip_verification.Tag = "vip_verification";
            this.ckb_vip_verification.Text = "交易核验微会员身份(预留)";
            this.ckb_vip_verification.UseVisualStyleBackColor = true;
            this.ckb_vip_verification.Value = false;
            this.ckb_vip_verification.Visible = false;
            // 
            // txt_vip_ic_model
            // 
            this.txt_vip_ic_model.BorderColor = System.Drawing.Color.Silver;
            this.txt_vip_ic_model.ClearButtonClickWidth = 40;
            this.txt_vip_ic_model.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txt_vip_ic_model.ClearButtonOffsetX = -12;
            this.txt_vip_ic_model.ClearButtonOffsetY = -1;
            this.txt_vip_ic_model.ClearButtonSize = 12;
            this.txt_vip_ic_model.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txt_vip_ic_model.DecimalPlaces = 0;
            this.txt_vip_ic_model.Enabled = false;
            this.txt_vip_ic_model.ForeColor = System.Drawing.Color.Black;
            this.txt_vip_ic_model.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txt_vip_ic_model.IsAutoModifyEmptyToZero = true;
            this.txt_vip_ic_model.IsInputOnlyInputChinese = false;
            this.txt_vip_ic_model.IsOnlyInputNumeric = false;
            this.txt_vip_ic_model.IsSelectTextWhenEnter = true;
            this.txt_vip_ic_model.IsShowClearButton = false;
            this.txt_vip_ic_model.IsShowZero = false;
            this.txt_vip_ic_model.IsTrimTailZero = false;
            this.txt_vip_ic_model.KeyBoardIcon = null;
            this.txt_vip_ic_model.Location = new System.Drawing.Point(154, 109);
            this.txt_vip_ic_model.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.txt_vip_ic_model.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txt_vip_ic_model.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_vip_ic_model.Name = "txt_vip_ic_model";
            this.txt_vip_ic_model.Padding = new System.Windows.Forms.Padding(2, 7, 3, 7);
            this.txt_vip_ic_model.Radius = 8;
            this.txt_vip_ic_model.ReadOnly = false;
            this.txt_vip_ic_model.Size = new System.Drawing.Size(143, 30);
            this.txt_vip_ic_model.TabIndex = 28;
            this.txt_vip_ic_model.Tag = "vip_ic_model";
            this.txt_vip_ic_model.Tail = null;
            this.txt_vip_ic_model.TailOffsetX = 0;
            this.txt_vip_ic_model.TailOffsetY = 0;
            this.txt_vip_ic_model.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txt_vip_ic_password
            // 
            this.txt_vip_ic_password.BorderColor = System.Drawing.Color.Silver;
            this.txt_vip_ic_password.ClearButtonClickWidth = 40;
            this.txt_vip_ic_password.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txt_vip_ic_password.ClearButtonOffsetX = -12;
            this.txt_vip_ic_password.ClearButtonOffsetY = -1;
            this.txt_vip_ic_password.ClearButtonSize = 12;
            this.txt_vip_ic_password.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txt_vip_ic_password.DecimalPlaces = 0;
            this.txt_vip_ic_password.Enabled = false;
            this.txt_vip_ic_password.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txt_vip_ic_password.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txt_vip_ic_password.IsAutoModifyEmptyToZero = true;
            this.txt_vip_ic_password.IsInputOnlyInputChinese = false;
            this.txt_vip_ic_password.IsOnlyInputNumeric = false;
            this.txt_vip_ic_password.IsSelectTextWhenEnter = true;
            this.txt_vip_ic_password.IsShowClearButton = false;
            this.txt_vip_ic_password.IsShowZero = false;
            this.txt_vip_ic_password.IsTrimTailZero = false;
            this.txt_vip_ic_password.KeyBoardIcon = null;
            this.txt_vip_ic_password.Location = new System.Drawing.Point(154, 193);
            this.txt_vip_ic_password.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_vip_ic_password.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txt_vip_ic_password.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_vip_ic_password.Name = "txt_vip_ic_password";
            this.txt_vip_ic_password.Padding = new System.Windows.Forms.Padding(2, 4, 3, 4);
            this.txt_vip_ic_password.Radius = 8;
            this.txt_vip_ic_password.ReadOnly = false;
            this.txt_vip_ic_password.Size = new System.Drawing.Size(143, 25);
            this.txt_vip_ic_password.TabIndex = 21;
            this.txt_vip_ic_password.Tag = "vip_ic_password";
            this.txt_vip_ic_password.Tail = null;
            this.txt_vip_ic_password.TailOffsetX = 0;
            this.txt_vip_ic_password.TailOffsetY = 0;
            this.txt_vip_ic_password.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txt_vip_ic_baud
            // 
            this.txt_vip_ic_baud.BorderColor = System.Drawing.Color.Silver;
            this.txt_vip_ic_baud.ClearButtonClickWidth = 40;
            this.txt_vip_ic_baud.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txt_vip_ic_baud.ClearButtonOffsetX = -12;
            this.txt_vip_ic_baud.ClearButtonOffsetY = -1;
            this.txt_vip_ic_baud.ClearButtonSize = 12;
            this.txt_vip_ic_baud.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txt_vip_ic_baud.DecimalPlaces = 0;
            this.txt_vip_ic_baud.Enabled = false;
            this.txt_vip_ic_baud.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txt_vip_ic_baud.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txt_vip_ic_baud.IsAutoModifyEmptyToZero = true;
            this.txt_vip_ic_baud.IsInputOnlyInputChinese = false;
            this.txt_vip_ic_baud.IsOnlyInputNumeric = false;
            this.txt_vip_ic_baud.IsSelectTextWhenEnter = true;
            this.txt_vip_ic_baud.IsShowClearButton = false;
            this.txt_vip_ic_baud.IsShowZero = true;
            this.txt_vip_ic_baud.IsTrimTailZero = false;
            this.txt_vip_ic_baud.KeyBoardIcon = null;
            this.txt_vip_ic_baud.Location = new System.Drawing.Point(154, 152);
            this.txt_vip_ic_baud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_vip_ic_baud.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txt_vip_ic_baud.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_vip_ic_baud.Name = "txt_vip_ic_baud";
            this.txt_vip_ic_baud.Padding = new System.Windows.Forms.Padding(2, 4, 3, 4);
            this.txt_vip_ic_baud.Radius = 8;
            this.txt_vip_ic_baud.ReadOnly = false;
            this.txt_vip_ic_baud.Size = new System.Drawing.Size(143, 25);
            this.txt_vip_ic_baud.TabIndex = 20;
            this.txt_vip_ic_baud.Tag = "vip_ic_baud";
            this.txt_vip_ic_baud.Tail = null;
            this.txt_vip_ic_baud.TailOffsetX = 0;
            this.txt_vip_ic_baud.TailOffsetY = 0;
            this.txt_vip_ic_baud.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // FrmVipCardSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(638, 399);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.paneltitle);
            this.Controls.Add(this.pbPZ);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmVipCardSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipCardSetting";
            this.Load += new System.EventHandler(this.FrmVipCardSetting_Load);
            this.pbPZ.ResumeLayout(false);
            this.pbPZ.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.paneltitle.ResumeLayout(false);
            this.paneltitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox pbPZ;
        private System.Windows.Forms.ComboBox cb_vip_ic_port;
        private System.Windows.Forms.ComboBox cb_vip_ic_machine;
        private System.Windows.Forms.Panel paneltitle;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Panel pnlBottom;
        private EVMETOR.Win.Controls.ButtonForPos btnSave;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private Microsoft.WinControls.Default.TextBoxUC txt_vip_ic_password;
        private Microsoft.WinControls.Default.TextBoxUC txt_vip_ic_baud;
        private Microsoft.WinControls.Default.TextBoxUC txt_vip_ic_model;
        private Win.CheckBoxEdit ckb_vip_verification;
    }
}
