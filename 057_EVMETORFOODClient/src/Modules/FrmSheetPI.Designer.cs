using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmSheetPI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetPI));
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtValidDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbOrderAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucOrder = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.txtOrderAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucunSupcut = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucclOpertor = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucValid = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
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
            this.pnlMasterInfo.Controls.Add(this.ucValid);
            this.pnlMasterInfo.Controls.Add(this.ucclOpertor);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNo);
            this.pnlMasterInfo.Controls.Add(this.ucOrder);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.ucunSupcut);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.ucdtValidDate);
            this.pnlMasterInfo.Controls.Add(this.lbOrderAmt);
            this.pnlMasterInfo.Controls.Add(this.txtOrderAmt);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 180);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbOrderAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucdtValidDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucunSupcut, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOrder, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucclOpertor, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucValid, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(1014, 69);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Size = new System.Drawing.Size(1014, 24);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(674, 61);
            this.pnlRight.Size = new System.Drawing.Size(323, 366);
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(16, 149);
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
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 1;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(9, 37);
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
            this.ucdtValidDate.Location = new System.Drawing.Point(13, 116);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(185, 26);
            this.ucdtValidDate.TabIndex = 4;
            this.ucdtValidDate.Title = "付款日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(78, 143);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 8;
            // 
            // lbOrderAmt
            // 
            this.lbOrderAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOrderAmt.AutoSize = true;
            this.lbOrderAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbOrderAmt.Location = new System.Drawing.Point(378, 120);
            this.lbOrderAmt.Name = "lbOrderAmt";
            this.lbOrderAmt.Size = new System.Drawing.Size(59, 12);
            this.lbOrderAmt.TabIndex = 56;
            this.lbOrderAmt.Text = "订货金额:";
            this.lbOrderAmt.UserProperty = "";
            this.lbOrderAmt.Visible = false;
            // 
            // ucOrder
            // 
            this.ucOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucOrder.Ctl1Width = 235;
            this.ucOrder.Ctl2Width = 0;
            this.ucOrder.isButtonEnable = true;
            this.ucOrder.isEnable = false;
            this.ucOrder.IsValidate = false;
            this.ucOrder.Location = new System.Drawing.Point(380, 87);
            this.ucOrder.Name = "ucOrder";
            this.ucOrder.ObjName = "";
            this.ucOrder.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucOrder.Result")));
            this.ucOrder.SearchFlag = SearchCodeFlag.PoSheetNo;
            this.ucOrder.Size = new System.Drawing.Size(350, 26);
            this.ucOrder.TabIndex = 6;
            this.ucOrder.Title = "订 单 号:";
            this.ucOrder.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(736, 27);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 60;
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
            this.uctvOperDate.Location = new System.Drawing.Point(736, 53);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 61;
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
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 79);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 62;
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
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 106);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Enabled = false;
            this.txtOrderAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtOrderAmt.Location = new System.Drawing.Point(443, 116);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(100, 21);
            this.txtOrderAmt.TabIndex = 7;
            this.txtOrderAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            this.txtOrderAmt.Visible = false;
            // 
            // ucunSupcut
            // 
            this.ucunSupcut.Ctl1Width = 80;
            this.ucunSupcut.Ctl2Width = 150;
            this.ucunSupcut.isButtonEnable = true;
            this.ucunSupcut.isEnable = true;
            this.ucunSupcut.IsValidate = true;
            this.ucunSupcut.Location = new System.Drawing.Point(15, 58);
            this.ucunSupcut.Name = "ucunSupcut";
            this.ucunSupcut.ObjName = "";
            this.ucunSupcut.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucunSupcut.Result")));
            this.ucunSupcut.SearchFlag = SearchCodeFlag.SupNo;
            this.ucunSupcut.Size = new System.Drawing.Size(350, 23);
            this.ucunSupcut.TabIndex = 2;
            this.ucunSupcut.Title = "供 应 商:";
            this.ucunSupcut.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.Ctl1Width = 80;
            this.ucBranchNo.Ctl2Width = 150;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.IsValidate = false;
            this.ucBranchNo.Location = new System.Drawing.Point(380, 58);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.ObjName = "";
            this.ucBranchNo.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucBranchNo.Result")));
            this.ucBranchNo.SearchFlag = SearchCodeFlag.BranchNo;
            this.ucBranchNo.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNo.TabIndex = 64;
            this.ucBranchNo.Title = "收货分店:";
            this.ucBranchNo.Value = "";
            // 
            // ucclOpertor
            // 
            this.ucclOpertor.Ctl1Width = 80;
            this.ucclOpertor.Ctl2Width = 150;
            this.ucclOpertor.isButtonEnable = true;
            this.ucclOpertor.isEnable = true;
            this.ucclOpertor.IsValidate = true;
            this.ucclOpertor.Location = new System.Drawing.Point(15, 87);
            this.ucclOpertor.Name = "ucclOpertor";
            this.ucclOpertor.ObjName = "";
            this.ucclOpertor.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucclOpertor.Result")));
            this.ucclOpertor.SearchFlag = SearchCodeFlag.Buyer;
            this.ucclOpertor.Size = new System.Drawing.Size(350, 23);
            this.ucclOpertor.TabIndex = 65;
            this.ucclOpertor.Title = "采 购 员:";
            this.ucclOpertor.Value = "";
            // 
            // ucValid
            // 
            this.ucValid.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucValid.CtlWidth = 120;
            this.ucValid.CustomFormat = "yyyy-MM-dd";
            this.ucValid.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucValid.EndDate = false;
            this.ucValid.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucValid.IsEnable = true;
            this.ucValid.Location = new System.Drawing.Point(736, 143);
            this.ucValid.Name = "ucValid";
            this.ucValid.Size = new System.Drawing.Size(185, 26);
            this.ucValid.TabIndex = 66;
            this.ucValid.Title = "有效日期:";
            this.ucValid.Visible = false;
            // 
            // FrmSheetPI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetPI";
            this.Text = "采购收货单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtValidDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbOrderAmt;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucOrder;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOrderAmt;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucunSupcut;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucBranchNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucclOpertor;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucValid;
    }
}
