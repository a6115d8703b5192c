/*
 * Queries promotion plans by date range, plan number, approval status, promotion range and
 * promotion rule, limited to the branch held in GVar. InitControls presets the dates and fills the
 * three drop-down lists with code/caption items, each starting on its 全部 entry.
 * GetSqlWhereCondtions then reads the selected codes back into a SheetQueryParamsEntity. It casts
 * each SelectedItem to ListItem and reads ID, so InitControls must have filled and selected the
 * combos before conditions are built.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;

using System.Windows;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorProjectQuery : FrmRptQuery
    {
        public FrmMivotorProjectQuery()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from appending a second set of columns.
            this.dgvSearch.ListColumn.Clear();

            this.dgvSearch.Add("plan_no", "促销单号", 150);
            this.dgvSearch.Add("plan_name", "促销名称", 120);
            this.dgvSearch.Add("plan_memo", "促销描述", 120);
            // Each date column (begin, end, operate, confirm) is centered and uses the DateTime
            // global format with PriceGrant_NULL; the remaining columns are plain.
            this.dgvSearch.Add("begin_date", "开始时间", 100, AlignmentMethod.Alignment_Center, false, GlobalFormatType.GlobalFormatType_DateTime, PriceGrantType.PriceGrant_NULL);
            this.dgvSearch.Add("end_date", "结束时间", 100, AlignmentMethod.Alignment_Center, false, GlobalFormatType.GlobalFormatType_DateTime, PriceGrantType.PriceGrant_NULL);
            this.dgvSearch.Add("oper_date", "操作时间", 100, AlignmentMethod.Alignment_Center, false, GlobalFormatType.GlobalFormatType_DateTime, PriceGrantType.PriceGrant_NULL);
            this.dgvSearch.Add("oper_man", "操作人", 80);
            this.dgvSearch.Add("oper_name", "操作人名称", 80);
            this.dgvSearch.Add("confirm_date", "审核时间", 100, AlignmentMethod.Alignment_Center, false, GlobalFormatType.GlobalFormatType_DateTime, PriceGrantType.PriceGrant_NULL);
            this.dgvSearch.Add("confirm_man", "审核人", 80);
            this.dgvSearch.Add("confirm_name", "审核人名称", 80);
            this.dgvSearch.Add("stop_man", "终止人", 80);
            this.dgvSearch.Add("stop_name", "终止人名称", 80);
            this.dgvSearch.Add("approve_name", "审核状态", 80);

            this.dgvSearch.Add("rule_name", "规则名称", 150);

            this.dgvSearch.Add("range_name", "范围名称", 80);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Same look-back rule as FrmDcmSheetHZ: Report_Query_day, defaulting to "30", sets the
            // start that many days before today and the end to today.
            int xday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-xday);
            this.ucdtEnd.DateValue = DateTime.Today;

            this.cbbStatus.Items.Clear();
            // Every list opens with a "%" item captioned 全部 and selects index 0, so a fresh form
            // submits "%" for status, range and rule.
            this.cbbStatus.Items.Add(new ListItem("%", "全部"));
            this.cbbStatus.Items.Add(new ListItem("1", "未审核"));
            this.cbbStatus.Items.Add(new ListItem("2", "已审核"));
            this.cbbStatus.Items.Add(new ListItem("A", "已终止"));

            // With DropDownList style the user can only pick listed items, and this selection
            // gives GetSqlWhereCondtions a ListItem to read.
            this.cbbStatus.SelectedIndex = 0;

            this.cbbRange.Items.Clear();
            this.cbbRange.Items.Add(new ListItem("%", "全部"));
            this.cbbRange.Items.Add(new ListItem("A", "全场"));
            this.cbbRange.Items.Add(new ListItem("B", "品牌"));
            this.cbbRange.Items.Add(new ListItem("C", "类别"));
            this.cbbRange.Items.Add(new ListItem("D", "商品"));

            this.cbbRange.SelectedIndex = 0;

            this.cbbRule.Items.Clear();
            this.cbbRule.Items.Add(new ListItem("%", "全部"));
            // Twelve rule codes follow the 全部 entry; what reaches the query is the code read back
            // through ID, not the caption.
            this.cbbRule.Items.Add(new ListItem("DA", "买满多少金额打折"));
            this.cbbRule.Items.Add(new ListItem("DD", "直接折扣"));
            this.cbbRule.Items.Add(new ListItem("DQ", "件数折"));
            this.cbbRule.Items.Add(new ListItem("FG", "买满N个数量商品送赠品"));
            this.cbbRule.Items.Add(new ListItem("FI", "买满N元加M元送商品"));
            this.cbbRule.Items.Add(new ListItem("FR", "买满N元减M元"));
            this.cbbRule.Items.Add(new ListItem("FS", "买满N元送M元"));
            this.cbbRule.Items.Add(new ListItem("PE", "偶数特价"));
            this.cbbRule.Items.Add(new ListItem("PG", "条件组合"));
            this.cbbRule.Items.Add(new ListItem("PQ", "买满多少个执行特价"));
            this.cbbRule.Items.Add(new ListItem("PS", "直接特价"));
            this.cbbRule.Items.Add(new ListItem("PT", "时段特价"));

            this.cbbRule.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Dates use DateTime.ToString() with no format, so the strings follow the current
            // culture and keep the pickers' time of day. Status, rule and range codes go into
            // ApproveFlag, TransNo and VipType, and the trimmed plan number goes into FlowNo.
            // BranchNo comes from GVar, not from a control.
            SheetQueryParamsEntity conditionsEntity = new SheetQueryParamsEntity
            {
                BeginDate = this.ucdtStart.DateValue.ToString(),
                EndDate = this.ucdtEnd.DateValue.ToString(),
                ApproveFlag = (this.cbbStatus.SelectedItem as ListItem).ID,
                TransNo = (this.cbbRule.SelectedItem as ListItem).ID,
                VipType = (this.cbbRange.SelectedItem as ListItem).ID,
                FlowNo = this.txtPlanNo.Text.Trim(), 
                BranchNo = GVar.BranchNo
            };

            return conditionsEntity;
        }
    }
}
