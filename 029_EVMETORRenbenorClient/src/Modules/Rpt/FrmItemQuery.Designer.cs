namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmItemQuery
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private EVMETOR.Renbenor.ExControls.TextBoxEx txtQuery;
        private EVMETOR.Win.Controls.LabelEx lbtrans;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkQuery;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValid_days;
        private EVMETOR.Win.Controls.LabelEx lblValid_days;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private UControls.UCSearchCode ucscMain_Supcust;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbxSaleMan;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbxOper;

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
            this.txtQuery = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkQuery = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.lblValid_days = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtValid_days = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscMain_Supcust = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.cbxOper = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cbxSaleMan = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx3);
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.cbxSaleMan);
            this.pnlCondition.Controls.Add(this.cbxOper);
            this.pnlCondition.Controls.Add(this.ucscMain_Supcust);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.txtValid_days);
            this.pnlCondition.Controls.Add(this.lblValid_days);
            this.pnlCondition.Controls.Add(this.chkQuery);
            this.pnlCondition.Controls.Add(this.txtQuery);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 100);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chkQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblValid_days, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtValid_days, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscMain_Supcust, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxOper, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbxSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx3, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 432);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(693, 33);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(693, 63);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(154, 35);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(282, 21);
            this.txtQuery.TabIndex = 95;
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(7, 38);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(149, 12);
            this.lbtrans.TabIndex = 94;
            this.lbtrans.Text = "输入编码、名称或助记码：";
            this.lbtrans.UserProperty = "";
            // 
            // chkQuery
            // 
            this.chkQuery.AutoSize = true;
            this.chkQuery.BackColor = System.Drawing.Color.Transparent;
            this.chkQuery.Checked = true;
            this.chkQuery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuery.Location = new System.Drawing.Point(444, 38);
            this.chkQuery.Name = "chkQuery";
            this.chkQuery.Size = new System.Drawing.Size(72, 16);
            this.chkQuery.TabIndex = 96;
            this.chkQuery.Text = "模糊查询";
            this.chkQuery.UseVisualStyleBackColor = true;
            // 
            // lblValid_days
            // 
            this.lblValid_days.AutoSize = true;
            this.lblValid_days.BackColor = System.Drawing.Color.Transparent;
            this.lblValid_days.Location = new System.Drawing.Point(527, 38);
            this.lblValid_days.Name = "lblValid_days";
            this.lblValid_days.Size = new System.Drawing.Size(65, 12);
            this.lblValid_days.TabIndex = 97;
            this.lblValid_days.Text = "建档天数：";
            this.lblValid_days.UserProperty = "";
            // 
            // txtValid_days
            // 
            this.txtValid_days.ByteCount = 6;
            this.txtValid_days.Location = new System.Drawing.Point(590, 35);
            this.txtValid_days.Name = "txtValid_days";
            this.txtValid_days.Size = new System.Drawing.Size(51, 21);
            this.txtValid_days.TabIndex = 98;
            this.txtValid_days.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(644, 38);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(29, 12);
            this.labelEx1.TabIndex = 99;
            this.labelEx1.Text = "(天)";
            this.labelEx1.UserProperty = "";
            // 
            // ucscMain_Supcust
            // 
            this.ucscMain_Supcust.BackValue = null;
            this.ucscMain_Supcust.CodeName = null;
            this.ucscMain_Supcust.CtlWidth = 100;
            this.ucscMain_Supcust.isButtonEnable = true;
            this.ucscMain_Supcust.isEnable = true;
            this.ucscMain_Supcust.Location = new System.Drawing.Point(3, 65);
            this.ucscMain_Supcust.MuteChoose = false;
            this.ucscMain_Supcust.Name = "ucscMain_Supcust";
            this.ucscMain_Supcust.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Z;
            this.ucscMain_Supcust.ShowName = false;
            this.ucscMain_Supcust.Size = new System.Drawing.Size(200, 23);
            this.ucscMain_Supcust.TabIndex = 100;
            this.ucscMain_Supcust.Title = "供应商：";
            this.ucscMain_Supcust.TitleIsVisble = true;
            this.ucscMain_Supcust.Value = "";
            // 
            // cbxOper
            // 
            this.cbxOper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOper.FormattingEnabled = true;
            this.cbxOper.Items.AddRange(new object[] {
            "",
            "按比率",
            "按金额"});
            this.cbxOper.Location = new System.Drawing.Point(334, 65);
            this.cbxOper.Name = "cbxOper";
            this.cbxOper.Size = new System.Drawing.Size(100, 20);
            this.cbxOper.TabIndex = 101;
            this.cbxOper.Visible = false;
            // 
            // cbxSaleMan
            // 
            this.cbxSaleMan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSaleMan.FormattingEnabled = true;
            this.cbxSaleMan.Items.AddRange(new object[] {
            "",
            "按比率",
            "按金额"});
            this.cbxSaleMan.Location = new System.Drawing.Point(567, 65);
            this.cbxSaleMan.Name = "cbxSaleMan";
            this.cbxSaleMan.Size = new System.Drawing.Size(100, 20);
            this.cbxSaleMan.TabIndex = 102;
            this.cbxSaleMan.Visible = false;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(236, 70);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(95, 12);
            this.labelEx2.TabIndex = 103;
            this.labelEx2.Text = "营业员提成方式:";
            this.labelEx2.UserProperty = "";
            this.labelEx2.Visible = false;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(470, 70);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(95, 12);
            this.labelEx3.TabIndex = 104;
            this.labelEx3.Text = "业务员提成方式:";
            this.labelEx3.UserProperty = "";
            this.labelEx3.Visible = false;
            // 
            // FrmItemQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemQuery";
            this.Text = "商品查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
