using ColumnType = EVMETOR.ExControls.ColumnControl;
namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetJK
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucInBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucJKTime = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucSellDate = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucSellDate);
            this.pnlMasterInfo.Controls.Add(this.ucJKTime);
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
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucJKTime, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSellDate, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 100;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(73, 111);
            this.txtMemo.MaxLength = 50;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 109;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(743, 108);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 102;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(743, 81);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 101;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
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
            this.uctvOperDate.Location = new System.Drawing.Point(743, 55);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 100;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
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
            this.uctvOperId.Location = new System.Drawing.Point(743, 29);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 99;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // ucInBranch
            // 
            this.ucInBranch.Ctl1Width = 80;
            this.ucInBranch.Ctl2Width = 150;
            this.ucInBranch.isButtonEnable = false;
            this.ucInBranch.isEnable = false;
            this.ucInBranch.IsValidate = false;
            this.ucInBranch.Location = new System.Drawing.Point(10, 55);
            this.ucInBranch.Name = "ucInBranch";
            this.ucInBranch.ObjName = "";
            this.ucInBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Partner;
            this.ucInBranch.Size = new System.Drawing.Size(350, 23);
            this.ucInBranch.TabIndex = 98;
            this.ucInBranch.TabStop = false;
            this.ucInBranch.Title = "分    店:";
            this.ucInBranch.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
            // ucJKTime
            // 
            this.ucJKTime.CtlWidth = 135;
            this.ucJKTime.CustomFormat = "yyyy-MM-dd";
            this.ucJKTime.DateValue = new System.DateTime(2013, 10, 15, 10, 7, 22, 26);
            this.ucJKTime.EndDate = false;
            this.ucJKTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucJKTime.IsEnable = true;
            this.ucJKTime.Location = new System.Drawing.Point(8, 83);
            this.ucJKTime.Name = "ucJKTime";
            this.ucJKTime.Size = new System.Drawing.Size(200, 22);
            this.ucJKTime.TabIndex = 107;
            this.ucJKTime.Title = "缴款日期:";
            // 
            // ucSellDate
            // 
            this.ucSellDate.CtlWidth = 135;
            this.ucSellDate.CustomFormat = "yyyy-MM-dd";
            this.ucSellDate.DateValue = new System.DateTime(2013, 10, 15, 10, 7, 22, 26);
            this.ucSellDate.EndDate = false;
            this.ucSellDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucSellDate.IsEnable = true;
            this.ucSellDate.Location = new System.Drawing.Point(508, 83);
            this.ucSellDate.Name = "ucSellDate";
            this.ucSellDate.Size = new System.Drawing.Size(200, 22);
            this.ucSellDate.TabIndex = 108;
            this.ucSellDate.Title = "销售日期:";
            // 
            // FrmSheetJK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetJK";
            this.Text = "缴款单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UControls.UCTextView uctvWorkDate;

        private UControls.UCTextView uctvConfirmMan;

        private UControls.UCTextView uctvOperDate;

        private UControls.UCTextView uctvOperId;

        private UControls.UCSearchCodeName ucInBranch;

        private UControls.UCTextLine uctlSheetNo;
        private BLL.JKSheetMasterBll _jkSheetMasterBll = new BLL.JKSheetMasterBll();
        private BLL.BDPaymentInfoBll _payInfoBll = new BLL.BDPaymentInfoBll();
        private System.Collections.Hashtable _htSysVar = new System.Collections.Hashtable();
        private BLL.SYSOperatorBll _operatorBll = new BLL.SYSOperatorBll();
        private ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private UControls.UCDateTime ucJKTime;
        private UControls.UCDateTime ucSellDate;
    }
}
