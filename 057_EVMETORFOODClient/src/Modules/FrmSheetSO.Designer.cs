using EVMETOR.Renbenor.ExControls;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;

namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmSheetSO
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        
        
        private System.ComponentModel.IContainer components = null;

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
            this.lbmeno = new LabelEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.lbSheetNo = new LabelEx(this.components);
            this.ucdtValidDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtMemo = new TextBoxEx(this.components);
            this.ucOrder = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucunSupcut = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucOpertor = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucPayway = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.txtSheetAmt = new TextBoxEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.textBoxEx2 = new TextBoxEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.textBoxEx3 = new TextBoxEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            this.textBoxEx4 = new TextBoxEx(this.components);
            this.labelEx4 = new LabelEx(this.components);
            this.textBoxEx5 = new TextBoxEx(this.components);
            this.textBoxEx6 = new TextBoxEx(this.components);
            this.txtRcAmt = new TextBoxEx(this.components);
            this.labelEx5 = new LabelEx(this.components);
            this.labelEx6 = new LabelEx(this.components);
            this.labelEx7 = new LabelEx(this.components);
            this.ucSaleWay = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.textBoxEx8 = new TextBoxEx(this.components);
            this.labelEx8 = new LabelEx(this.components);
            this.ucRate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.btnRate = new ButtonEx(this.components);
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
            this.pnlMasterInfo.Controls.Add(this.btnRate);
            this.pnlMasterInfo.Controls.Add(this.ucRate);
            this.pnlMasterInfo.Controls.Add(this.ucSaleWay);
            this.pnlMasterInfo.Controls.Add(this.labelEx8);
            this.pnlMasterInfo.Controls.Add(this.labelEx4);
            this.pnlMasterInfo.Controls.Add(this.labelEx7);
            this.pnlMasterInfo.Controls.Add(this.labelEx3);
            this.pnlMasterInfo.Controls.Add(this.labelEx6);
            this.pnlMasterInfo.Controls.Add(this.labelEx2);
            this.pnlMasterInfo.Controls.Add(this.labelEx5);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.Add(this.textBoxEx8);
            this.pnlMasterInfo.Controls.Add(this.textBoxEx4);
            this.pnlMasterInfo.Controls.Add(this.txtRcAmt);
            this.pnlMasterInfo.Controls.Add(this.textBoxEx3);
            this.pnlMasterInfo.Controls.Add(this.textBoxEx6);
            this.pnlMasterInfo.Controls.Add(this.textBoxEx5);
            this.pnlMasterInfo.Controls.Add(this.textBoxEx2);
            this.pnlMasterInfo.Controls.Add(this.txtSheetAmt);
            this.pnlMasterInfo.Controls.Add(this.ucPayway);
            this.pnlMasterInfo.Controls.Add(this.ucOpertor);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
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
            this.pnlMasterInfo.Controls.Add(this.ucOrder);
            this.pnlMasterInfo.Size = new System.Drawing.Size(998, 225);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOrder, 0);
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
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucOpertor, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucPayway, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.textBoxEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.textBoxEx5, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.textBoxEx6, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.textBoxEx3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtRcAmt, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.textBoxEx4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.textBoxEx8, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx5, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx6, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx7, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx4, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx8, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSaleWay, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucRate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.btnRate, 0);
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
            this.lbmeno.Location = new System.Drawing.Point(9, 143);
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
            this.uctlSheetNo.Location = new System.Drawing.Point(63, 26);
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
            this.lbSheetNo.Location = new System.Drawing.Point(4, 36);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(65, 12);
            this.lbSheetNo.TabIndex = 43;
            this.lbSheetNo.Text = "单 据 号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // ucdtValidDate
            // 
            this.ucdtValidDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucdtValidDate.CtlWidth = 115;
            this.ucdtValidDate.CustomFormat = "yyyy-MM-dd";
            this.ucdtValidDate.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtValidDate.EndDate = false;
            this.ucdtValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtValidDate.IsEnable = true;
            this.ucdtValidDate.Location = new System.Drawing.Point(524, 51);
            this.ucdtValidDate.Name = "ucdtValidDate";
            this.ucdtValidDate.Size = new System.Drawing.Size(180, 23);
            this.ucdtValidDate.TabIndex = 4;
            this.ucdtValidDate.Title = "付款日期:";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(69, 138);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 8;
            // 
            // ucOrder
            // 
            this.ucOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ucOrder.Ctl1Width = 225;
            this.ucOrder.Ctl2Width = 0;
            this.ucOrder.isButtonEnable = true;
            this.ucOrder.isEnable = false;
            this.ucOrder.IsValidate = false;
            this.ucOrder.Location = new System.Drawing.Point(380, 109);
            this.ucOrder.Name = "ucOrder";
            this.ucOrder.ObjName = "";
            this.ucOrder.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SaleOrder;
            this.ucOrder.Size = new System.Drawing.Size(350, 23);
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
            this.uctvOperId.Location = new System.Drawing.Point(736, 26);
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
            this.uctvOperDate.Location = new System.Drawing.Point(736, 52);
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
            this.uctvConfirmMan.Location = new System.Drawing.Point(736, 78);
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
            this.uctvWorkDate.Location = new System.Drawing.Point(736, 105);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 63;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // ucunSupcut
            // 
            this.ucunSupcut.Ctl1Width = 80;
            this.ucunSupcut.Ctl2Width = 330;
            this.ucunSupcut.isButtonEnable = true;
            this.ucunSupcut.isEnable = true;
            this.ucunSupcut.IsValidate = true;
            this.ucunSupcut.Location = new System.Drawing.Point(6, 55);
            this.ucunSupcut.Name = "ucunSupcut";
            this.ucunSupcut.ObjName = "";
            this.ucunSupcut.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Customer;
            this.ucunSupcut.Size = new System.Drawing.Size(515, 23);
            this.ucunSupcut.TabIndex = 2;
            this.ucunSupcut.Title = "客    户:";
            this.ucunSupcut.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 140;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = true;
            this.ucBranchNO.Location = new System.Drawing.Point(6, 81);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 64;
            this.ucBranchNO.Title = "分店仓库:";
            this.ucBranchNO.Value = "";
            // 
            // ucOpertor
            // 
            this.ucOpertor.Ctl1Width = 80;
            this.ucOpertor.Ctl2Width = 140;
            this.ucOpertor.isButtonEnable = true;
            this.ucOpertor.isEnable = true;
            this.ucOpertor.IsValidate = true;
            this.ucOpertor.Location = new System.Drawing.Point(380, 80);
            this.ucOpertor.Name = "ucOpertor";
            this.ucOpertor.ObjName = "";
            this.ucOpertor.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Operator;
            this.ucOpertor.Size = new System.Drawing.Size(350, 23);
            this.ucOpertor.TabIndex = 65;
            this.ucOpertor.Title = "业 务 员:";
            this.ucOpertor.Value = "";
            // 
            // ucPayway
            // 
            this.ucPayway.Ctl1Width = 80;
            this.ucPayway.Ctl2Width = 140;
            this.ucPayway.isButtonEnable = true;
            this.ucPayway.isEnable = true;
            this.ucPayway.IsValidate = true;
            this.ucPayway.Location = new System.Drawing.Point(6, 109);
            this.ucPayway.Name = "ucPayway";
            this.ucPayway.ObjName = "";
            this.ucPayway.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.PayWayOfSale;
            this.ucPayway.Size = new System.Drawing.Size(350, 23);
            this.ucPayway.TabIndex = 66;
            this.ucPayway.Title = "付款方式:";
            this.ucPayway.Value = "";
            // 
            // txtSheetAmt
            // 
            this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetAmt.Location = new System.Drawing.Point(69, 165);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.ReadOnly = true;
            this.txtSheetAmt.Size = new System.Drawing.Size(100, 21);
            this.txtSheetAmt.TabIndex = 67;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(10, 170);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 68;
            this.labelEx1.Text = "本单金额:";
            this.labelEx1.UserProperty = "";
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx2.Location = new System.Drawing.Point(248, 165);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.ReadOnly = true;
            this.textBoxEx2.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx2.TabIndex = 67;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(189, 170);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 68;
            this.labelEx2.Text = "本单付款:";
            this.labelEx2.UserProperty = "";
            // 
            // textBoxEx3
            // 
            this.textBoxEx3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx3.Location = new System.Drawing.Point(427, 165);
            this.textBoxEx3.Name = "textBoxEx3";
            this.textBoxEx3.ReadOnly = true;
            this.textBoxEx3.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx3.TabIndex = 67;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(368, 170);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 68;
            this.labelEx3.Text = "本单欠款:";
            this.labelEx3.UserProperty = "";
            // 
            // textBoxEx4
            // 
            this.textBoxEx4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx4.Location = new System.Drawing.Point(604, 165);
            this.textBoxEx4.Name = "textBoxEx4";
            this.textBoxEx4.ReadOnly = true;
            this.textBoxEx4.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx4.TabIndex = 67;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(545, 170);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 68;
            this.labelEx4.Text = "上次欠款:";
            this.labelEx4.UserProperty = "";
            // 
            // textBoxEx5
            // 
            this.textBoxEx5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx5.Location = new System.Drawing.Point(69, 192);
            this.textBoxEx5.Name = "textBoxEx5";
            this.textBoxEx5.ReadOnly = true;
            this.textBoxEx5.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx5.TabIndex = 67;
            // 
            // textBoxEx6
            // 
            this.textBoxEx6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx6.Location = new System.Drawing.Point(248, 192);
            this.textBoxEx6.Name = "textBoxEx6";
            this.textBoxEx6.ReadOnly = true;
            this.textBoxEx6.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx6.TabIndex = 67;
            // 
            // txtRcAmt
            // 
            this.txtRcAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRcAmt.Location = new System.Drawing.Point(427, 192);
            this.txtRcAmt.Name = "txtRcAmt";
            this.txtRcAmt.ReadOnly = true;
            this.txtRcAmt.Size = new System.Drawing.Size(100, 21);
            this.txtRcAmt.TabIndex = 67;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(10, 197);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 68;
            this.labelEx5.Text = "信用额度:";
            this.labelEx5.UserProperty = "";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(189, 197);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 68;
            this.labelEx6.Text = "可用额度:";
            this.labelEx6.UserProperty = "";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(368, 197);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 68;
            this.labelEx7.Text = "预存金额:";
            this.labelEx7.UserProperty = "";
            // 
            // ucSaleWay
            // 
            this.ucSaleWay.Ctl1Width = 85;
            this.ucSaleWay.Ctl2Width = 0;
            this.ucSaleWay.isButtonEnable = true;
            this.ucSaleWay.isEnable = true;
            this.ucSaleWay.IsValidate = true;
            this.ucSaleWay.Location = new System.Drawing.Point(738, 138);
            this.ucSaleWay.Name = "ucSaleWay";
            this.ucSaleWay.ObjName = "";
            this.ucSaleWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SaleWay;
            this.ucSaleWay.Size = new System.Drawing.Size(200, 23);
            this.ucSaleWay.TabIndex = 69;
            this.ucSaleWay.Title = "销售方式:";
            this.ucSaleWay.Value = "";
            // 
            // textBoxEx8
            // 
            this.textBoxEx8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxEx8.Location = new System.Drawing.Point(604, 192);
            this.textBoxEx8.Name = "textBoxEx8";
            this.textBoxEx8.ReadOnly = true;
            this.textBoxEx8.Size = new System.Drawing.Size(100, 21);
            this.textBoxEx8.TabIndex = 67;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(545, 197);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 68;
            this.labelEx8.Text = "累计欠款:";
            this.labelEx8.UserProperty = "";
            // 
            // ucRate
            // 
            this.ucRate.ByteCount = 20000;
            this.ucRate.CtlWidth = 85;
            this.ucRate.isReadOnly = true;
            this.ucRate.Location = new System.Drawing.Point(736, 168);
            this.ucRate.Name = "ucRate";
            this.ucRate.PasswordChar = '\0';
            this.ucRate.Size = new System.Drawing.Size(194, 22);
            this.ucRate.TabIndex = 70;
            this.ucRate.Title = "整单折扣:";
            this.ucRate.txtEnabled = true;
            this.ucRate.Value = "";
            // 
            // btnRate
            // 
            this.btnRate.ForeColor = System.Drawing.Color.Transparent;
            this.btnRate.Location = new System.Drawing.Point(892, 167);
            this.btnRate.Name = "btnRate";
            this.btnRate.Size = new System.Drawing.Size(30, 23);
            this.btnRate.TabIndex = 71;
            this.btnRate.Text = "…";
            this.btnRate.UseVisualStyleBackColor = true;
            this.btnRate.Click += new System.EventHandler(this.btnRate_Click);
            // 
            // FrmSheetSO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 720);
            this.Name = "FrmSheetSO";
            this.Text = "批发团购销售单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private LabelEx lbSheetNo;
        private UCDateTime ucdtValidDate;
        private TextBoxEx txtMemo;
        private UControls.UCSearchCodeName ucOrder;
        private UControls.UCTextView uctvOperId;
        private UControls.UCTextView uctvWorkDate;
        private UControls.UCTextView uctvConfirmMan;
        private UControls.UCTextView uctvOperDate;
        private UControls.UCSearchCodeName ucunSupcut;
        private UControls.UCSearchCodeName ucBranchNO;
        private UControls.UCSearchCodeName ucOpertor;
        private UControls.UCSearchCodeName ucPayway;
        private LabelEx labelEx1;
        private TextBoxEx txtSheetAmt;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private LabelEx labelEx2;
        private TextBoxEx textBoxEx4;
        private TextBoxEx textBoxEx3;
        private TextBoxEx textBoxEx2;
        private LabelEx labelEx7;
        private LabelEx labelEx6;
        private LabelEx labelEx5;
        private TextBoxEx txtRcAmt;
        private TextBoxEx textBoxEx6;
        private TextBoxEx textBoxEx5;
        private UControls.UCSearchCodeName ucSaleWay;
        private LabelEx labelEx8;
        private TextBoxEx textBoxEx8;
        private UControls.UCTextView ucRate;
        private ButtonEx btnRate;
    }
}
