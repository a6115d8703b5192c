namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmMivotorSaleSend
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
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscSaleman = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.lable1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtOper = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.txtOper);
            this.pnlCondition.Controls.Add(this.ucSheetNo);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucscSaleman);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.lable1);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 91);
            this.pnlCondition.Controls.SetChildIndex(this.lable1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSaleman, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtOper, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 441);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(402, 50);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(502, 51);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 14, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(10, 51);
            this.ucdtEnd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(196, 22);
            this.ucdtEnd.TabIndex = 122;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 24);
            this.ucdtStart.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 114;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscSaleman
            // 
            this.ucscSaleman.BackValue = null;
            this.ucscSaleman.CodeName = null;
            this.ucscSaleman.CtlWidth = 80;
            this.ucscSaleman.isButtonEnable = true;
            this.ucscSaleman.isEnable = true;
            this.ucscSaleman.Location = new System.Drawing.Point(207, 51);
            this.ucscSaleman.MuteChoose = false;
            this.ucscSaleman.Name = "ucscSaleman";
            this.ucscSaleman.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SALEMAN;
            this.ucscSaleman.ShowName = false;
            this.ucscSaleman.Size = new System.Drawing.Size(178, 23);
            this.ucscSaleman.TabIndex = 130;
            this.ucscSaleman.Title = "营 业 员:";
            this.ucscSaleman.TitleIsVisble = true;
            this.ucscSaleman.Value = "";
            this.ucscSaleman.Visible = false;
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = true;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(207, 25);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BORG;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 136;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // ucSheetNo
            // 
            this.ucSheetNo.ByteCount = 20000;
            this.ucSheetNo.CtlWidth = 124;
            this.ucSheetNo.isReadOnly = false;
            this.ucSheetNo.Location = new System.Drawing.Point(606, 25);
            this.ucSheetNo.MaxLength = 32767;
            this.ucSheetNo.Name = "ucSheetNo";
            this.ucSheetNo.PasswordChar = '\0';
            this.ucSheetNo.Size = new System.Drawing.Size(194, 22);
            this.ucSheetNo.TabIndex = 138;
            this.ucSheetNo.Title = "小 票 号:";
            this.ucSheetNo.txtEnabled = true;
            this.ucSheetNo.Value = "";
            // 
            // lable1
            // 
            this.lable1.AutoSize = true;
            this.lable1.BackColor = System.Drawing.Color.Transparent;
            this.lable1.Location = new System.Drawing.Point(400, 29);
            this.lable1.Name = "lable1";
            this.lable1.Size = new System.Drawing.Size(47, 12);
            this.lable1.TabIndex = 139;
            this.lable1.Text = "收银员:";
            this.lable1.UserProperty = "";
            // 
            // txtOper
            // 
            this.txtOper.Location = new System.Drawing.Point(454, 26);
            this.txtOper.Name = "txtOper";
            this.txtOper.Size = new System.Drawing.Size(146, 21);
            this.txtOper.TabIndex = 140;
            // 
            // FrmMivotorSaleSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSaleSend";
            this.Text = "FrmMivotorSaleSend";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Client.UControls.UCDateTime ucdtEnd;
        private Client.UControls.UCDateTime ucdtStart;
        private Client.UControls.UCSearchCode ucscSaleman;
        private Client.UControls.UCSearchCode ucBranchNo;
        private Client.UControls.UCTextView ucSheetNo;
        private EVMETOR.Win.Controls.LabelEx lable1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtOper;
    }
}
