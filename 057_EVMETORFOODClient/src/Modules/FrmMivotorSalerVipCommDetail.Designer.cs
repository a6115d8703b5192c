namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmMivotorSalerVipCommDetail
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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscVipNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.txtItemNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucscVipNo);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 89);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscVipNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtItemNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 443);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(427, 57);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(6, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(171, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 13, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(7, 57);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(170, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(179, 30);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SaleMan;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "营 业 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // ucscVipNo
            // 
            this.ucscVipNo.BackValue = null;
            this.ucscVipNo.CtlWidth = 80;
            this.ucscVipNo.isButtonEnable = true;
            this.ucscVipNo.isEnable = true;
            this.ucscVipNo.Location = new System.Drawing.Point(179, 57);
            this.ucscVipNo.MuteChoose = false;
            this.ucscVipNo.Name = "ucscVipNo";
            this.ucscVipNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.VipCard;
            this.ucscVipNo.Size = new System.Drawing.Size(178, 23);
            this.ucscVipNo.TabIndex = 110;
            this.ucscVipNo.Title = "会 员 ID:";
            this.ucscVipNo.TitleIsVisble = true;
            this.ucscVipNo.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(368, 37);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 111;
            this.labelEx1.Text = "商品编码:";
            this.labelEx1.UserProperty = "";
            // 
            // txtItemNo
            // 
            this.txtItemNo.Location = new System.Drawing.Point(427, 33);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(100, 21);
            this.txtItemNo.TabIndex = 112;
            // 
            // FrmMivotorSalerVipCommDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorSalerVipCommDetail";
            this.Text = "客户销售汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscOperId;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscVipNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemNo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
    }
}
