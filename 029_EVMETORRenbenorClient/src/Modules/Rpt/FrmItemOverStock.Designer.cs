namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmItemOverStock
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
            this.ucSearchBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.TxtDay = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.TxtMultiple = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucSearchBrand.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.TxtMultiple);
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
            this.pnlCondition.Controls.SetChildIndex(this.TxtMultiple, 0);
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
            this.btnSearch.Location = new System.Drawing.Point(542, 57);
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
            this.ucSearchCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ClsAll;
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
            this.txtValue.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(15, 62);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(485, 12);
            this.labelEx1.TabIndex = 100;
            this.labelEx1.Text = "库存数量是最近        天内销量的        倍或者大于此倍数的商品，被视为积压商品。";
            this.labelEx1.UserProperty = "";
            // 
            // TxtDay
            // 
            this.TxtDay.Location = new System.Drawing.Point(107, 59);
            this.TxtDay.Name = "TxtDay";
            this.TxtDay.Size = new System.Drawing.Size(40, 21);
            this.TxtDay.TabIndex = 101;
            this.TxtDay.Text = "30";
            // 
            // TxtMultiple
            // 
            this.TxtMultiple.Location = new System.Drawing.Point(212, 59);
            this.TxtMultiple.Name = "TxtMultiple";
            this.TxtMultiple.Size = new System.Drawing.Size(40, 21);
            this.TxtMultiple.TabIndex = 102;
            this.TxtMultiple.Text = "5";
            // 
            // FrmItemOverStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmItemOverStock";
            this.Text = "库存积压报表";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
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
        private EVMETOR.Renbenor.ExControls.TextBoxEx TxtMultiple;
        private EVMETOR.Renbenor.ExControls.TextBoxEx TxtDay;
        private EVMETOR.Win.Controls.LabelEx labelEx1;

    }
}
