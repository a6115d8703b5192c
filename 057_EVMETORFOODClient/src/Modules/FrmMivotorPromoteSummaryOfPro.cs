/*
 * Defines a promotion sales report form whose query panel takes a date range, a promotion sheet
 * number and a promotion range. InitControls sets the default dates and loads the range list.
 * InitGridViewColumns lays out the result grid. GetSqlWhereCondtions packs the current control
 * values into a SheetQueryParamsEntity, and because it reads the range selection as a ListItem,
 * the range list must be filled before it runs.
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
    public class FrmMivotorPromoteSummaryOfPro : FrmRptQuery
    {
        private System.ComponentModel.IContainer components;
        private UCDateTime ucdtStart;
        private UCDateTime ucdtEnd;
        private Label label2;
        private ComboBoxEx cbbRange;
        private TextBoxEx txtPlanNo;
        private Label label1;

        public FrmMivotorPromoteSummaryOfPro()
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
            this.label1 = new Label();
            this.txtPlanNo = new TextBoxEx(this.components);
            this.cbbRange = new ComboBoxEx(this.components);
            this.label2 = new Label();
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
            this.ucdtStart.DateValue = new DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = DateTimePickerFormat.Custom;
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
            this.ucdtEnd.DateValue = new DateTime(2012, 12, 22, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = DateTimePickerFormat.Short;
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
            this.txtPlanNo.ImeMode = ImeMode.NoControl;
            this.txtPlanNo.Location = new System.Drawing.Point(248, 26);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.Size = new System.Drawing.Size(116, 21);
            this.txtPlanNo.TabIndex = 110;
            // 
            // cbbRange
            // 
            this.cbbRange.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPromoteSummaryOfPro";
            this.Text = "商品汇总";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending a second set of columns on top
            // of the old ones.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("plan_no", "促销单号", 150);
            dgvSearch.Add("plan_name", "促销内容", 120);
            dgvSearch.Add("range_flag", "范围名称", 80);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.整数, PriceGrantType.Default);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.金额, PriceGrantType.Sale_Money);
            dgvSearch.Add("pref_amt", "优惠金额", 100, AlignmentMethod.Right, false, GlobalFormatType.单价, PriceGrantType.Sale_Money);

            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The look-back span comes from the Report_Query_day system parameter, with "30"
            // passed alongside. For example, a value of 30 puts the start 30 days before today and
            // the end at today's midnight.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            ucdtEnd.DateValue = DateTime.Today;

            cbbRange.Items.Clear();
            // "%" is the all-ranges choice and is selected by default below. The letters A to D
            // are the codes sent for the specific ranges.
            cbbRange.Items.Add(new ListItem("%", "全部"));
            cbbRange.Items.Add(new ListItem("A", "全场"));
            cbbRange.Items.Add(new ListItem("B", "品牌"));
            cbbRange.Items.Add(new ListItem("C", "类别"));
            cbbRange.Items.Add(new ListItem("D", "商品"));
            cbbRange.SelectedIndex = 0;

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The range code travels in VipType and the trimmed sheet number in FlowNo. Dates go
            // out as DateTime.ToString() text, which follows the current culture's format.
            return new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                VipType = (cbbRange.SelectedItem as ListItem).ID,
                FlowNo = txtPlanNo.Text.Trim(),
                BranchNo=GVar.BranchNo
            };
        }

    }
}
