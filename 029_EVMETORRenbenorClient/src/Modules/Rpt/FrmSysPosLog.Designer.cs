namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmSysPosLog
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

        private void InitializeComponent()
        {
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucOper = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.label1 = new System.Windows.Forms.Label();
            this.combOperType = new System.Windows.Forms.ComboBox();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.combOperType);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucOper);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 72);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucOper, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.combOperType, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 460);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(789, 34);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(860, 50);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2013, 1, 9, 10, 58, 55, 26);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(206, 22);
            this.ucdtStart.TabIndex = 90;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 12, 10, 59, 4, 432);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(223, 35);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(190, 22);
            this.ucdtEnd.TabIndex = 91;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucOper
            // 
            this.ucOper.BackValue = null;
            this.ucOper.CodeName = null;
            this.ucOper.CtlWidth = 60;
            this.ucOper.isButtonEnable = true;
            this.ucOper.isEnable = true;
            this.ucOper.Location = new System.Drawing.Point(442, 35);
            this.ucOper.MuteChoose = false;
            this.ucOper.Name = "ucOper";
            this.ucOper.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CASHIER;
            this.ucOper.ShowName = false;
            this.ucOper.Size = new System.Drawing.Size(158, 23);
            this.ucOper.TabIndex = 92;
            this.ucOper.Title = "收 银 员:";
            this.ucOper.TitleIsVisble = true;
            this.ucOper.Value = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(612, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 93;
            this.label1.Text = "操作类型:";
            // 
            // combOperType
            // 
            this.combOperType.FormattingEnabled = true;
            this.combOperType.Items.AddRange(new object[] {
            "DEL-单品取消",
            "RET-退货",
            "OPD-开钱箱",
            "CAN-作废",
            "GDJ-挂单",
            "FLO-流水删除",
            "CHA-换货",
            "DCT-整单打折",
            "OCT-单笔打折",
            "DSH-收取订金",
            "GIV-赠送",
            "GSH-挂账回款",
            "GWQ-购物券",
            "LOK-查询交易",
            "PLU-商品交易录入",
            "PRC-调价",
            "NTI-收取现金",
            "NUM-数量调整",
            "RDSH-返还订金",
            "GRA-授权"});
            this.combOperType.Location = new System.Drawing.Point(672, 35);
            this.combOperType.Name = "combOperType";
            this.combOperType.Size = new System.Drawing.Size(99, 20);
            this.combOperType.TabIndex = 94;
            // 
            // FrmSysPosLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmSysPosLog";
            this.Text = "FrmSysPosLog";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucOper;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combOperType;
    }
}
