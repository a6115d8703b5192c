using System;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmSheetDY : EVMETOR.FOOD.Client.FormBase.FrmSheet
    {
        /// <summary>
        /// 必需的設計器變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處理受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucConsigner = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.ucConsigner);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.ucDBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 150);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtMemo.Location = new System.Drawing.Point(76, 117);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 92;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(14, 121);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 93;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // ucConsigner
            // 
            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(13, 89);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.All_Staff;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 90;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(21, 39);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 89;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(745, 112);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 87;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.Ctl1Width = 80;
            this.ucDBranchNO.Ctl2Width = 150;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.IsValidate = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(378, 60);
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.ObjName = "";
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucDBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucDBranchNO.TabIndex = 88;
            this.ucDBranchNO.Title = "发货分店:";
            this.ucDBranchNO.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(745, 85);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 86;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(745, 59);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 85;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(745, 33);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 84;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 150;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(13, 60);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch_No;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 83;
            this.ucBranchNO.Title = "申请分店:";
            this.ucBranchNO.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(70, 32);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 82;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // FrmSheetDY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetDY";
            this.Text = "调货申请单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region variable

        private EVMETOR.FOOD.BLL.IMSheetMasterBll _iMSheetMasterBll = new EVMETOR.FOOD.BLL.IMSheetMasterBll();
        private EVMETOR.FOOD.BLL.BDItemInfoBll _itemInfoBll = new EVMETOR.FOOD.BLL.BDItemInfoBll();
        private EVMETOR.FOOD.BLL.BDBaseCodeBll _baseInfoBll = new EVMETOR.FOOD.BLL.BDBaseCodeBll();
        private EVMETOR.FOOD.BLL.BDSupcustInfoBll _supcustInfoBll = new EVMETOR.FOOD.BLL.BDSupcustInfoBll();
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private System.Collections.Hashtable _htSysVar = new System.Collections.Hashtable();
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucDBranchNO;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucConsigner;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;

        #endregion


        public FrmSheetDY()
        {
            this._transNo = EVMETOR.FOOD.Common.SheetTransNo.DY;
            this._domainModel = new EVMETOR.FOOD.Model.t_im_sheet_master();
            this._baseSheetBll = this._iMSheetMasterBll;

            // 初始化系统参数
            _htSysVar.Add("Di_ctrl", "0");
            _htSysVar.Add("stop_qty", "0");
            _htSysVar.Add("stop_vailprice", "0");
            _htSysVar.Add("delivery_order", "0");
            _htSysVar.Add("prompt_in_poyh", "0");
            _htSysVar.Add("sh_def_pay_date", 10);
            _htSysVar.Add("replace_qty", "0");
            _htSysVar.Add("branch_order_disp_item_subno", "0");
            EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", this._htSysVar);
            InitializeComponent();
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            if (rect.Width <= 800 || rect.Height <= 600)
            {
                this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.txtMemo.ByteCount = 60;
                this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Off;
                this.txtMemo.Location = new System.Drawing.Point(76, 117);
                this.txtMemo.MaxLength = 30;
                this.txtMemo.Name = "txtMemo";
                this.txtMemo.Size = new System.Drawing.Size(477, 21);
                this.txtMemo.TabIndex = 92;
                // 
                // lbmeno
                // 
                this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbmeno.AutoSize = true;
                this.lbmeno.BackColor = System.Drawing.Color.Transparent;
                this.lbmeno.Location = new System.Drawing.Point(14, 121);
                this.lbmeno.Name = "lbmeno";
                this.lbmeno.Size = new System.Drawing.Size(59, 12);
                this.lbmeno.TabIndex = 93;
                this.lbmeno.Text = "备    注:";
                this.lbmeno.UserProperty = "";
                // 
                // ucConsigner
                // 
                this.ucConsigner.Ctl1Width = 60;
                this.ucConsigner.Ctl2Width = 100;
                this.ucConsigner.isButtonEnable = true;
                this.ucConsigner.isEnable = true;
                this.ucConsigner.IsValidate = true;
                this.ucConsigner.Location = new System.Drawing.Point(13, 89);
                this.ucConsigner.Name = "ucConsigner";
                this.ucConsigner.ObjName = "";
                this.ucConsigner.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.All_Staff;
                this.ucConsigner.Size = new System.Drawing.Size(264, 23);
                this.ucConsigner.TabIndex = 90;
                this.ucConsigner.Title = "业 务 员:";
                this.ucConsigner.Value = "";
                // 
                // lbSheetNo
                // 
                this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.lbSheetNo.AutoSize = true;
                this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
                this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbSheetNo.Location = new System.Drawing.Point(21, 39);
                this.lbSheetNo.Name = "lbSheetNo";
                this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
                this.lbSheetNo.TabIndex = 89;
                this.lbSheetNo.Text = "单  号:";
                this.lbSheetNo.UserProperty = "";
                // 
                // uctvWorkDate
                // 
                this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvWorkDate.ByteCount = 20000;
                this.uctvWorkDate.CtlWidth = 120;
                this.uctvWorkDate.isReadOnly = true;
                this.uctvWorkDate.Location = new System.Drawing.Point(579, 112);
                this.uctvWorkDate.Name = "uctvWorkDate";
                this.uctvWorkDate.PasswordChar = '\0';
                this.uctvWorkDate.Size = new System.Drawing.Size(187, 22);
                this.uctvWorkDate.TabIndex = 87;
                this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvWorkDate.Title = "审核日期:";
                this.uctvWorkDate.txtEnabled = true;
                this.uctvWorkDate.Value = "";
                // 
                // ucDBranchNO
                // 
                this.ucDBranchNO.Ctl1Width = 60;
                this.ucDBranchNO.Ctl2Width = 100;
                this.ucDBranchNO.isButtonEnable = true;
                this.ucDBranchNO.isEnable = true;
                this.ucDBranchNO.IsValidate = true;
                this.ucDBranchNO.Location = new System.Drawing.Point(292, 60);
                this.ucDBranchNO.Name = "ucDBranchNO";
                this.ucDBranchNO.ObjName = "";
                this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
                this.ucDBranchNO.Size = new System.Drawing.Size(264, 23);
                this.ucDBranchNO.TabIndex = 88;
                this.ucDBranchNO.Title = "发货分店:";
                this.ucDBranchNO.Value = "";
                //
                // uctvConfirmMan
                // 
                this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvConfirmMan.ByteCount = 20000;
                this.uctvConfirmMan.CtlWidth = 120;
                this.uctvConfirmMan.isReadOnly = true;
                this.uctvConfirmMan.Location = new System.Drawing.Point(579, 85);
                this.uctvConfirmMan.Name = "uctvConfirmMan";
                this.uctvConfirmMan.PasswordChar = '\0';
                this.uctvConfirmMan.Size = new System.Drawing.Size(187, 22);
                this.uctvConfirmMan.TabIndex = 86;
                this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvConfirmMan.Title = "审 核 人:";
                this.uctvConfirmMan.txtEnabled = true;
                this.uctvConfirmMan.Value = "";
                //
                // uctvOperDate
                // 
                this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperDate.ByteCount = 20000;
                this.uctvOperDate.CtlWidth = 120;
                this.uctvOperDate.isReadOnly = true;
                this.uctvOperDate.Location = new System.Drawing.Point(579, 59);
                this.uctvOperDate.Name = "uctvOperDate";
                this.uctvOperDate.PasswordChar = '\0';
                this.uctvOperDate.Size = new System.Drawing.Size(188, 21);
                this.uctvOperDate.TabIndex = 85;
                this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperDate.Title = "制单日期:";
                this.uctvOperDate.txtEnabled = true;
                this.uctvOperDate.Value = "";
                // 
                // uctvOperId
                // 
                this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctvOperId.ByteCount = 20000;
                this.uctvOperId.CtlWidth = 120;
                this.uctvOperId.isReadOnly = true;
                this.uctvOperId.Location = new System.Drawing.Point(579, 33);
                this.uctvOperId.Name = "uctvOperId";
                this.uctvOperId.PasswordChar = '\0';
                this.uctvOperId.Size = new System.Drawing.Size(187, 21);
                this.uctvOperId.TabIndex = 84;
                this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
                this.uctvOperId.Title = "制 单 人:";
                this.uctvOperId.txtEnabled = true;
                this.uctvOperId.Value = "";
                // 
                // ucBranchNO
                // 
                this.ucBranchNO.Ctl1Width = 60;
                this.ucBranchNO.Ctl2Width = 100;
                this.ucBranchNO.isButtonEnable = false;
                this.ucBranchNO.isEnable = false;
                this.ucBranchNO.IsValidate = false;
                this.ucBranchNO.Location = new System.Drawing.Point(13, 60);
                this.ucBranchNO.Name = "ucBranchNO";
                this.ucBranchNO.ObjName = "";
                this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch_No;
                this.ucBranchNO.Size = new System.Drawing.Size(265, 23);
                this.ucBranchNO.TabIndex = 83;
                this.ucBranchNO.Title = "申请分店:";
                this.ucBranchNO.Value = "";
                // 
                // uctlSheetNo
                // 
                this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.uctlSheetNo.CtlWidth = 480;
                this.uctlSheetNo.isReadOnly = true;
                this.uctlSheetNo.Location = new System.Drawing.Point(70, 32);
                this.uctlSheetNo.Name = "uctlSheetNo";
                this.uctlSheetNo.Size = new System.Drawing.Size(486, 22);
                this.uctlSheetNo.TabIndex = 82;
                this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.uctlSheetNo.Value = "";
            }
            _SkipAutoTransItemWhenImport = false;

        }



        public FrmSheetDY(string sheetNo)
            : this()
        {
            this._sheetNo = sheetNo;
        }

        private EVMETOR.FOOD.Client.Pos.FrmMain _frmMain;
        public FrmSheetDY(EVMETOR.FOOD.Client.Pos.FrmMain frmMain)
            : this()
        {
            this._frmMain = frmMain;
        }

        #region override

        /// <summary>
        /// 设置明细表格列信息
        /// </summary>
        protected override System.Collections.Generic.List<object> SetDetailSheetColumns()
        {
            System.Collections.Generic.List<object> listDataColPar = new System.Collections.Generic.List<object>();

            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("item_no", "货号", 80, EVMETOR.ExControls.AlignmentMethod.Left, false, EVMETOR.ExControls.GlobalFormatType.None, EVMETOR.ExControls.PriceGrantType.Sale_Mny, true, false, true));
            EVMETOR.ExControls.DataColumnParm itemsubno = new EVMETOR.ExControls.DataColumnParm("item_subno", "自编码", 150, EVMETOR.ExControls.AlignmentMethod.Left, false, EVMETOR.ExControls.GlobalFormatType.None, EVMETOR.ExControls.PriceGrantType.Sale_Mny, false, false, false);
            if (EVMETOR.Renbenor.Util.SIString.TryInt(this._htSysVar["branch_order_disp_item_subno"]) == 1)
            {
                itemsubno.IsVisiable = true;
            }
            listDataColPar.Add(itemsubno);
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("item_name", "品名", 150, EVMETOR.ExControls.AlignmentMethod.Left, true));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("unit_no", "单位", 40, true));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("item_size", "商品规格", 70, EVMETOR.ExControls.AlignmentMethod.Left));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("unit_no2", "辅助单位", 70, EVMETOR.ExControls.ColumnControl.ComboList, this._baseInfoBll.GetDataForMuchUnit()));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("large_qty", "单位数量", 70, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Qty, EVMETOR.ExControls.PriceGrantType.Sale_Mny, true, false, true));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("real_qty", "数量", 60, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Qty, EVMETOR.ExControls.PriceGrantType.Sale_Mny, true, false, true));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("valid_price", "单价", 80, EVMETOR.ExControls.AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.Price, EVMETOR.ExControls.PriceGrantType.Cost_Prc, true, false, true));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("sub_amt", "金额", 80, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.Amt, EVMETOR.ExControls.PriceGrantType.Cost_Prc, true, true, true));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("orgi_price", "配送价", 100, EVMETOR.ExControls.AlignmentMethod.Right, false, EVMETOR.ExControls.GlobalFormatType.Amt, EVMETOR.ExControls.PriceGrantType.None, true, true, false));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("product_date", "生产日期", 100, EVMETOR.ExControls.AlignmentMethod.Left, false, EVMETOR.ExControls.GlobalFormatType.ShortDate, EVMETOR.ExControls.PriceGrantType.Sale_Mny, true, false, false));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("memo", "备注", 150, EVMETOR.ExControls.AlignmentMethod.Left, false, EVMETOR.ExControls.GlobalFormatType.None, EVMETOR.ExControls.PriceGrantType.Sale_Mny, true, false, false));
            listDataColPar.Add(new EVMETOR.ExControls.DataColumnParm("item_unitcode", "单位条码", 80, EVMETOR.ExControls.AlignmentMethod.Left, true));
            return listDataColPar;
        }

        protected override void InitSheetMaster()
        {
            EVMETOR.FOOD.Model.t_im_sheet_master masterModel = this._iMSheetMasterBll.GetEntity(this._sheetNo) as EVMETOR.FOOD.Model.t_im_sheet_master;
            if (masterModel == null)
                this._sheetState = EVMETOR.FOOD.Common.SheetState.Add;
            else
            {
                this._sheetNo = masterModel.sheet_no;
                this._sheetState = masterModel.approve_flag == "1" ? EVMETOR.FOOD.Common.SheetState.Approved : EVMETOR.FOOD.Common.SheetState.Save;
                this._domainModel = masterModel;
            }

            switch (this._sheetState)
            {
                case EVMETOR.FOOD.Common.SheetState.Add:
                    masterModel = new EVMETOR.FOOD.Model.t_im_sheet_master();
                    masterModel.trans_no = this._transNo.ToString();
                    masterModel.oper_date = DateTime.Now;
                    masterModel.oper_id = EVMETOR.FOOD.Client.GOper.OperId;
                    masterModel.sheet_no = string.Empty;

                    masterModel.confirm_man = "";
                    masterModel.work_date = null;
                    masterModel.d_branch_no = EVMETOR.FOOD.Client.GVar.BranchNo;
                    masterModel.d_branch_name = EVMETOR.FOOD.Client.GVar.BranchName;
                    break;

                case EVMETOR.FOOD.Common.SheetState.Save:
                    this.dgvDetail.ReadOnly = false;
                    this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
                    break;

                case EVMETOR.FOOD.Common.SheetState.Approved:
                    this.pnlMasterInfo.Enabled = false;
                    this.dgvDetail.ReadOnly = true;
                    this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                    break;
            }

            this.SetSheetControlsState();

            if (string.IsNullOrEmpty(masterModel.sheet_no))
            {
                masterModel.sheet_no = string.Empty;
            }

            if (string.IsNullOrEmpty(masterModel.branch_no))
            {
                masterModel.branch_no = string.Empty;
            }

            if (string.IsNullOrEmpty(masterModel.supcust_no))
            {
                masterModel.supcust_no = string.Empty;
            }
            if (!masterModel.pay_date.HasValue)
            {
                int def_pay_date = EVMETOR.Renbenor.Util.SIString.TryInt(this._htSysVar["sh_def_pay_date"]);
                masterModel.pay_date = DateTime.Today.AddDays(def_pay_date);
            }
            

            this.uctlSheetNo.Value = masterModel.sheet_no;
            this.ucBranchNO.Value = masterModel.d_branch_no;
            this.ucBranchNO.ObjName = masterModel.d_branch_name;
            this.ucDBranchNO.Value = masterModel.branch_no;
            this.ucDBranchNO.ObjName = masterModel.branch_name;
            this.ucConsigner.RealValue = masterModel.order_man;
            this.txtMemo.Text = masterModel.memo;
            this.uctvOperId.Value = masterModel.oper_id;
            this.uctvOperDate.Value = masterModel.oper_date.ToString();
            this.uctvConfirmMan.Value = masterModel.confirm_man;
            this.uctvWorkDate.Value = masterModel.work_date.ToString();

            this.dgvDetail.DtSource = this._baseSheetBll.GetDataBySheetNo(masterModel.sheet_no.Trim());
            this.dgvDetail.DataBind();
            base.BindUnitNo2Combox();

            if (this._sheetState == EVMETOR.FOOD.Common.SheetState.Add)
            {
                this.AddNewRow();
            }
        }



        public override void dgvDetail_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            System.Windows.Forms.DataGridViewColumn curColumn = this.dgvDetail.Columns[e.ColumnIndex];
            System.Data.DataRowView crRow = ((System.Data.DataTable)((System.Windows.Forms.DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            this._Msg = string.Empty;

            if (!MasterDataValiad())
            {
                this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData;
                return;
            }
            switch (curColumn.Name)
            {
                case "unit_no2":
                    base.dgvDetail_CellEndEdit(sender, e);
                    break;

                case "item_no":
                case "item_subno":
                    string itemNo = string.Empty;
                    if (curColumn.Name == "item_subno")
                    {
                        string str_itemsubno = EVMETOR.Renbenor.Util.SIString.TryStr(crRow[curColumn.Name]);
                        if (string.IsNullOrEmpty(str_itemsubno))
                        {
                            itemNo = string.Empty;
                        }
                        else
                        {
                            if (!this.FindSameItemSubNo(str_itemsubno, e.RowIndex, ref this._Msg))
                            {
                                crRow[curColumn.Name] = this._backUpData.ToString();
                                if (!string.IsNullOrEmpty(this._Msg))
                                {
                                    EVMETOR.Renbenor.Common.MsgBox.Show(this._Msg);
                                }
                                return;
                            }

                            System.Data.DataTable dt = this._itemInfoBll.GetItemNoByItemSubNo(str_itemsubno);
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                string strData = string.Format("不存在商品[自编码为：{0}]，请检查输入的自编码！", str_itemsubno);
                                System.Windows.Forms.MessageBox.Show(strData);
                                return;
                            }
                            itemNo = EVMETOR.Renbenor.Util.SIString.TryStr(dt.Rows[0]["item_no"]);
                        }
                    }
                    else
                    {
                        itemNo = EVMETOR.Renbenor.Util.SIString.TryStr(crRow[curColumn.Name]);
                    }

                    if (this._backUpData == null)
                        this._backUpData = string.Empty;

                    if (itemNo.Trim() == this._backUpData.ToString().Trim())
                        return;

                    if (itemNo == string.Empty)
                    {
                        crRow["item_no"] = string.Empty;
                        crRow["item_subno"] = string.Empty;
                        crRow["item_name"] = string.Empty;
                        crRow["unit_no"] = string.Empty;
                        crRow["unit_no2"] = string.Empty;
                        crRow["unit_spec"] = 0;
                        crRow["purchase_spec"] = 0;
                        crRow["item_size"] = string.Empty;
                        crRow["real_qty"] = 0;
                        crRow["large_qty"] = 0;
                        crRow["valid_price"] = 0;
                        crRow["sub_amt"] = 0;
                        crRow["orgi_price"] = 0;
                        crRow["memo"] = string.Empty;
                        crRow["item_unitcode"] = string.Empty;
                        crRow.EndEdit();
                        return;
                    }



                    // 当输入的是组合编码时，自动转换
                    if (curColumn.Name == "item_no" && !EVMETOR.FOOD.Client.GPubClass.CheckInput(itemNo.Trim(), this._transNo.ToString(), out itemNo))
                    {
                        crRow["item_no"] = string.Empty;
                        return;
                    }

                    System.Data.DataTable dtItem = null;
                    string mainItemNo = EVMETOR.FOOD.BLL.GCommonBll.GetAutoItemNo(itemNo);
                    if (!string.IsNullOrEmpty(mainItemNo))
                    {
                        dtItem = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, EVMETOR.FOOD.Client.GVar.BranchNo, mainItemNo, EVMETOR.FOOD.Client.GPubClass.GetItemWhereModel());
                    }
                    else
                    {
                        dtItem = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, EVMETOR.FOOD.Client.GVar.BranchNo, itemNo, EVMETOR.FOOD.Client.GPubClass.GetItemWhereModel());
                    }
                    if (dtItem != null && dtItem.Rows.Count > 0)
                    {
                        System.Data.DataRow itemData = dtItem.Rows[0];

                        #region 转单检查

                        if (_htSysVar["prompt_in_poyh"].Equals("1"))
                        {
                            string sheetNo = string.Empty;
                            if (string.IsNullOrEmpty(mainItemNo))
                            {
                                sheetNo = this._itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "DY", itemNo);
                            }
                            else
                            {
                                sheetNo = this._itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "DY", mainItemNo);
                            }
                            if (!string.IsNullOrEmpty(sheetNo))
                            {
                                string msg = string.Empty;
                                if (!string.IsNullOrEmpty(mainItemNo))
                                {
                                      msg = string.Format("编码为[{0}]的商品对应的主商品[{1}]存在未处理的要货申请单[{2}],\r\n是否继续要货?", itemNo, mainItemNo, sheetNo);
                                }
                                else
                                {
                                    msg = string.Format("该商品[{0}]存在未处理的要货申请单[{1}],是否继续要货?", itemNo, sheetNo);
                                }

                                if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo(msg) == System.Windows.Forms.DialogResult.No)
                                {
                                    this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                                    return;
                                }
                            }
                        }

                        #endregion

                        if (EVMETOR.Renbenor.Util.SIString.TryStr(itemData["sale_flag"]) != "0" && EVMETOR.Renbenor.Util.SIString.TryStr(itemData["sale_flag"]) != "1")
                        {
                            if (string.IsNullOrEmpty(mainItemNo))
                            {
                                EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", itemNo));
                            }
                            else
                            {
                                EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", itemNo, mainItemNo));
                            }

                            return;
                        }

                        // 检查是否已存在
                        int irow = 0;
                        string srow = string.Empty;
                        if (string.IsNullOrEmpty(mainItemNo))
                        {
                            irow = base.FindSameItem(itemData["item_no"].ToString(), e.RowIndex);
                            // 检查是否已存在
                            if (irow > 0)
                            {
                                srow = string.Format("编码为[{0}]的商品已存在第[{1}]行，\r\n单据中不允许重复输入", itemData["item_no"].ToString().Trim(), irow);
                            }
                        }
                        else
                        {
                            irow = base.FindSameItem(mainItemNo, e.RowIndex);
                            // 检查是否已存在
                            if (irow > 0)
                            {
                                srow = string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", itemNo, mainItemNo, irow);
                            }
                        }
                        if (irow > 0)
                        {
                            crRow[e.ColumnIndex] = this._backUpData.ToString();
                            EVMETOR.Renbenor.Common.MsgBox.Show(srow);
                            return;
                        }
                        crRow["item_no"] = itemData["item_no"];
                        crRow["item_subno"] = itemData["item_subno"];
                        crRow["item_name"] = itemData["item_name"];
                        crRow["unit_no"] = itemData["unit_no"];
                        crRow["unit_no2"] = itemData["unit_no2"];
                        crRow["unit_spec"] = itemData["unit_spec"];
                        crRow["purchase_spec"] = itemData["purchase_spec"];
                        crRow["item_size"] = itemData["item_size"];
                        crRow["real_qty"] = 0;
                        crRow["large_qty"] = 0;
                        crRow["valid_price"] = itemData["valid_price"];
                        crRow["sub_amt"] = 0;
                        crRow["orgi_price"] = itemData["scheme_price"];
                        crRow["memo"] = string.Empty;
                        crRow["item_unitcode"] = itemData["item_unitcode"];

                        // 获取电子称当前重量
                        if (EVMETOR.FOOD.Device.Balance.BalanceFatory.Balance != EVMETOR.FOOD.Device.Balance.BalanceType.None
                            && this._itemInfoBll.GetSingleMeasureByWsm(EVMETOR.FOOD.Client.GVar.BranchNo, crRow["item_no"].ToString().Trim()) == "1")
                        {
                            if (this._frmMain != null)
                            {
                                (this.dgvDetail.CurrentRow.Cells["real_qty"].Value) = EVMETOR.Renbenor.Util.SIString.TryDec(this._frmMain.lbNet.Text);
                                this.dgvDetail_CellEndEdit(this.dgvDetail, new
                                    System.Windows.Forms.DataGridViewCellEventArgs(this.dgvDetail.Columns["real_qty"].Index, this.dgvDetail.CurrentRow.Index));
                            }
                            else
                            {
                                this.btnWeight_Click(null, null);
                            }
                        }

                        crRow.EndEdit();
                        if (e.RowIndex == this.dgvDetail.RowCount - 1)
                        {
                            this.tlDetailList_AddNewRow(sender, null);
                        }
                    }
                    else
                    {
                        this.dgvDetail[e.ColumnIndex, e.RowIndex].Value = this._backUpData.ToString().Trim();
                        if (!string.IsNullOrEmpty(mainItemNo))
                        {
                            EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]不存在，或为淘汰商品!", itemNo, mainItemNo));
                        }
                        else
                        {
                            EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("该商品[{0}]不存在，或为淘汰商品或为混售商品!", itemNo));
                        }
                    }
                    break;

                case "valid_price":
                    crRow["sub_amt"] = EVMETOR.Renbenor.Util.SIString.TryDec(crRow["real_qty"]) * EVMETOR.Renbenor.Util.SIString.TryDec(crRow["valid_price"]);
                    break;

                case "real_qty":
                    crRow["sub_amt"] = EVMETOR.Renbenor.Util.SIString.TryDec(crRow["real_qty"]) * EVMETOR.Renbenor.Util.SIString.TryDec(crRow["valid_price"]);
                    crRow["large_qty"] = EVMETOR.Renbenor.Util.SIString.TryDec(crRow["real_qty"]) / EVMETOR.Renbenor.Util.SIString.TryDec(crRow["unit_spec"]);
                    break;

                case "large_qty":
                    crRow["real_qty"] = EVMETOR.Renbenor.Util.SIString.TryDec(crRow["large_qty"]) * EVMETOR.Renbenor.Util.SIString.TryDec(crRow["unit_spec"]);
                    crRow["sub_amt"] = EVMETOR.Renbenor.Util.SIString.TryDec(crRow["real_qty"]) * EVMETOR.Renbenor.Util.SIString.TryDec(crRow["valid_price"]);
                    break;
            }
            this.BindUnitNo2Combox();
            this._isChange = true;
            this.dgvDetail.FooterDataRefresh((this.dgvDetail.DtSource).DefaultView);
            this.dgvDetail.Refresh();
        }

        /// <summary>
        /// 选择商品回调函数
        /// </summary>
        protected override void tlDetailList_SelectItemsCallback(object sender, EVMETOR.Renbenor.Client.FormCommon.SelectItemEventArgs e)
        {
            if (e.DataGridViewRows.Count <= 0)
                return;

            if (this.dgvDetail.Rows.Count > 0 && (this.dgvDetail.DtSource).Rows[this.dgvDetail.Rows.Count - 1]["item_no"].ToString() == "")
            {
                (this.dgvDetail.DtSource).Rows.RemoveAt(this.dgvDetail.Rows.Count - 1);
            }
            AcceptChanges();
            string strItemNo = string.Empty;

            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                #region 检查

                strItemNo = EVMETOR.Renbenor.Util.SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                string strItemName = e.DataGridViewRows[i].Cells["item_name"].Value.ToString();

                string strUnitNo = e.DataGridViewRows[i].Cells["unit_no"].Value.ToString();
                string strUnitNo2 = e.DataGridViewRows[i].Cells["unit_no2"].Value.ToString();
                string strUnitSpec = e.DataGridViewRows[i].Cells["unit_spec"].Value.ToString();
                string strPurchSpec = e.DataGridViewRows[i].Cells["purchase_spec"].Value.ToString();
                string strItemSize = e.DataGridViewRows[i].Cells["item_size"].Value.ToString();
                string strItemSubNo = e.DataGridViewRows[i].Cells["item_subno"].Value.ToString();
                decimal decValidPrice = EVMETOR.Renbenor.Util.SIString.TryDec(e.DataGridViewRows[i].Cells["valid_price"].Value);
                decimal decSchemePrice = EVMETOR.Renbenor.Util.SIString.TryDec(e.DataGridViewRows[i].Cells["scheme_price"].Value);
                string strItemUnitCode = e.DataGridViewRows[i].Cells["item_unitcode"].Value.ToString();
                string stritem_sta = e.DataGridViewRows[i].Cells["sale_flag"].Value.ToString();


                //判断strItemNo是否是辅助编码，如果是，就转成主商品编码
                string errInfo = string.Empty;
                string mainItemNo = EVMETOR.FOOD.BLL.GCommonBll.GetAutoItemNo(strItemNo, out errInfo);
                if (!string.IsNullOrEmpty(mainItemNo))
                {
                    if (this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", mainItemNo)).Length > 0)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已存在第[{2}]行，\r\n单据中不允许重复输入", strItemNo, mainItemNo, this.FindSameItem(mainItemNo, -1)));
                        continue;
                    }

                    //主商品已淘汰，则跳过
                    if (errInfo.Trim() == "2")
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("编码为[{0}]的商品对应的的主商品[{1}]已淘汰，禁止发生业务！", strItemNo, mainItemNo));

                        continue;
                    }

                    #region 转换成主商品的信息

                    System.Data.DataTable dt2 = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, EVMETOR.FOOD.Client.GVar.BranchNo, mainItemNo, EVMETOR.FOOD.Client.GPubClass.GetItemWhereModel());
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        System.Data.DataRow drv = dt2.Rows[0];

                        mainItemNo = EVMETOR.Renbenor.Util.SIString.TryStr(drv["item_no"]);
                        strItemName = EVMETOR.Renbenor.Util.SIString.TryStr(drv["item_name"]);
                        strUnitNo = EVMETOR.Renbenor.Util.SIString.TryStr(drv["unit_no"]);
                        strUnitNo2 = string.Empty;
                        strUnitSpec = "1";
                        strPurchSpec = EVMETOR.Renbenor.Util.SIString.TryStr(drv["purchase_spec"]);
                        strItemSize = EVMETOR.Renbenor.Util.SIString.TryStr(drv["item_size"]);
                        strItemSubNo = EVMETOR.Renbenor.Util.SIString.TryStr(drv["item_subno"]);
                        decValidPrice = EVMETOR.Renbenor.Util.SIString.TryDec(drv["valid_price"]);
                        decSchemePrice = EVMETOR.Renbenor.Util.SIString.TryDec(drv["scheme_price"]);
                        strItemUnitCode = string.Empty;
                        stritem_sta = EVMETOR.Renbenor.Util.SIString.TryStr(drv["sale_flag"]);
                    }
                    else
                    {
                        mainItemNo = string.Empty;
                    }

                    #endregion
                }


                if (_htSysVar["prompt_in_poyh"].Equals("1"))
                {
                    string sheetNo = string.Empty;
                    if (string.IsNullOrEmpty(mainItemNo))
                    {
                        sheetNo = this._itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "DY", strItemNo);
                    }
                    else
                    {
                        sheetNo = this._itemInfoBll.GetSheetNoByItem(ucBranchNO.Value, "DY", mainItemNo);
                    }
                    if (!string.IsNullOrEmpty(sheetNo))
                    {
                        string msg = string.Empty;
                        if (!string.IsNullOrEmpty(mainItemNo))
                        {
                            msg = string.Format("编码为[{0}]的商品对应的主商品[{1}]存在未处理的要货申请单[{2}],\r\n是否继续要货?", strItemNo, mainItemNo, sheetNo);
                        }
                        else
                        {
                            msg = string.Format("该商品[{0}]存在未处理的要货申请单[{1}],是否继续要货?", strItemNo, sheetNo);
                        }

                        if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo(msg) == System.Windows.Forms.DialogResult.No)
                        {
                            continue;
                        }
                    }
                }

                // 检查是否已存在

                if (string.IsNullOrEmpty(mainItemNo))
                {
                    if (this.dgvDetail.DtSource.Select(string.Format(" item_no = '{0}'", strItemNo)).Length > 0)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("编码为[{0}]的商品已存在第[{1}]行，单据中不允许重复输入", strItemNo, this.FindSameItem(strItemNo, -1)));
                        continue;
                    }
                }                

                // 检查主商品是不是淘汰商品

                if (stritem_sta != "0" && stritem_sta != "1")
                {
                    if (string.IsNullOrEmpty(mainItemNo))
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("商品[{0}]为淘汰商品,不允许此操作!", strItemNo));
                    }
                    else
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("编码为[{0}]的商品对应的主商品[{1}]为淘汰商品,不允许此操作!", strItemNo, mainItemNo));
                    }

                    continue;
                }

                if (!string.IsNullOrEmpty(mainItemNo))
                {
                    //如果当前是辅助编码商品，并且已经切换成主商品了，则使用主商品编码
                    strItemNo = mainItemNo;
                }

                #endregion

                System.Data.DataRow newRow = this.dgvDetail.DtSource.NewRow();
                newRow["item_no"] = strItemNo;
                newRow["item_subno"] = strItemSubNo;
                newRow["item_name"] = strItemName;

                newRow["unit_no"] = strUnitNo;
                newRow["unit_no2"] = strUnitNo2;
                newRow["unit_spec"] = strUnitSpec;
                newRow["purchase_spec"] = strPurchSpec;
                newRow["item_size"] = strItemSize;

                newRow["real_qty"] = 0;
                newRow["large_qty"] = 0;
                newRow["valid_price"] = decValidPrice;
                newRow["sub_amt"] = 0;
                newRow["orgi_price"] = decSchemePrice;
                newRow["item_unitcode"] = strItemUnitCode;
                this._isChange = true;
                this.dgvDetail.DtSource.Rows.Add(newRow);
            }
            AcceptChanges();
            if (e.DataGridViewRows.Count == 1 && this.dgvDetail.Rows.Count > 0)
            {
                this.dgvDetail.CurrentCell = this.dgvDetail["item_no", this.dgvDetail.Rows.Count - 1];
                // 获取电子称当前重量
                if (EVMETOR.FOOD.Device.Balance.BalanceFatory.Balance != EVMETOR.FOOD.Device.Balance.BalanceType.None
                    && this._itemInfoBll.GetSingleMeasureByWsm(EVMETOR.FOOD.Client.GVar.BranchNo
                    , this.dgvDetail.CurrentRow.Cells["item_no"].Value.ToString()) == "1")
                {
                    if (this._frmMain != null)
                    {
                        (this.dgvDetail.CurrentRow.Cells["real_qty"].Value) = EVMETOR.Renbenor.Util.SIString.TryDec(this._frmMain.lbNet.Text);
                        this.dgvDetail_CellEndEdit(this.dgvDetail, new
                            System.Windows.Forms.DataGridViewCellEventArgs(this.dgvDetail.Columns["real_qty"].Index, this.dgvDetail.CurrentRow.Index));
                    }
                    else
                    {
                        this.btnWeight_Click(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// save前检查主表数据
        /// </summary>
        protected override bool MasterDataValiad()
        {
            this.ucConsigner.CheckData();
            this.ucDBranchNO.CheckData();

            if (string.IsNullOrEmpty(ucBranchNO.Value))
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("请选择申请分店！");
                return false;
            }
            if (string.IsNullOrEmpty(ucDBranchNO.Value))
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("请选择发货分店！");
                return false;
            }
            if (ucBranchNO.Value.Equals(ucDBranchNO.Value))
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("申请分店与发货分店不能相同！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// save前检查明细表数据
        /// </summary>
        protected override bool DetailDataValiad()
        {
            if (base.DetailDataValiad())
            {
                this.dgvDetail.DtSource.AcceptChanges();

                System.Data.DataTable dtTmp = this.dgvDetail.DtSource.Clone();
                bool isCombine = false;
                int colIndex = 0;
                System.Collections.Generic.List<string> removeItemRows = new System.Collections.Generic.List<string>();
                foreach (System.Data.DataRow dtRow in this.dgvDetail.DtSource.Rows)
                {
                    string itemNo = EVMETOR.Renbenor.Util.SIString.TryStr(dtRow["item_no"]).Trim();
                    decimal realQty = EVMETOR.Renbenor.Util.SIString.TryDec(dtRow["real_qty"]);
                    string memo = EVMETOR.Renbenor.Util.SIString.TryStr(dtRow["memo"]);

                    if (dtRow["product_date"] != null && dtRow["product_date"] != DBNull.Value)
                    {
                        if (EVMETOR.Renbenor.Util.SIString.TryDateTime(dtRow["product_date"]).Value.Date > System.DateTime.Today)
                        {
                            EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("第{0}行商品的生产日期不能大于当前日期！", colIndex + 1));
                            return false;
                        }
                    }

                    System.Data.DataTable dtBranch = this._itemInfoBll.GetBranchPrice(ucDBranchNO.Value, itemNo);
                    if (dtBranch.Rows.Count > 0 && EVMETOR.Renbenor.Util.SIString.TryStr(dtBranch.Rows[0]["sale_flag"]) == "2")
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show(string.Format("第{0}行商品的已被淘汰，不能保存！", colIndex + 1));
                        return false;
                    }

                    colIndex++;

                    decimal subAmt_1 = EVMETOR.Renbenor.Util.SIString.TryDec(dtRow["valid_price"]);

                    #region 捆绑转换

                    ListParams lstPar = new ListParams();
                    lstPar.Add("item_no", ComparOperators.Equal,
                        ParamDataType.String, itemNo);
                    System.Data.DataTable dtItem = this._itemInfoBll.Select(lstPar);
                    if (dtItem != null && dtItem.Rows.Count > 0)
                    {
                        System.Data.DataRow drv = dtItem.Rows[0];
                        string combine_sta = EVMETOR.Renbenor.Util.SIString.TryStr(drv["combine_sta"]);
                        if (combine_sta == "1")
                        {
                            isCombine = true;
                            removeItemRows.Add(itemNo.ToLower());

                            // 开始捆绑转换，按数量将捆绑商品的价格拆分到捆绑成份商品上面
                            EVMETOR.FOOD.BLL.BDItemCombsplitBll combBll = new EVMETOR.FOOD.BLL.BDItemCombsplitBll();
                            ListParams lstWhere = new ListParams();
                            lstWhere.Add("comb_item_no", ComparOperators.Equal,
                                ParamDataType.String, itemNo);
                            System.Data.DataTable dtComb = combBll.Select(lstWhere);
                            if (dtComb != null && dtComb.Rows.Count > 0)
                            {
                                decimal sumQty = 0;
                                foreach (System.Data.DataRow comb_drv in dtComb.Rows)
                                {
                                    sumQty += EVMETOR.Renbenor.Util.SIString.TryDec(comb_drv["item_qty"]);
                                }
                                decimal unitPrice = subAmt_1 / sumQty;
                                foreach (System.Data.DataRow comb_drv in dtComb.Rows)
                                {
                                    string comb_itemsubno = EVMETOR.Renbenor.Util.SIString.TryStr(comb_drv["item_no"]);
                                    decimal comb_qty = EVMETOR.Renbenor.Util.SIString.TryDec(comb_drv["item_qty"]);

                                    System.Data.DataTable dtItem2 = this._itemInfoBll.GetSingleInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, EVMETOR.FOOD.Client.GVar.BranchNo
                                      , comb_itemsubno, EVMETOR.FOOD.Client.GPubClass.GetItemWhereModel());
                                    if (dtItem2 != null && dtItem2.Rows.Count > 0)
                                    {
                                        System.Data.DataRow drItem2 = dtItem2.Rows[0];

                                        decimal sumQty_t = realQty * comb_qty;

                                        System.Data.DataRow[] drTmps = this.dgvDetail.DtSource.Select(string.Format("item_no='{0}'", comb_itemsubno.Replace("'", "''")));
                                        if (drTmps != null && drTmps.Length > 0)
                                        {
                                            //在去捆绑前已经存在该成份商品
                                            removeItemRows.Add(comb_itemsubno.ToLower());
                                            sumQty_t = EVMETOR.Renbenor.Util.SIString.TryDec(drTmps[0]["real_qty"]) + sumQty_t;
                                        }

                                        System.Data.DataRow drNew1 = dtTmp.NewRow();
                                        drNew1["item_no"] = drItem2["item_no"];
                                        drNew1["item_subno"] = drItem2["item_subno"];
                                        drNew1["item_name"] = drItem2["item_name"];
                                        drNew1["unit_no"] = drItem2["unit_no"];
                                        drNew1["unit_no2"] = drItem2["unit_no2"];
                                        drNew1["unit_spec"] = drItem2["unit_spec"];
                                        drNew1["purchase_spec"] = drItem2["purchase_spec"];
                                        drNew1["real_qty"] = sumQty_t;
                                        drNew1["large_qty"] = sumQty_t / EVMETOR.Renbenor.Util.SIString.TryDec(drNew1["unit_spec"]);
                                        drNew1["valid_price"] = unitPrice;
                                        drNew1["sub_amt"] = sumQty_t * unitPrice;
                                        drNew1["orgi_price"] = drItem2["scheme_price"];
                                        drNew1["item_unitcode"] = drItem2["item_unitcode"];
                                        drNew1["memo"] = memo;
                                        dtTmp.Rows.Add(drNew1);
                                    }

                                }

                            }
                        }
                    }

                    #endregion

                }

                //只有捆绑转换过,才需要进行转换
                if (isCombine == true)
                {
                    EVMETOR.Renbenor.Common.MsgBox.Show("捆绑商品将被转换成成份商品！");
                    if (this.dgvDetail.DtSource.Rows.Count > 0)
                    {
                        //删除旧数据  
                        for (int index = this.dgvDetail.DtSource.Rows.Count - 1; index >= 0; index--)
                        {
                            string strItemNo = this.dgvDetail.DtSource.Rows[index]["item_no"].ToString().Trim();
                            if (removeItemRows.Contains(strItemNo.ToLower()))
                                this.dgvDetail.DtSource.Rows.RemoveAt(index);
                        }
                        this.dgvDetail.DtSource.AcceptChanges();
                    }

                    //增加捆绑转换后成份商品新商品
                    foreach (System.Data.DataRow dr in dtTmp.Rows)
                    {
                        System.Data.DataRow newRow2 = this.dgvDetail.DtSource.NewRow();
                        newRow2["item_no"] = dr["item_no"];
                        newRow2["item_subno"] = dr["item_subno"];
                        newRow2["item_name"] = dr["item_name"];
                        newRow2["unit_no"] = dr["unit_no"];
                        newRow2["unit_no2"] = dr["unit_no2"];
                        newRow2["unit_spec"] = dr["unit_spec"];
                        newRow2["purchase_spec"] = dr["purchase_spec"];
                        newRow2["real_qty"] = dr["real_qty"];
                        newRow2["large_qty"] = dr["large_qty"];
                        newRow2["valid_price"] = dr["valid_price"];
                        newRow2["sub_amt"] = dr["sub_amt"];
                        newRow2["orgi_price"] = dr["orgi_price"];
                        newRow2["item_unitcode"] = dr["item_unitcode"];
                        newRow2["memo"] = dr["memo"];
                        this.dgvDetail.DtSource.Rows.Add(newRow2);
                    }
                    this.dgvDetail.DtSource.AcceptChanges();
                    this.BindUnitNo2Combox();
                }

            }
            else
            { return false; }
            return true;
        }

        /// <summary>
        /// 获取主表界面输入数据实体
        /// </summary>
        protected override IEntity GetMasterEntityData()
        {
            this.AcceptChanges();

            EVMETOR.FOOD.Model.t_im_sheet_master sheetModel;
            if (this._sheetState == EVMETOR.FOOD.Common.SheetState.Add)
            {
                sheetModel = new EVMETOR.FOOD.Model.t_im_sheet_master();
            }
            else
            {
                sheetModel = (EVMETOR.FOOD.Model.t_im_sheet_master)this._domainModel;
            }

            sheetModel.trans_no = this._transNo.ToString();
            sheetModel.db_no = "+";
            sheetModel.branch_no = ucDBranchNO.Value;
            sheetModel.d_branch_no = ucBranchNO.Value;
            sheetModel.order_man = ucConsigner.Value;
            if (string.IsNullOrEmpty(sheetModel.approve_flag))
            {
                sheetModel.approve_flag = "0";
            }
            sheetModel.oper_id = EVMETOR.FOOD.Client.GOper.OperId;
            sheetModel.oper_date = DateTime.Now;
            sheetModel.other_appr_man = EVMETOR.FOOD.Client.GOper.OperId;
            sheetModel.other_appr_date = DateTime.Now;
            sheetModel.memo = this.txtMemo.Text.Trim();
            return sheetModel;
        }

        /// <summary>
        /// 获取明细表界面输入数据实体此方生成明细信息IEntity对象
        /// </summary>
        /// <param name="masterEntity">主表数据</param>
        protected override System.Collections.Generic.List<IEntity> GetDetailEntityData(IEntity masterEntity)
        {
            EVMETOR.FOOD.Model.t_im_sheet_master sheetModel = (EVMETOR.FOOD.Model.t_im_sheet_master)masterEntity;
            System.Collections.Generic.List<IEntity> ls = new System.Collections.Generic.List<IEntity>();
            sheetModel.sheet_amt = 0;
            EVMETOR.FOOD.Model.t_im_sheet_detail sheetDetailModel;
            for (int i = 0; i < this.dgvDetail.DtSource.Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(this.dgvDetail.DtSource.Rows[i]["item_no"].ToString()))
                {
                    continue;
                }
                sheetDetailModel = new EVMETOR.FOOD.Model.t_im_sheet_detail()
                {
                    sheet_no = sheetModel.sheet_no,
                    flow_id = EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["flow_id"].ToString()),
                    item_no = this.dgvDetail.DtSource.Rows[i]["item_no"].ToString(),
                    real_qty = EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["real_qty"].ToString()),
                    large_qty = EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["large_qty"].ToString()),
                    orgi_price = EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["orgi_price"].ToString()),
                    valid_price = EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Rows[i]["valid_price"].ToString()),
                    memo = EVMETOR.Renbenor.Util.SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["memo"]),
                    product_date = EVMETOR.Renbenor.Util.SIString.TryDateTime(this.dgvDetail.DtSource.Rows[i]["product_date"]),
                    item_unitcode = EVMETOR.Renbenor.Util.SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["item_unitcode"]),
                    unit_no2 = EVMETOR.Renbenor.Util.SIString.TryStr(this.dgvDetail.DtSource.Rows[i]["unit_no2"])
                };
                sheetDetailModel.sub_amt = sheetDetailModel.real_qty * sheetDetailModel.valid_price;

                sheetModel.sheet_amt += sheetDetailModel.sub_amt;
                ls.Add(sheetDetailModel);
            }
            return ls;
        }

        /// <summary>
        /// 获取称重实时数据
        /// </summary>
        protected override void btnWeight_Click(object sender, EventArgs e)
        {
            if (this._frmMain != null)
            {
                if (IsGetWeightAvailable())
                {
                    (this.dgvDetail.CurrentRow.Cells["real_qty"].Value) = EVMETOR.Renbenor.Util.SIString.TryDec(this._frmMain.lbNet.Text);
                    dgvDetail_CellEndEdit(this.dgvDetail, new System.Windows.Forms.DataGridViewCellEventArgs(this.dgvDetail.Columns["real_qty"].Index, this.dgvDetail.CurrentRow.Index));
                }
            }
            else
                base.btnWeight_Click(sender, e);
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tlMain_Print(object sender, System.EventArgs e)
        {
            _printInitData.PrintSheetType = EVMETOR.FOOD.Client.Template.PrintSheetTypeEnum.FrmSheetDY;
            _printInitData.PrintReportName = "调货申请单";
            _printInitData.DgvCols = this.dgvDetail.ListColumn;
            _printInitData.ParamterValues = new System.Collections.Generic.Dictionary<string, object>();
            _printInitData.ParamterValues.Add("sheet_no", this.uctlSheetNo.Value);
            _printInitData.ParamterValues.Add("print_title", _printInitData.PrintReportName);
            _printInitData.ParamterValues.Add("oper_date", this.uctvOperDate.Value);
            _printInitData.ParamterValues.Add("work_date", this.uctvWorkDate.Value);
            _printInitData.ParamterValues.Add("memo", this.txtMemo.Text);
            _printInitData.ParamterValues.Add("sheet_status", this._sheetState.ToString() == "Save" ? "已保存" : "已审核");
            _printInitData.ParamterValues.Add("oper_id", string.Format("{0} {1}", EVMETOR.FOOD.Client.GOper.OperId, EVMETOR.FOOD.Client.GOper.OperName));
            _printInitData.ParamterValues.Add("branch_name", string.Format("{0} {1}", this.ucBranchNO.Value, this.ucBranchNO.ObjName));
            _printInitData.ParamterValues.Add("d_branch_name", string.Format("{0} {1}", this.ucDBranchNO.Value, this.ucDBranchNO.ObjName));

            EVMETOR.FOOD.Base.OperatorBll dalOper = new EVMETOR.FOOD.Base.OperatorBll();
            EVMETOR.FOOD.Base.t_sys_operator dataOper = new EVMETOR.FOOD.Base.t_sys_operator();
            dataOper = dalOper.GetOperatorInfo(this.uctvOperId.Value);
            _printInitData.ParamterValues.Add("operatorName", dataOper == null ? this.uctvOperId.Value : string.Format("{0} {1}", dataOper.oper_id, dataOper.oper_name));
            dataOper = dalOper.GetOperatorInfo(this.uctvConfirmMan.Value);
            _printInitData.ParamterValues.Add("confirm_man", dataOper == null ? this.uctvConfirmMan.Value : string.Format("{0} {1}", dataOper.oper_id, dataOper.oper_name));
            dataOper = dalOper.GetOperatorInfo(this.ucConsigner.Value);
            _printInitData.ParamterValues.Add("operator", dataOper == null ? this.ucConsigner.Value : string.Format("{0} {1}", dataOper.oper_id, dataOper.oper_name));

            EVMETOR.FOOD.Client.PrintSheet2.PrintSheet(_printInitData);

        }

        protected override System.Collections.Generic.List<EVMETOR.FOOD.Device.PrintString> GetPosPrintList()
        {
            System.Collections.Generic.List<EVMETOR.FOOD.Device.PrintString> PrintStrList = new System.Collections.Generic.List<EVMETOR.FOOD.Device.PrintString>();

            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString(this.Text, EVMETOR.FOOD.Device.PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleCenter));
            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("".PadLeft(EVMETOR.FOOD.Device.PrintInfo.PrtLen, '-')));
            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("申请分店:" + ucBranchNO.ObjName, EVMETOR.FOOD.Device.PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("发货分店:" + ucDBranchNO.ObjName, EVMETOR.FOOD.Device.PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("时    间:" + System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), EVMETOR.FOOD.Device.PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
            GPrinter.GetDetailTitle(PrintStrList);
            string printInf = string.Empty;
            string itemprintType = "0";
            try
            {
                itemprintType = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception)
            {
            }
            foreach (System.Data.DataRow detailRow in this.dgvDetail.DtSource.Rows)
            {
                printInf = string.Empty;
                string itemDisPrint = EVMETOR.Renbenor.Util.SIString.TryStr(detailRow["item_no"]) + "/" + EVMETOR.Renbenor.Util.SIString.TryStr(detailRow["item_name"]);
                if (itemprintType == "0")
                {
                    itemDisPrint = EVMETOR.Renbenor.Util.SIString.TryStr(detailRow["item_subno"]) + "/" + EVMETOR.Renbenor.Util.SIString.TryStr(detailRow["item_name"]);
                }
                printInf = EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(itemDisPrint, EVMETOR.FOOD.Device.PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
                printInf += EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(detailRow["valid_price"]).ToString("0.00")
                   , EVMETOR.FOOD.Device.PrintInfo.PrcLen, System.Drawing.ContentAlignment.MiddleCenter);
                printInf += EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(detailRow["real_qty"]).ToString("0.00")
                   , EVMETOR.FOOD.Device.PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);
                printInf += EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(detailRow["sub_amt"]).ToString("0.00")
                   , EVMETOR.FOOD.Device.PrintInfo.CntLen, System.Drawing.ContentAlignment.MiddleRight);

                PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString(printInf));

            }

            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("".PadLeft(EVMETOR.FOOD.Device.PrintInfo.PrtLen, '-')));

            printInf = EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx("合计:", EVMETOR.FOOD.Device.PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
            printInf += EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(string.Empty
               , EVMETOR.FOOD.Device.PrintInfo.PrcLen, System.Drawing.ContentAlignment.MiddleCenter);
            printInf += EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(real_qty)", "")).ToString("0.00")
               , EVMETOR.FOOD.Device.PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);
            printInf += EVMETOR.FOOD.Device.PrintString.PrintStrAlignEx(EVMETOR.Renbenor.Util.SIString.TryDec(this.dgvDetail.DtSource.Compute("Sum(sub_amt)", "")).ToString("0.00")
               , EVMETOR.FOOD.Device.PrintInfo.CntLen, System.Drawing.ContentAlignment.MiddleRight);

            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString(printInf));

            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString(string.Empty));

            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("业 务 员:" + ucConsigner.ObjName));

            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString(string.Empty));
            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString("收货签名:"));
            PrintStrList.Add(new EVMETOR.FOOD.Device.PrintString(string.Empty));

            return PrintStrList;
        }

        #region 单品调价

        protected override System.Collections.Generic.List<string> GetEditExprEditCol()
        {
            return new System.Collections.Generic.List<string> { "real_qty", "large_qty", "valid_price" };
        }

        protected override System.Collections.Generic.List<string> GetEditExprCanUseCol()
        {
            return new System.Collections.Generic.List<string> { "real_qty", "large_qty", "valid_price", "orgi_price" };
        }

        protected override void frm_EditExprApplyBack(string editColName)
        {
            foreach (System.Windows.Forms.DataGridViewRow row in this.dgvDetail.Rows)
            {
                System.Windows.Forms.DataGridViewCellEventArgs e = new System.Windows.Forms.DataGridViewCellEventArgs(this.dgvDetail.Columns[editColName].Index, row.Index);
                this.dgvDetail_CellEndEdit(this.dgvDetail, e);
            }
        }
        #endregion

        #endregion

        protected override void NewImportS3(System.Data.DataTable dtIn)
        {
            if (dtIn == null || dtIn.Rows.Count == 0)
                return;

            string strWhere = GenWhereIn(dtIn);

            EVMETOR.Renbenor.Model.t_bd_item_info_select selModel = EVMETOR.FOOD.Client.GPubClass.GetItemWhereModel();
            selModel.LastWhereSql = string.Format(" AND (RTRIM(LTRIM(t_bd_item_info.item_no)) in ({0}) OR RTRIM(LTRIM(t_bd_item_much_unit.item_unitcode)) in ({0}))", strWhere);
            av = _itemInfoBll.GetItemInfoByDcm(ucBranchNO.Value, ucDBranchNO.Value, EVMETOR.FOOD.Client.GVar.BranchNo, selModel);

            foreach (System.Data.DataRow inDr in dtIn.Rows)
            {
                string i_itemno = inDr["item_no"].ToString().Trim();
                decimal i_qty = EVMETOR.Renbenor.Util.SIString.TryDec(inDr["qty"]);

                if (_DtImprot.Columns.Contains("real_qty"))
                {
                    System.Data.DataRow[] select_rows = _DtImprot.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", i_itemno.Replace("'", "''")));
                    if (select_rows != null && select_rows.Length > 0)
                    {
                        select_rows[0]["real_qty"] = EVMETOR.Renbenor.Util.SIString.TryDec(select_rows[0]["real_qty"]) + i_qty;
                        select_rows[0]["large_qty"] = EVMETOR.Renbenor.Util.SIString.TryDec(select_rows[0]["real_qty"]) / EVMETOR.Renbenor.Util.SIString.TryDec(select_rows[0]["unit_spec"]);
                        select_rows[0]["sub_amt"] = EVMETOR.Renbenor.Util.SIString.TryDec(select_rows[0]["real_qty"]) * EVMETOR.Renbenor.Util.SIString.TryDec(select_rows[0]["valid_price"]);
                        continue;
                    }
                }

                System.Data.DataRow[] rows = av.Select(string.Format("item_no='{0}' OR item_unitcode='{0}'", i_itemno.Replace("'", "''")), "code_order asc");
                if (rows != null && rows.Length > 0)
                {
                    string i_sale_flag = rows[0]["sale_flag"].ToString().Trim();
                    if (i_sale_flag != "0")
                    {
                        _DtNotImport.Rows.Add(new object[] { i_itemno, "商品为淘汰或停售商品!" });
                        continue;
                    }
                    System.Data.DataRow newRow = _DtImprot.NewRow();
                    newRow["item_no"] = rows[0]["item_no"];
                    newRow["item_subno"] = rows[0]["item_subno"];
                    newRow["item_name"] = rows[0]["item_name"];
                    newRow["unit_no"] = rows[0]["unit_no"];
                    newRow["unit_no2"] = rows[0]["unit_no2"];
                    newRow["unit_spec"] = rows[0]["unit_spec"];
                    newRow["purchase_spec"] = rows[0]["purchase_spec"];
                    newRow["item_size"] = rows[0]["item_size"];
                    newRow["real_qty"] = i_qty;
                    newRow["large_qty"] = i_qty / EVMETOR.Renbenor.Util.SIString.TryDec(newRow["unit_spec"]);
                    newRow["valid_price"] = EVMETOR.Renbenor.Util.SIString.TryDec(inDr["price"]) == 0 ? rows[0]["valid_price"] : inDr["price"];
                    newRow["sub_amt"] = i_qty * EVMETOR.Renbenor.Util.SIString.TryDec(newRow["valid_price"]);
                    newRow["orgi_price"] = rows[0]["scheme_price"];
                    newRow["memo"] = string.Empty;
                    newRow["sale_price"] = rows[0]["sale_price"];
                    newRow["item_unitcode"] = rows[0]["item_unitcode"];
                    _DtImprot.Rows.Add(newRow);
                }
                else
                {
                    _DtNotImport.Rows.Add(new object[] { i_itemno, "商品不存在或为淘汰商品！" });
                }
            }
        }
    }
}
