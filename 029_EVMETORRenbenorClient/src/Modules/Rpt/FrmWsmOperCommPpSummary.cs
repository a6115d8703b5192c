using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 业务员品牌提成统计
    /// </summary>
    public class FrmWsmOperCommPpSummary : Client.FormBase.FrmRptQuery
    {
        #region Constructor

        /// <summary>
        /// Brand-level commission summary per salesperson; the query and grid layout come from the
        /// base report form.
        /// </summary>
        public FrmWsmOperCommPpSummary()
            : base()
        {
            InitializeComponent();
            this.Text = "业务员品牌销售提成";

        }

        #endregion

        #region Private/Protected Methods

        protected override void InitControls()
        {
            // The default look-back span comes from a system parameter, falling back to 30 days;
            // with 30, the start date is today minus 30 days.
            int day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-day);
            this.ucdtEnd.DateValue = System.DateTime.Today;
            // Index 0 is the all option, so the first query is unfiltered by document type.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("order_man", "业务员", 80);
            this.dgvSearch.Add("oper_name", "业务员姓名", 100);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("brand_name", "品牌名称", 100);
            this.dgvSearch.Add("sum_money", "销售金额", 100, AlignmentMethod.Right, true,
                                       GlobalFormatType.Default, PriceGrantType.OnlyCostPriLmt);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true,
                                       GlobalFormatType.Default, PriceGrantType.OnlyCostPriLmt);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity qry = new SheetQueryParamsEntity();
            qry.BeginDate = ucdtStart.DateValue.ToString();
            qry.EndDate = ucdtEnd.DateValue.ToString();
            qry.OperID = ucscOperId.Value.ToString();
            qry.BranchNo = GVar.BranchNo;//门店代码
            // The branch picks a document-type code from the combo's visible text; anything other
            // than the all or sales captions falls through to returns, so renaming a caption in
            // the designer silently changes the filter.
            if (cbbTransNo.Text.Trim() == "全部")
            {
                // "%" reads as a match-anything wildcard for the document-type filter, so the all
                // option covers both sales and returns.
                qry.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                qry.TransNo = "SO";
            }
            else
            {
                qry.TransNo = "RI";
            }
            // A rate of zero is meaningful: per the label beside the box, zero means each item's
            // or category's own rate is used instead of one flat rate.
            qry.Rate = SIString.TryDec(this.txtRate.Text.Trim());
            return qry;
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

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
            this.cbbTransNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.lbtrans = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscOperId = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.labelEx2);
            this.pnlCondition.Controls.Add(this.txtRate);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.cbbTransNo);
            this.pnlCondition.Controls.Add(this.lbtrans);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 80);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbtrans, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbTransNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtRate, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx2, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 452);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            this.btnSearch.Location = new System.Drawing.Point(839, 34);
            this.btnExtQuery.Location = new System.Drawing.Point(925, 35);
            this.btnExtQuery.Size = new System.Drawing.Size(83, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(4, 34);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 91;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 2, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(181, 33);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 95;
            this.ucdtEnd.Title = "结束日期:";
            // 
            // cbbTransNo
            // 
            this.cbbTransNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransNo.FormattingEnabled = true;
            this.cbbTransNo.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbbTransNo.Location = new System.Drawing.Point(598, 36);
            this.cbbTransNo.Name = "cbbTransNo";
            this.cbbTransNo.Size = new System.Drawing.Size(84, 20);
            this.cbbTransNo.TabIndex = 97;
            // 
            // lbtrans
            // 
            this.lbtrans.AutoSize = true;
            this.lbtrans.BackColor = System.Drawing.Color.Transparent;
            this.lbtrans.Location = new System.Drawing.Point(536, 40);
            this.lbtrans.Name = "lbtrans";
            this.lbtrans.Size = new System.Drawing.Size(59, 12);
            this.lbtrans.TabIndex = 96;
            this.lbtrans.Text = "单据类型:";
            this.lbtrans.UserProperty = "";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CodeName = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(349, 34);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.OPERATION;
            this.ucscOperId.ShowName = false;
            this.ucscOperId.Size = new System.Drawing.Size(180, 23);
            this.ucscOperId.TabIndex = 98;
            this.ucscOperId.Title = "业务员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(690, 63);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(131, 12);
            this.labelEx2.TabIndex = 118;
            this.labelEx2.Text = "为0时取商品或类别比率";
            this.labelEx2.UserProperty = "";
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(751, 35);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(70, 21);
            this.txtRate.TabIndex = 117;
            this.txtRate.Text = "0.00";
            this.txtRate.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(688, 40);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 116;
            this.labelEx1.Text = "提成比率:";
            this.labelEx1.UserProperty = "";
            // 
            // FrmWsmOperCommPpSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmWsmOperCommPpSummary";
            this.Text = "FrmWsmOperCommPpSummary";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;
        private ComboBoxEx cbbTransNo;
        private LabelEx lbtrans;
        private UControls.UCSearchCode ucscOperId;
        private LabelEx labelEx2;
        private ExControls.TextBoxEx txtRate;
        private LabelEx labelEx1;
  }
}
