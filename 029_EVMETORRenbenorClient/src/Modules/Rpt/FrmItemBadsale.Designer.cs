namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmItemBadsale
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchCls;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSearchBrand;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
        private ExControls.TextBoxEx TxtNum;
        private ExControls.TextBoxEx TxtDay;
        private ExControls.LabelEx labelEx1;
        private ExControls.LabelEx labelEx2;
        private ExControls.TextBoxEx TxtTop;
        private ExControls.CheckBoxEx chk_NonZero;
        private Client.UControls.UCSearchCode ucscMain_Supcust;
        private ExControls.TextBoxEx object_915bfc63_9360_48c9_8641_5285157dba76;
        private ExControls.ButtonEx object_89e8de2d_652b_4da7_a134_b9cf539aeafb;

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
            this.ucSearchBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.TxtDay = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.TxtNum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscMain_Supcust = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.object_915bfc63_9360_48c9_8641_5285157dba76 = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.labelEx2 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.TxtTop = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.chk_NonZero = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucSearchBrand.SuspendLayout();
            this.ucscMain_Supcust.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.chk_NonZero);
            this.pnlCondition.Controls.Add(this.TxtTop);
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.ucscMain_Supcust);
            this.pnlCondition.Controls.Add(this.TxtNum);
            this.pnlCondition.Controls.Add(this.TxtDay);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucSearchBrand);
            this.pnlCondition.Controls.Add(this.ucSearchCls);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 101);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchCls, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSearchBrand, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.TxtDay, 0);
            this.pnlCondition.Controls.SetChildIndex(this.TxtNum, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscMain_Supcust, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.TxtTop, 0);
            this.pnlCondition.Controls.SetChildIndex(this.chk_NonZero, 0);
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
            this.btnSearch.Location = new System.Drawing.Point(658, 60);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(756, 62);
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
            this.ucSearchCls.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(5));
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
            this.ucSearchBrand.Location = new System.Drawing.Point(225, 29);
            this.ucSearchBrand.MuteChoose = false;
            this.ucSearchBrand.Name = "ucSearchBrand";
            this.ucSearchBrand.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(6));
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
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(15, 62);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(383, 12);
            this.labelEx1.TabIndex = 100;
            this.labelEx1.Text = "在最近        天内,销量小于或等于        件的商品，被视为滞销。";
            this.labelEx1.UserProperty = "";
            // 
            // TxtDay
            // 
            this.TxtDay.Location = new System.Drawing.Point(57, 59);
            this.TxtDay.Name = "TxtDay";
            this.TxtDay.Size = new System.Drawing.Size(40, 21);
            this.TxtDay.TabIndex = 101;
            this.TxtDay.Text = "30";
            // 
            // TxtNum
            // 
            this.TxtNum.Location = new System.Drawing.Point(218, 59);
            this.TxtNum.Name = "TxtNum";
            this.TxtNum.Size = new System.Drawing.Size(40, 21);
            this.TxtNum.TabIndex = 102;
            this.TxtNum.Text = "0";
            // 
            // ucscMain_Supcust
            // 
            this.ucscMain_Supcust.BackValue = null;
            this.ucscMain_Supcust.CodeName = null;
            this.ucscMain_Supcust.Controls.Add(this.object_915bfc63_9360_48c9_8641_5285157dba76);
            this.ucscMain_Supcust.Controls.Add(this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb);
            this.ucscMain_Supcust.CtlWidth = 100;
            this.ucscMain_Supcust.isButtonEnable = true;
            this.ucscMain_Supcust.isEnable = true;
            this.ucscMain_Supcust.Location = new System.Drawing.Point(440, 29);
            this.ucscMain_Supcust.MuteChoose = false;
            this.ucscMain_Supcust.Name = "ucscMain_Supcust";
            this.ucscMain_Supcust.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(3));
            this.ucscMain_Supcust.ShowName = false;
            this.ucscMain_Supcust.Size = new System.Drawing.Size(200, 23);
            this.ucscMain_Supcust.TabIndex = 103;
            this.ucscMain_Supcust.Title = "供应商：";
            this.ucscMain_Supcust.TitleIsVisble = true;
            this.ucscMain_Supcust.Value = "";
            // 
            // object_915bfc63_9360_48c9_8641_5285157dba76
            // 
            this.object_915bfc63_9360_48c9_8641_5285157dba76.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.object_915bfc63_9360_48c9_8641_5285157dba76.Location = new System.Drawing.Point(65, 0);
            this.object_915bfc63_9360_48c9_8641_5285157dba76.Name = "object_915bfc63_9360_48c9_8641_5285157dba76";
            this.object_915bfc63_9360_48c9_8641_5285157dba76.Size = new System.Drawing.Size(100, 21);
            this.object_915bfc63_9360_48c9_8641_5285157dba76.TabIndex = 4;
            // 
            // object_89e8de2d_652b_4da7_a134_b9cf539aeafb
            // 
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.ForeColor = System.Drawing.Color.Transparent;
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.Location = new System.Drawing.Point(169, 0);
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.Name = "object_89e8de2d_652b_4da7_a134_b9cf539aeafb";
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.Size = new System.Drawing.Size(30, 22);
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.TabIndex = 9;
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.Text = "…";
            this.object_89e8de2d_652b_4da7_a134_b9cf539aeafb.UseVisualStyleBackColor = true;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(401, 63);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(125, 12);
            this.labelEx2.TabIndex = 104;
            this.labelEx2.Text = "显示前        条记录";
            this.labelEx2.UserProperty = "";
            // 
            // TxtTop
            // 
            this.TxtTop.Location = new System.Drawing.Point(444, 60);
            this.TxtTop.Name = "TxtTop";
            this.TxtTop.Size = new System.Drawing.Size(40, 21);
            this.TxtTop.TabIndex = 105;
            this.TxtTop.Text = "100";
            // 
            // chk_NonZero
            // 
            this.chk_NonZero.AutoSize = true;
            this.chk_NonZero.BackColor = System.Drawing.Color.Transparent;
            this.chk_NonZero.Location = new System.Drawing.Point(658, 29);
            this.chk_NonZero.Name = "chk_NonZero";
            this.chk_NonZero.Size = new System.Drawing.Size(138, 16);
            this.chk_NonZero.TabIndex = 106;
            this.chk_NonZero.Text = "过滤掉库存为0的商品";
            this.chk_NonZero.UseVisualStyleBackColor = false;
            // 
            // FrmItemBadsale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "ItemBadsale";
            this.Text = "商品滞销排行";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucSearchBrand.ResumeLayout(false);
            this.ucSearchBrand.PerformLayout();
            this.ucscMain_Supcust.ResumeLayout(false);
            this.ucscMain_Supcust.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
