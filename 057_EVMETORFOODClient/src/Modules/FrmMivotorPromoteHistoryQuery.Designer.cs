namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmMivotorPromoteHistoryQuery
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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.cbbType = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.ucCls = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBrand = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBrand);
            this.pnlCondition.Controls.Add(this.ucCls);
            this.pnlCondition.Controls.Add(this.txtItemNo);
            this.pnlCondition.Controls.Add(this.label3);
            this.pnlCondition.Controls.Add(this.label4);
            this.pnlCondition.Controls.Add(this.cbbType);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 83);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbType, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label4, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label3, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrand, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 449);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(539, 52);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(644, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 90;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(10, 27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(205, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 90;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 22, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(9, 54);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // cbbType
            // 
            this.cbbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbType.FormattingEnabled = true;
            this.cbbType.Location = new System.Drawing.Point(238, 27);
            this.cbbType.Name = "cbbType";
            this.cbbType.Size = new System.Drawing.Size(100, 20);
            this.cbbType.TabIndex = 113;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(177, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "促销类型:";
            // 
            // txtItemNo
            // 
            this.txtItemNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtItemNo.Location = new System.Drawing.Point(238, 54);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(98, 21);
            this.txtItemNo.TabIndex = 118;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(177, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 117;
            this.label3.Text = "货    号:";
            // 
            // ucCls
            // 
            this.ucCls.BackValue = null;
            this.ucCls.CtlWidth = 90;
            this.ucCls.isButtonEnable = true;
            this.ucCls.isEnable = true;
            this.ucCls.Location = new System.Drawing.Point(344, 29);
            this.ucCls.MuteChoose = false;
            this.ucCls.Name = "ucCls";
            this.ucCls.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.CLS;
            this.ucCls.Size = new System.Drawing.Size(187, 22);
            this.ucCls.TabIndex = 123;
            this.ucCls.Title = "类    别:";
            this.ucCls.TitleIsVisble = true;
            this.ucCls.Value = "";
            // 
            // ucBrand
            // 
            this.ucBrand.BackValue = null;
            this.ucBrand.CtlWidth = 90;
            this.ucBrand.isButtonEnable = true;
            this.ucBrand.isEnable = true;
            this.ucBrand.Location = new System.Drawing.Point(344, 53);
            this.ucBrand.MuteChoose = false;
            this.ucBrand.Name = "ucBrand";
            this.ucBrand.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Brand;
            this.ucBrand.Size = new System.Drawing.Size(187, 22);
            this.ucBrand.TabIndex = 124;
            this.ucBrand.Title = "品    牌:";
            this.ucBrand.TitleIsVisble = true;
            this.ucBrand.Value = "";
            // 
            // FrmMivotorPromoteHistoryQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteHistoryQuery";
            this.Text = "促销历史查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private System.Windows.Forms.Label label4;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbType;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtItemNo;
        private System.Windows.Forms.Label label3;
        private UControls.UCSearchCode ucBrand;
        private UControls.UCSearchCode ucCls;

    }
}
