using EVMETOR.Renbenor.ExControls;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetCF
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private LabelEx lbSheetNo;
        private TextBoxEx txtComments;
        private LabelEx lbOrderAmt;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private TextBoxEx txtSheetAmt;
        private UControls.UCSearchCodeName ucCardId;
        private UControls.UCSearchCodeName ucOperId;
        private UControls.UCSearchCodeName ucPayway;
        private ButtonEx btnGetIC;
      
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtComments = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbOrderAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtSheetAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucCardId = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucPayway = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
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
            this.pnlMasterInfo.Controls.Add(this.btnGetIC);
            this.pnlMasterInfo.Controls.Add(this.ucPayway);
            this.pnlMasterInfo.Controls.Add(this.ucOperId);
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtSheetAmt);
            this.pnlMasterInfo.Controls.Add(this.txtComments);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.ucCardId);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 137);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtComments, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucPayway, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.btnGetIC, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(9, 112);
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
            this.uctlSheetNo.Location = new System.Drawing.Point(64, 27);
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
            this.lbSheetNo.Location = new System.Drawing.Point(5, 32);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtComments.ByteCount = 60;
            this.txtComments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtComments.Location = new System.Drawing.Point(69, 108);
            this.txtComments.MaxLength = 30;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(635, 21);
            this.txtComments.TabIndex = 6;
            this.txtComments.Tag = "备注";
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(343, 60);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "充值金额:";
            this.lbOrderAmt.UserProperty = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 28);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 7;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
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
            this.uctvOperDate.Location = new System.Drawing.Point(736, 54);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 8;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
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
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 80);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 9;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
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
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 107);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 10;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtSheetAmt
            // 
            this.txtSheetAmt.Enabled = false;
            this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetAmt.Location = new System.Drawing.Point(403, 56);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(300, 21);
            this.txtSheetAmt.TabIndex = 3;
            this.txtSheetAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.MinusAllowedMoney;
            // 
            // ucCardId
            // 
            this.ucCardId.Ctl1Width = 170;
            this.ucCardId.Ctl2Width = 0;
            this.ucCardId.isButtonEnable = true;
            this.ucCardId.IsCancelTxtValueLeave = false;
            this.ucCardId.isEnable = true;
            this.ucCardId.IsValidate = true;
            this.ucCardId.Location = new System.Drawing.Point(6, 55);
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.ObjName = "";
            this.ucCardId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.VipCardAll;
            this.ucCardId.Size = new System.Drawing.Size(270, 23);
            this.ucCardId.TabIndex = 2;
            this.ucCardId.Title = "会 员 ID:";
            this.ucCardId.Value = "";
            // 
            // ucOperId
            // 
            this.ucOperId.Ctl1Width = 100;
            this.ucOperId.Ctl2Width = 110;
            this.ucOperId.isButtonEnable = true;
            this.ucOperId.IsCancelTxtValueLeave = false;
            this.ucOperId.isEnable = true;
            this.ucOperId.IsValidate = false;
            this.ucOperId.Location = new System.Drawing.Point(6, 82);
            this.ucOperId.Name = "ucOperId";
            this.ucOperId.ObjName = "";
            this.ucOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SaleMan;
            this.ucOperId.Size = new System.Drawing.Size(321, 23);
            this.ucOperId.TabIndex = 4;
            this.ucOperId.Title = "营 业 员:";
            this.ucOperId.Value = "";            
            // 
            // ucPayway
            // 
            this.ucPayway.Ctl1Width = 100;
            this.ucPayway.Ctl2Width = 160;
            this.ucPayway.isButtonEnable = true;
            this.ucPayway.IsCancelTxtValueLeave = false;
            this.ucPayway.isEnable = true;
            this.ucPayway.IsValidate = false;
            this.ucPayway.Location = new System.Drawing.Point(340, 81);
            this.ucPayway.Name = "ucPayway";
            this.ucPayway.ObjName = "";
            this.ucPayway.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Payment;
            this.ucPayway.Size = new System.Drawing.Size(370, 23);
            this.ucPayway.TabIndex = 5;
            this.ucPayway.Title = "付款方式:";
            this.ucPayway.Value = "";
            this.ucPayway.Visible = false;
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(279, 55);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 66;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // FrmSheetCF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetCF";
            this.Text = "储值卡项目充值";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSheetCF_KeyDown);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
