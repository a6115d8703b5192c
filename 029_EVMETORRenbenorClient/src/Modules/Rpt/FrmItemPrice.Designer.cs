namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmItemPrice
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
            this.ucSearchCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucSearchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucSearchBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucSearchBrand.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucSearchBrand);
            this.pnlCondition.Controls.Add(this.ucSearchCls);
            this.pnlCondition.Controls.Add(this.ucSearchNo);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 101);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchBrand, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 431);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(691, 28);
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
            this.ucSearchCls.Location = new System.Drawing.Point(11, 29);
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
            // ucSearchNo
            // 
            this.ucSearchNo.BackValue = null;
            this.ucSearchNo.CodeName = null;
            this.ucSearchNo.CtlWidth = 100;
            this.ucSearchNo.isButtonEnable = true;
            this.ucSearchNo.isEnable = true;
            this.ucSearchNo.Location = new System.Drawing.Point(456, 29);
            this.ucSearchNo.MuteChoose = false;
            this.ucSearchNo.Name = "ucSearchNo";
            this.ucSearchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Item;
            this.ucSearchNo.ShowName = false;
            this.ucSearchNo.Size = new System.Drawing.Size(200, 23);
            this.ucSearchNo.TabIndex = 97;
            this.ucSearchNo.Title = "货    号:";
            this.ucSearchNo.TitleIsVisble = true;
            this.ucSearchNo.Value = "";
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
            this.ucSearchBrand.Location = new System.Drawing.Point(230, 29);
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
            this.txtValue.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 135;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 3, 10, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 59);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 22);
            this.ucdtStart.TabIndex = 100;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 135;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 3, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(229, 59);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 101;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmItemPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemPrice";
            this.Text = "调价历史";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucSearchBrand.ResumeLayout(false);
            this.ucSearchBrand.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchCls;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchBrand;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchNo;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
    }
}
