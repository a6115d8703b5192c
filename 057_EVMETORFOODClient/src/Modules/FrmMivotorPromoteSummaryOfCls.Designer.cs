namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmMivotorPromoteSummaryOfCls
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private System.Windows.Forms.Label label4;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbRule;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPlanNo;
        private System.Windows.Forms.Label label1;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucCls;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtPlanNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbbRule = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.ucCls = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucCls);
            this.pnlCondition.Controls.Add(this.label4);
            this.pnlCondition.Controls.Add(this.cbbRule);
            this.pnlCondition.Controls.Add(this.txtPlanNo);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 78);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtPlanNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRule, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label4, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCls, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 454);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(374, 51);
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
            this.ucdtStart.Location = new System.Drawing.Point(11, 26);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(205, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 22, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(10, 53);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(182, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 109;
            this.label1.Text = "促销方案:";
            // 
            // txtPlanNo
            // 
            this.txtPlanNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPlanNo.Location = new System.Drawing.Point(245, 26);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.Size = new System.Drawing.Size(116, 21);
            this.txtPlanNo.TabIndex = 110;
            // 
            // cbbRule
            // 
            this.cbbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRule.FormattingEnabled = true;
            this.cbbRule.Location = new System.Drawing.Point(432, 26);
            this.cbbRule.Name = "cbbRule";
            this.cbbRule.Size = new System.Drawing.Size(121, 20);
            this.cbbRule.TabIndex = 113;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(372, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "特价类型:";
            // 
            // ucCls
            // 
            this.ucCls.BackValue = null;
            this.ucCls.CtlWidth = 90;
            this.ucCls.isButtonEnable = true;
            this.ucCls.isEnable = true;
            this.ucCls.Location = new System.Drawing.Point(178, 51);
            this.ucCls.MuteChoose = false;
            this.ucCls.Name = "ucCls";
            this.ucCls.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ItemCls;
            this.ucCls.Size = new System.Drawing.Size(186, 23);
            this.ucCls.TabIndex = 117;
            this.ucCls.Title = "类    别:";
            this.ucCls.TitleIsVisble = true;
            this.ucCls.Value = "";
            // 
            // FrmMivotorPromoteSummaryOfCls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteSummaryOfCls";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
