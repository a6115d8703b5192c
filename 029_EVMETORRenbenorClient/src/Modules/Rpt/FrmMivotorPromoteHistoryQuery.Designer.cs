namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmMivotorPromoteHistoryQuery
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private System.Windows.Forms.Label label4;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbType;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBrand;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucCls;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucItemNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;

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
            this.ucCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucItemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucItemNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucItemNo);
            this.pnlCondition.Controls.Add(this.ucBrand);
            this.pnlCondition.Controls.Add(this.ucCls);
            this.pnlCondition.Controls.Add(this.label4);
            this.pnlCondition.Controls.Add(this.cbbType);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 83);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbType, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label4, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrand, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 449);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(673, 52);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(750, 52);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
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
            this.ucdtEnd.CtlWidth = 100;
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
            this.cbbType.Location = new System.Drawing.Point(462, 26);
            this.cbbType.Name = "cbbType";
            this.cbbType.Size = new System.Drawing.Size(150, 20);
            this.cbbType.TabIndex = 113;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(401, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "促销类型:";
            // 
            // ucCls
            // 
            this.ucCls.BackValue = null;
            this.ucCls.CodeName = null;
            this.ucCls.CtlWidth = 100;
            this.ucCls.isButtonEnable = true;
            this.ucCls.isEnable = true;
            this.ucCls.Location = new System.Drawing.Point(185, 26);
            this.ucCls.MuteChoose = false;
            this.ucCls.Name = "ucCls";
            this.ucCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.类别;
            this.ucCls.ShowName = false;
            this.ucCls.Size = new System.Drawing.Size(200, 22);
            this.ucCls.TabIndex = 123;
            this.ucCls.Title = "类    别:";
            this.ucCls.TitleIsVisble = true;
            this.ucCls.Value = "";
            // 
            // ucBrand
            // 
            this.ucBrand.BackValue = null;
            this.ucBrand.CodeName = null;
            this.ucBrand.CtlWidth = 100;
            this.ucBrand.isButtonEnable = true;
            this.ucBrand.isEnable = true;
            this.ucBrand.Location = new System.Drawing.Point(397, 53);
            this.ucBrand.MuteChoose = false;
            this.ucBrand.Name = "ucBrand";
            this.ucBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.品牌;
            this.ucBrand.ShowName = false;
            this.ucBrand.Size = new System.Drawing.Size(200, 22);
            this.ucBrand.TabIndex = 124;
            this.ucBrand.Title = "品    牌:";
            this.ucBrand.TitleIsVisble = true;
            this.ucBrand.Value = "";
            // 
            // ucItemNo
            // 
            this.ucItemNo.BackValue = null;
            this.ucItemNo.CodeName = null;
            this.ucItemNo.Controls.Add(this.txtValue);
            this.ucItemNo.Controls.Add(this.btnShow);
            this.ucItemNo.CtlWidth = 100;
            this.ucItemNo.isButtonEnable = true;
            this.ucItemNo.isEnable = true;
            this.ucItemNo.Location = new System.Drawing.Point(185, 54);
            this.ucItemNo.MuteChoose = false;
            this.ucItemNo.Name = "ucItemNo";
            this.ucItemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.无;
            this.ucItemNo.ShowName = false;
            this.ucItemNo.Size = new System.Drawing.Size(200, 22);
            this.ucItemNo.TabIndex = 125;
            this.ucItemNo.Title = "货    号:";
            this.ucItemNo.TitleIsVisble = true;
            this.ucItemNo.Value = "";
            // 
            // txtValue
            // 
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(65, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 4;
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
            // FrmMivotorPromoteHistoryQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteHistoryQuery";
            this.Text = "促销历史查询";
            this.Load += new System.EventHandler(this.FrmMivotorPromoteHistoryQuery_Load);
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucItemNo.ResumeLayout(false);
            this.ucItemNo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
