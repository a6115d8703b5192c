namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmMivotorPromoteSummary
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucItemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucItemNo);
            this.pnlCondition.Controls.Add(this.ucCls);
            this.pnlCondition.Controls.SetChildIndex(this.ucCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2015, 1, 29, 11, 25, 52, 515);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(12, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(185, 22);
            this.ucdtStart.TabIndex = 92;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2015, 1, 29, 11, 26, 16, 375);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(12, 66);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(166, 22);
            this.ucdtEnd.TabIndex = 93;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucItemNo
            // 
            this.ucItemNo.BackValue = null;
            this.ucItemNo.CodeName = null;
            this.ucItemNo.CtlWidth = 100;
            this.ucItemNo.isButtonEnable = true;
            this.ucItemNo.isEnable = true;
            this.ucItemNo.Location = new System.Drawing.Point(192, 36);
            this.ucItemNo.MuteChoose = false;
            this.ucItemNo.Name = "ucItemNo";
            this.ucItemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item_Goods;
            this.ucItemNo.ShowName = false;
            this.ucItemNo.Size = new System.Drawing.Size(200, 23);
            this.ucItemNo.TabIndex = 94;
            this.ucItemNo.Title = "货    号:";
            this.ucItemNo.TitleIsVisble = true;
            this.ucItemNo.Value = "";
            // 
            // ucCls
            // 
            this.ucCls.BackValue = null;
            this.ucCls.CodeName = null;
            this.ucCls.CtlWidth = 100;
            this.ucCls.isButtonEnable = true;
            this.ucCls.isEnable = true;
            this.ucCls.Location = new System.Drawing.Point(410, 36);
            this.ucCls.MuteChoose = false;
            this.ucCls.Name = "ucCls";
            this.ucCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Goods_Cls;
            this.ucCls.ShowName = false;
            this.ucCls.Size = new System.Drawing.Size(200, 23);
            this.ucCls.TabIndex = 95;
            this.ucCls.Title = "类    别:";
            this.ucCls.TitleIsVisble = true;
            this.ucCls.Value = "";
            // 
            // FrmMivotorPromoteSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteSummary";
            this.Text = "FrmMivotorPromoteSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCSearchCode ucItemNo;
        private UControls.UCSearchCode ucCls;


    }
}
