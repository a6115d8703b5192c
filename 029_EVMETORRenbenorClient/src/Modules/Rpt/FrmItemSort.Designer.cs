namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmItemSort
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
            this.ucSearchCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucSearchBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.txtNewItemDay = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtTop = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucSearchBrand.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.txtTop);
            this.pnlCondition.Controls.Add(this.txtNewItemDay);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucSearchBrand);
            this.pnlCondition.Controls.Add(this.ucSearchCls);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 101);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchBrand, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtNewItemDay, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtTop, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 431);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(613, 58);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucSearchCls
            // 
            this.ucSearchCls.BackValue = null;
            this.ucSearchCls.CodeName = null;
            this.ucSearchCls.CtlWidth = 100;
            this.ucSearchCls.isButtonEnable = true;
            this.ucSearchCls.isEnable = true;
            this.ucSearchCls.Location = new System.Drawing.Point(11, 60);
            this.ucSearchCls.MuteChoose = false;
            this.ucSearchCls.Name = "ucSearchCls";
            this.ucSearchCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls;
            this.ucSearchCls.ShowName = false;
            this.ucSearchCls.Size = new System.Drawing.Size(200, 23);
            this.ucSearchCls.TabIndex = 98;
            this.ucSearchCls.Title = "类    别:";
            this.ucSearchCls.TitleIsVisble = true;
            this.ucSearchCls.Value = "";
            // 
            // ucSearchBrand
            // 
            this.ucSearchBrand.BackValue = null;
            this.ucSearchBrand.CodeName = null;
            this.ucSearchBrand.Controls.Add(this.btnShow);
            this.ucSearchBrand.Controls.Add(this.txtValue);
            this.ucSearchBrand.CtlWidth = 100;
            this.ucSearchBrand.isButtonEnable = true;
            this.ucSearchBrand.isEnable = true;
            this.ucSearchBrand.Location = new System.Drawing.Point(230, 60);
            this.ucSearchBrand.MuteChoose = false;
            this.ucSearchBrand.Name = "ucSearchBrand";
            this.ucSearchBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Brand;
            this.ucSearchBrand.ShowName = false;
            this.ucSearchBrand.Size = new System.Drawing.Size(200, 23);
            this.ucSearchBrand.TabIndex = 99;
            this.ucSearchBrand.Title = "品    牌:";
            this.ucSearchBrand.TitleIsVisble = true;
            this.ucSearchBrand.Value = "";
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(169, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(30, 22);
            this.btnShow.TabIndex = 9;
            this.btnShow.Text = "…";
            this.btnShow.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(65, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextType = 5;
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 135;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 3, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = false;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(230, 29);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 103;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 135;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 3, 10, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 22);
            this.ucdtStart.TabIndex = 102;
            this.ucdtStart.Title = "开始时间:";
            // 
            // txtNewItemDay
            // 
            this.txtNewItemDay.Location = new System.Drawing.Point(505, 29);
            this.txtNewItemDay.Name = "txtNewItemDay";
            this.txtNewItemDay.Size = new System.Drawing.Size(82, 21);
            this.txtNewItemDay.TabIndex = 104;
            this.txtNewItemDay.Text = "0";
            // 
            // txtTop
            // 
            this.txtTop.Location = new System.Drawing.Point(505, 60);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(82, 21);
            this.txtTop.TabIndex = 105;
            this.txtTop.Text = "100";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(444, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 106;
            this.labelEx1.Text = "新品天数:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(456, 65);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(47, 12);
            this.labelEx2.TabIndex = 107;
            this.labelEx2.Text = "排行数:";
            this.labelEx2.UserProperty = "";
            // 
            // FrmItemSort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemSort";
            this.Text = "商品销售排行";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucSearchBrand.ResumeLayout(false);
            this.ucSearchBrand.PerformLayout();
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchCls;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchBrand;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtTop;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNewItemDay;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
    }
}
