using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using System;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmMivotorPromoteQuery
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
   

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPlanNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbbRange = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cbbRule = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtItemNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.ucCls = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBrand = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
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
            this.pnlCondition.Controls.Add(this.label2);
            this.pnlCondition.Controls.Add(this.cbbRule);
            this.pnlCondition.Controls.Add(this.cbbRange);
            this.pnlCondition.Controls.Add(this.txtPlanNo);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 83);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtPlanNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRange, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRule, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label2, 0);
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
            this.btnSearch.Location = new System.Drawing.Point(578, 54);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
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
            this.ucdtStart.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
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
            this.ucdtEnd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(178, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 109;
            this.label1.Text = "促销单号:";
            // 
            // txtPlanNo
            // 
            this.txtPlanNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPlanNo.Location = new System.Drawing.Point(238, 27);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.Size = new System.Drawing.Size(116, 21);
            this.txtPlanNo.TabIndex = 110;
            // 
            // cbbRange
            // 
            this.cbbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRange.FormattingEnabled = true;
            this.cbbRange.Location = new System.Drawing.Point(417, 27);
            this.cbbRange.Name = "cbbRange";
            this.cbbRange.Size = new System.Drawing.Size(116, 20);
            this.cbbRange.TabIndex = 112;
            // 
            // cbbRule
            // 
            this.cbbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRule.FormattingEnabled = true;
            this.cbbRule.Location = new System.Drawing.Point(813, 25);
            this.cbbRule.Name = "cbbRule";
            this.cbbRule.Size = new System.Drawing.Size(115, 20);
            this.cbbRule.TabIndex = 113;
            this.cbbRule.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(357, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 114;
            this.label2.Text = "促销范围:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(752, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "特价类型:";
            this.label4.Visible = false;
            // 
            // txtItemNo
            // 
            this.txtItemNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtItemNo.Location = new System.Drawing.Point(238, 55);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(116, 21);
            this.txtItemNo.TabIndex = 118;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(178, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 117;
            this.label3.Text = "货    号:";
            // 
            // ucCls
            // 
            this.ucCls.BackValue = null;
            this.ucCls.CodeName = null;
            this.ucCls.CtlWidth = 100;
            this.ucCls.isButtonEnable = true;
            this.ucCls.isEnable = true;
            this.ucCls.Location = new System.Drawing.Point(535, 27);
            this.ucCls.MuteChoose = false;
            this.ucCls.Name = "ucCls";
            this.ucCls.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.CLS;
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
            this.ucBrand.Location = new System.Drawing.Point(356, 54);
            this.ucBrand.MuteChoose = false;
            this.ucBrand.Name = "ucBrand";
            this.ucBrand.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BRAND;
            this.ucBrand.ShowName = false;
            this.ucBrand.Size = new System.Drawing.Size(200, 22);
            this.ucBrand.TabIndex = 124;
            this.ucBrand.Title = "品    牌:";
            this.ucBrand.TitleIsVisble = true;
            this.ucBrand.Value = "";
            // 
            // FrmMivotorPromoteQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteQuery";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private Label label4;
        private Label label2;
        private ComboBoxEx cbbRule;
        private ComboBoxEx cbbRange;
        private TextBoxEx txtPlanNo;
        private Label label1;
        private TextBoxEx txtItemNo;
        private Label label3;
        private UCSearchCode ucBrand;
        private UCSearchCode ucCls;

    }
}
