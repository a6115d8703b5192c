using EVMETOR.Renbenor.Client.UControls;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.ExControls;
namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetBO
    {
        private System.ComponentModel.IContainer components = null;
        private TextBoxEx txtMemo;
        private LabelEx lbmeno;
        private LabelEx lbSheetNo;
        private UCTextView uctvWorkDate;
        private UCTextView uctvConfirmMan;
        private UCTextView uctvOperDate;
        private UCTextView uctvOperId;
        private UCSearchCodeName ucInBranch;
        private UCTextLine uctlSheetNo;
        private UCSearchCodeName ucConsigner;
        private UCSearchCodeName ucPayWay;
        #region "变量声明"
        EVMETOR.Renbenor.BLL.FMCashMasterBll _fmSheetMasterBll = new EVMETOR.Renbenor.BLL.FMCashMasterBll();
        EVMETOR.Renbenor.BLL.BDPaymentInfoBll _payInfoBll = new EVMETOR.Renbenor.BLL.BDPaymentInfoBll();
        EVMETOR.Renbenor.BLL.BDBaseCodeBll _baseInfoBLL = new EVMETOR.Renbenor.BLL.BDBaseCodeBll();
        System.Collections.Hashtable _htSysVar = new System.Collections.Hashtable();
        #endregion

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
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucInBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucConsigner = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucPayWay = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(ucConsigner);
            this.pnlMasterInfo.Controls.Add(ucPayWay);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucInBranch);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucInBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucPayWay, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtMemo.ByteCount = 100;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(73, 111);
            this.txtMemo.MaxLength = 50;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 112;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(12, 118);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 106;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(19, 35);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 104;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(743, 108);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 102;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(743, 81);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 101;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(743, 55);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 100;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(743, 29);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 99;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // ucInBranch
            // 
            this.ucInBranch.Ctl1Width = 80;
            this.ucInBranch.Ctl2Width = 150;
            this.ucInBranch.isButtonEnable = false;
            this.ucInBranch.IsCancelTxtValueLeave = false;
            this.ucInBranch.isEnable = false;
            this.ucInBranch.IsValidate = false;
            this.ucInBranch.Location = new System.Drawing.Point(10, 55);
            this.ucInBranch.Name = "ucInBranch";
            this.ucInBranch.ObjName = "";
            this.ucInBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.S;
            this.ucInBranch.Size = new System.Drawing.Size(350, 23);
            this.ucInBranch.TabIndex = 98;
            this.ucInBranch.TabStop = false;
            this.ucInBranch.Title = "本 机 构:";
            this.ucInBranch.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(68, 28);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 97;
            this.uctlSheetNo.TabStop = false;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucConsigner
            // 
            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.IsCancelTxtValueLeave = false;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(10, 82);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.M;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 110;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";
            // 
            // ucPayWay
            // 
            this.ucPayWay.Ctl1Width = 80;
            this.ucPayWay.Ctl2Width = 150;
            this.ucPayWay.isButtonEnable = true;
            this.ucPayWay.IsCancelTxtValueLeave = false;
            this.ucPayWay.isEnable = true;
            this.ucPayWay.IsValidate = true;
            this.ucPayWay.Location = new System.Drawing.Point(358, 83);
            this.ucPayWay.Name = "ucPayWay";
            this.ucPayWay.ObjName = "";
            this.ucPayWay.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.V;
            this.ucPayWay.Size = new System.Drawing.Size(350, 23);
            this.ucPayWay.TabIndex = 111;
            this.ucPayWay.Title = "付款方式:";
            this.ucPayWay.Value = "";
            this.ucPayWay.Visible = false;
            // 
            // FrmSheetBO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetBO";
            this.Text = "分店费用单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
