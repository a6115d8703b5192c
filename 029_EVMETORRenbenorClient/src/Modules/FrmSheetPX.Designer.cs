namespace EVMETOR.Renbenor.Client.Modules {
    partial class FrmSheetPX {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtValidDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbOrderAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtBranchList2 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.cbInPrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbWsPrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbSalePrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbDcmPrice = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip1 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip2 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip5 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip4 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cbVip3 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(1014, 627);
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.cbVip5);
            this.pnlMasterInfo.Controls.Add(this.cbVip4);
            this.pnlMasterInfo.Controls.Add(this.cbVip3);
            this.pnlMasterInfo.Controls.Add(this.cbVip2);
            this.pnlMasterInfo.Controls.Add(this.cbVip1);
            this.pnlMasterInfo.Controls.Add(this.cbDcmPrice);
            this.pnlMasterInfo.Controls.Add(this.cbSalePrice);
            this.pnlMasterInfo.Controls.Add(this.cbWsPrice);
            this.pnlMasterInfo.Controls.Add(this.cbInPrice);
            this.pnlMasterInfo.Controls.Add(this.ucscBranch);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.ucdtValidDate);
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtBranchList2);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 160);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtBranchList2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucdtValidDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucscBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbInPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbWsPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbSalePrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbDcmPrice, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbVip5, 0);
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(15, 132);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 49;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 26);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 1;
            this.uctlSheetNo.TabStop = false;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(9, 33);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // ucdtValidDate
            // 
            this.ucdtValidDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucdtValidDate.CtlWidth = 120;
            this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
            this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtValidDate.EndDate = false;
            this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtValidDate.IsEnable = true;
            this.ucdtValidDate.Location = new System.Drawing.Point(270, 60);
            this.ucdtValidDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(185, 21);
            this.ucdtValidDate.TabIndex = 4;
            this.ucdtValidDate.Title = "生效日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(77, 128);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 86;
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(550, 64);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "门    店:";
            this.lbOrderAmt.UserProperty = "";
            this.lbOrderAmt.Visible = false;
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 23);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 82;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(736, 49);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 83;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 75);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 84;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 102);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 85;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtBranchList2
            // 
            this.txtBranchList2.Enabled = false;
            this.txtBranchList2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtBranchList2.Location = new System.Drawing.Point(613, 60);
            this.txtBranchList2.Name = "txtBranchList2";
            this.txtBranchList2.Size = new System.Drawing.Size(100, 21);
            this.txtBranchList2.TabIndex = 7;
            this.txtBranchList2.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.txtBranchList2.Visible = false;
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CodeName = null;
            this.ucscBranch.CtlWidth = 100;
            this.ucscBranch.isButtonEnable = false;
            this.ucscBranch.isEnable = false;
            this.ucscBranch.Location = new System.Drawing.Point(12, 58);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucscBranch.ShowName = false;
            this.ucscBranch.Size = new System.Drawing.Size(200, 23);
            this.ucscBranch.TabIndex = 64;
            this.ucscBranch.TabStop = false;
            this.ucscBranch.Title = "分   店:";
            this.ucscBranch.TitleIsVisble = true;
            this.ucscBranch.Value = "";
            // 
            // cbInPrice
            // 
            this.cbInPrice.AutoSize = true;
            this.cbInPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbInPrice.Location = new System.Drawing.Point(78, 87);
            this.cbInPrice.Name = "cbInPrice";
            this.cbInPrice.Size = new System.Drawing.Size(48, 16);
            this.cbInPrice.TabIndex = 65;
            this.cbInPrice.Text = "进价";
            this.cbInPrice.UseVisualStyleBackColor = true;
            this.cbInPrice.CheckedChanged += new System.EventHandler(this.cbInPrice_CheckedChanged);
            // 
            // cbWsPrice
            // 
            this.cbWsPrice.AutoSize = true;
            this.cbWsPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbWsPrice.Location = new System.Drawing.Point(174, 87);
            this.cbWsPrice.Name = "cbWsPrice";
            this.cbWsPrice.Size = new System.Drawing.Size(60, 16);
            this.cbWsPrice.TabIndex = 66;
            this.cbWsPrice.Text = "批发价";
            this.cbWsPrice.UseVisualStyleBackColor = true;
            this.cbWsPrice.CheckedChanged += new System.EventHandler(this.cbWsPrice_CheckedChanged);
            // 
            // cbSalePrice
            // 
            this.cbSalePrice.AutoSize = true;
            this.cbSalePrice.BackColor = System.Drawing.Color.Transparent;
            this.cbSalePrice.Location = new System.Drawing.Point(270, 87);
            this.cbSalePrice.Name = "cbSalePrice";
            this.cbSalePrice.Size = new System.Drawing.Size(60, 16);
            this.cbSalePrice.TabIndex = 67;
            this.cbSalePrice.Text = "零售价";
            this.cbSalePrice.UseVisualStyleBackColor = true;
            this.cbSalePrice.CheckedChanged += new System.EventHandler(this.cbSalePrice_CheckedChanged);
            // 
            // cbDcmPrice
            // 
            this.cbDcmPrice.AutoSize = true;
            this.cbDcmPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbDcmPrice.Location = new System.Drawing.Point(377, 87);
            this.cbDcmPrice.Name = "cbDcmPrice";
            this.cbDcmPrice.Size = new System.Drawing.Size(60, 16);
            this.cbDcmPrice.TabIndex = 68;
            this.cbDcmPrice.Text = "配送价";
            this.cbDcmPrice.UseVisualStyleBackColor = true;
            this.cbDcmPrice.CheckedChanged += new System.EventHandler(this.cbDcmPrice_CheckedChanged);
            // 
            // cbVip1
            // 
            this.cbVip1.AutoSize = true;
            this.cbVip1.BackColor = System.Drawing.Color.Transparent;
            this.cbVip1.Location = new System.Drawing.Point(473, 87);
            this.cbVip1.Name = "cbVip1";
            this.cbVip1.Size = new System.Drawing.Size(66, 16);
            this.cbVip1.TabIndex = 69;
            this.cbVip1.Text = "会员价1";
            this.cbVip1.UseVisualStyleBackColor = true;
            this.cbVip1.CheckedChanged += new System.EventHandler(this.cbVip1_CheckedChanged);
            // 
            // cbVip2
            // 
            this.cbVip2.AutoSize = true;
            this.cbVip2.BackColor = System.Drawing.Color.Transparent;
            this.cbVip2.Location = new System.Drawing.Point(579, 87);
            this.cbVip2.Name = "cbVip2";
            this.cbVip2.Size = new System.Drawing.Size(66, 16);
            this.cbVip2.TabIndex = 70;
            this.cbVip2.Text = "会员价2";
            this.cbVip2.UseVisualStyleBackColor = true;
            this.cbVip2.CheckedChanged += new System.EventHandler(this.cbVip2_CheckedChanged);
            // 
            // cbVip5
            // 
            this.cbVip5.AutoSize = true;
            this.cbVip5.BackColor = System.Drawing.Color.Transparent;
            this.cbVip5.Location = new System.Drawing.Point(270, 107);
            this.cbVip5.Name = "cbVip5";
            this.cbVip5.Size = new System.Drawing.Size(66, 16);
            this.cbVip5.TabIndex = 73;
            this.cbVip5.Text = "会员价5";
            this.cbVip5.UseVisualStyleBackColor = true;
            this.cbVip5.CheckedChanged += new System.EventHandler(this.cbVip5_CheckedChanged);
            // 
            // cbVip4
            // 
            this.cbVip4.AutoSize = true;
            this.cbVip4.BackColor = System.Drawing.Color.Transparent;
            this.cbVip4.Location = new System.Drawing.Point(174, 107);
            this.cbVip4.Name = "cbVip4";
            this.cbVip4.Size = new System.Drawing.Size(66, 16);
            this.cbVip4.TabIndex = 72;
            this.cbVip4.Text = "会员价4";
            this.cbVip4.UseVisualStyleBackColor = true;
            this.cbVip4.CheckedChanged += new System.EventHandler(this.cbVip4_CheckedChanged);
            // 
            // cbVip3
            // 
            this.cbVip3.AutoSize = true;
            this.cbVip3.BackColor = System.Drawing.Color.Transparent;
            this.cbVip3.Location = new System.Drawing.Point(78, 107);
            this.cbVip3.Name = "cbVip3";
            this.cbVip3.Size = new System.Drawing.Size(66, 16);
            this.cbVip3.TabIndex = 71;
            this.cbVip3.Text = "会员价3";
            this.cbVip3.UseVisualStyleBackColor = true;
            this.cbVip3.CheckedChanged += new System.EventHandler(this.cbVip3_CheckedChanged);
            // 
            // FrmSheetPX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetPX";
            this.Text = "商品调价单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtValidDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbOrderAmt;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBranchList2;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscBranch;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip5;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip4;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip3;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip2;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbVip1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbDcmPrice;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbSalePrice;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWsPrice;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbInPrice;
    }
}
