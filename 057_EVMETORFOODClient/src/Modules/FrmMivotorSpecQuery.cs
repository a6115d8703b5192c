/*
 * Builds a promotion-plan query screen on a report-query base form: it defines the result grid
 * columns, fills the filter controls with defaults, and turns the chosen filters into a
 * SheetQueryParamsEntity. Each combo box holds ListItem pairs whose first value is the code sent
 * to the query and whose second is the shown text, with "%" standing for all. GetSqlWhereCondtions
 * casts each SelectedItem back to ListItem, so the combos must already be filled and have a
 * selection, as InitControls leaves them.
 */
using EVMETOR.FOOD.BLL;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.DalHelper;
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using System.Windows;
namespace EVMETOR.FOOD.Client.Modules {
    public partial class FrmMivotorSpecQuery : FormBase.FrmRptQuery {
        public FrmMivotorSpecQuery() {
            this.Text = "促销方案查询";
            InitializeComponent();
        }
        protected override void InitGridViewColumns() {
            // Clearing first keeps repeated calls from adding the same columns twice.
            this.dgvSearch.ListColumn.Clear();
            dgvSearch.Add("plan_no", "促销单号", 150);
            dgvSearch.Add("plan_name", "促销名称", 120);
            dgvSearch.Add("plan_memo", "促销描述", 120);
            // The date columns are centred and shown in date format, while the plain Add calls
            // take only a field, a caption and a width.
            dgvSearch.Add("begin_date", "开始时间", 100, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.Null);
            dgvSearch.Add("end_date", "结束时间", 100, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.Null);
            dgvSearch.Add("oper_date", "操作时间", 100, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.Null);
            dgvSearch.Add("oper_man", "操作人", 80);
            dgvSearch.Add("oper_name", "操作人名称", 80);
            dgvSearch.Add("confirm_date", "审核时间", 100, AlignmentMethod.Center, false, GlobalFormatType.Date, PriceGrantType.Null);
            dgvSearch.Add("confirm_man", "审核人", 80);
            dgvSearch.Add("confirm_name", "审核人名称", 80);
            dgvSearch.Add("stop_man", "终止人", 80);
            dgvSearch.Add("stop_name", "终止人名称", 80);
            dgvSearch.Add("approve_name", "审核状态", 80);
            dgvSearch.Add("rule_name", "规则名称", 150);
            dgvSearch.Add("range_name", "范围名称", 80);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
        }
        protected override void InitControls() {
            // The default window is the Report_Query_day system parameter, with "30" as the
            // fallback text; at 30 the start is today minus 30 days and the end is today.
            int iDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-iDays);
            this.ucdtEnd.DateValue = DateTime.Today;

            //单据状态
            this.cbbStatus.Items.Clear();
            // "%" comes first and is selected, so by default no status is filtered out; the other
            // codes are 0 for not approved, 1 for approved and 2 for stopped.
            this.cbbStatus.Items.Add(new ListItem("%", "全部"));
            this.cbbStatus.Items.Add(new ListItem("0", "未审核"));
            this.cbbStatus.Items.Add(new ListItem("1", "已审核"));
            this.cbbStatus.Items.Add(new ListItem("2", "已终止"));
            this.cbbStatus.SelectedIndex = 0;
            //促销范围
            this.cbbRange.Items.Clear();
            this.cbbRange.Items.Add(new ListItem("%", "全部"));
            this.cbbRange.Items.Add(new ListItem("A", "全场"));
            this.cbbRange.Items.Add(new ListItem("B", "品牌"));
            this.cbbRange.Items.Add(new ListItem("C", "类别"));
            this.cbbRange.Items.Add(new ListItem("I", "商品"));
            this.cbbRange.SelectedIndex = 0;
            //促销规则
            this.cbbRule.Items.Clear();
            this.cbbRule.Items.Add(new ListItem("%", "全部"));
            // Rule codes are two letters, and their order here only sets the order in the list.
            this.cbbRule.Items.Add(new ListItem("DA", "买满多少金额打折"));
            this.cbbRule.Items.Add(new ListItem("DD", "直接折扣"));
            this.cbbRule.Items.Add(new ListItem("DT", "时段折扣"));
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
        protected override SheetQueryParamsEntity GetSqlWhereCondtions() {
            SheetQueryParamsEntity sheetEntity = new SheetQueryParamsEntity();
            // Only the date part of each picker is used: the start is fixed at midnight, and the
            // end at 23:59:59.997 so the whole end day is included.
            sheetEntity.BeginDate = this.ucdtStart.DateValue.ToString("yyyy-MM-dd 00:00:00");
            sheetEntity.EndDate = this.ucdtEnd.DateValue.ToString("yyyy-MM-dd 23:59:59.997");
            // The filter codes go into general sheet fields: status into ApproveFlag, rule into
            // TransNo and range into VipType.
            sheetEntity.ApproveFlag = (this.cbbStatus.SelectedItem as ListItem).ID;
            sheetEntity.TransNo = (this.cbbRule.SelectedItem as ListItem).ID;
            sheetEntity.VipType = (this.cbbRange.SelectedItem as ListItem).ID;
            // The plan number is wrapped in "%" on both sides to match anywhere in the number, and
            // an empty box gives "%%".
            sheetEntity.FlowNo = "%" + this.txtPlanNo.Text.Trim() + "%";
            // Results are limited to the current branch.
            sheetEntity.BranchNo = GVar.BranchNo;
            return sheetEntity;
        }
    }
}
