namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmWsmOperCommClsSummary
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 84);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 448);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(262, 55);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(20, 33);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 91;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(197, 32);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 95;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(85, 57);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(100, 20);
            this.cbbTransNo.TabIndex = 97;
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(25, 57);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 96;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(365, 33);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Operator;
            this.ucscOperId.Size = new System.Drawing.Size(180, 23);
            this.ucscOperId.TabIndex = 98;
            this.ucscOperId.Title = "业务员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmWsmOperCommClsSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmOperCommClsSummary";
            this.Text = "FrmWsmOperCommClsSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbTransNo;
        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private UControls.UCSearchCode ucscOperId;
    }
}
