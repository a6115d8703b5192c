/*
 * Defines a promotion sales report form that lists quantity, sales and discount per special-price
 * type, filtered by a date range and a price rule. InitControls sets the default dates and fills
 * the rule list. InitGridViewColumns lays out the grid. GetSqlWhereCondtions turns the chosen
 * values into a SheetQueryParamsEntity, and because it reads the rule selection as a ListItem, the
 * list must be loaded first.
 */
using EVMETOR.FOOD.BLL;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmMivotorPromoteSummaryOfSpe : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private Label label4;
        private ComboBoxEx cbbRule;

        public FrmMivotorPromoteSummaryOfSpe()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new UCDateTime();
            this.ucdtEnd = new UCDateTime();
            this.cbbRule = new ComboBoxEx(this.components);
            this.label4 = new Label();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.label4);
            this.pnlCondition.Controls.Add(this.cbbRule);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 53);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbbRule, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label4, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 479);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(569, 27);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 27);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(205, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new DateTime(2012, 12, 22, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Short;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(183, 27);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // cbbRule
            // 
            this.cbbRule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbRule.FormattingEnabled = true;
            this.cbbRule.Location = new System.Drawing.Point(427, 27);
            this.cbbRule.Name = "cbbRule";
            this.cbbRule.Size = new System.Drawing.Size(121, 20);
            this.cbbRule.TabIndex = 113;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(362, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "特价类型:";
            // 
            // FrmMivotorPromoteSummaryOfSpe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteSummaryOfSpe";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first avoids duplicate columns on a repeated call. Unlike the plan summary,
            // there are no plan number or name columns, only the type and its totals.
            dgvSearch.ListColumn.Clear();
           
            dgvSearch.Add("spec_flag", "特价类型", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.整数, PriceGrantType.Default);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.金额, PriceGrantType.Sale_Money);
            dgvSearch.Add("pref_amt", "优惠金额", 100, AlignmentMethod.Right, false, GlobalFormatType.单价, PriceGrantType.Sale_Money);

            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // This uses the same look-back rule as the plan summary: a parameter of 30 gives a
            // start 30 days before today and an end of today at midnight.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;

            cbbRule.Items.Clear();
            // "%" stands for every rule and is the default. The two-letter codes are the values
            // that reach the query.
            cbbRule.Items.Add(new ListItem("%", "全部"));
            cbbRule.Items.Add(new ListItem("ps", "单笔议价"));
            cbbRule.Items.Add(new ListItem("pa", "整笔议价"));
            cbbRule.Items.Add(new ListItem("ds", "单笔折扣"));
            cbbRule.Items.Add(new ListItem("da", "整笔折扣"));
            cbbRule.Items.Add(new ListItem("pv", "会员价/折扣"));
            cbbRule.SelectedIndex = 0;

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The rule code is carried in TransNo, and both dates are culture-formatted ToString()
            // text.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                TransNo = (cbbRule.SelectedItem as ListItem).ID,
				BranchNo=GVar.BranchNo
            };
        }
    }
}
