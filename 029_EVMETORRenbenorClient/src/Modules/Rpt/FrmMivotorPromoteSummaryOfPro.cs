/*
 * Builds a promotion summary report query form with a date range, a plan-number box and a range
 * drop-down. It overrides FrmRptQuery hooks to set the grid columns and to turn the inputs into a
 * SheetQueryParamsEntity. InitControls loads the range items that GetSqlWhereCondtions later reads
 * back, so it must run first.
 */
using EVMETOR.Renbenor.Client.FormBase;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 商品汇总
    /// </summary>
    public class FrmMivotorPromoteSummaryOfPro : FrmRptQuery
    {
        /// <summary>
        /// Owns the text box and drop-down that are built with it, and is disposed together with
        /// the form.
        /// </summary>
        private IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private Label label2;
        private ComboBoxEx cbbRange;
        private TextBoxEx txtPlanNo;
        private Label label1;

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
            this.label1 = new System.Windows.Forms.Label();
            this.txtPlanNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.cbbRange = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.label2);
            this.pnlCondition.Controls.Add(this.cbbRange);
            this.pnlCondition.Controls.Add(this.txtPlanNo);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 79);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtPlanNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRange, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label2, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 453);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(371, 24);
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
            this.ucdtStart.Location = new System.Drawing.Point(9, 26);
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
            this.ucdtEnd.Location = new System.Drawing.Point(8, 53);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(185, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 109;
            this.label1.Text = "促销单号:";
            // 
            // txtPlanNo
            // 
            this.txtPlanNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPlanNo.Location = new System.Drawing.Point(248, 26);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.Size = new System.Drawing.Size(116, 21);
            this.txtPlanNo.TabIndex = 110;
            // 
            // cbbRange
            // 
            this.cbbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRange.FormattingEnabled = true;
            this.cbbRange.Location = new System.Drawing.Point(248, 53);
            this.cbbRange.Name = "cbbRange";
            this.cbbRange.Size = new System.Drawing.Size(116, 20);
            this.cbbRange.TabIndex = 112;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(185, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 114;
            this.label2.Text = "促销范围:";
            // 
            // FrmMivotorPromoteSummaryOfPro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteSummaryOfPro";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        public FrmMivotorPromoteSummaryOfPro()
        {
            this.InitializeComponent();

        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that it holds only the six columns added below;
            // the three numeric columns are right-aligned and use quantity or amount formatting.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("plan_no", "促销单号", 150);
            this.dgvSearch.Add("plan_name", "促销内容", 120);
            this.dgvSearch.Add("range_flag", "范围名称", 80);
            this.dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.qty);
            this.dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amt, PriceGrantType.sale_amt);
            this.dgvSearch.Add("pref_amt", "优惠金额", 100, AlignmentMethod.Right, false, GlobalFormatType.Std2, PriceGrantType.sale_amt);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);

        }

        protected override void InitControls()
        {

            // The look-back span comes from the system parameter Report_Query_day, with a default
            // of "30". For 30, the start date is today minus 30 days, and this replaces the
            // designer's fixed dates.
            int t = EVMETOR.Renbenor.Util.SIString.TryInt(EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-t);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.cbbRange.Items.Clear();
            // Each ListItem pairs the code sent in the query with its caption. Setting index 0
            // makes sure SelectedItem is set before GetSqlWhereCondtions casts it.
            this.cbbRange.Items.Add(new ListItem("%", "全部"));
            this.cbbRange.Items.Add(new ListItem("A", "全场"));
            this.cbbRange.Items.Add(new ListItem("B", "品牌"));
            this.cbbRange.Items.Add(new ListItem("C", "类别"));
            this.cbbRange.Items.Add(new ListItem("D", "商品"));
            this.cbbRange.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {

            // The range code goes in VipType and the trimmed plan number in FlowNo. The dates pass
            // through DateTime.ToString, so their text follows the current culture.
            return new SheetQueryParamsEntity()
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                VipType = (this.cbbRange.SelectedItem as ListItem).ID,
                FlowNo = this.txtPlanNo.Text.Trim(),
                BranchNo = EVMETOR.Renbenor.Common.Global.GVar.BranchNo
            };

        }
    }
}
