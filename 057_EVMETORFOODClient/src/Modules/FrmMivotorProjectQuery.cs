/*
 * Query screen for promotion plans, built on the base report query form by overriding three of its
 * hooks. InitGridViewColumns defines the result grid's columns, InitControls sets a default date
 * window and fills the status, range and rule drop-downs, and GetSqlWhereCondtions reads those
 * controls back into one SheetQueryParamsEntity. The "%" entries, selected by default, are what
 * make every filter start at "all".
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 描述: 促销方案查询
    /// 日期: 2012-12-21
    /// </summary>
    public partial class FrmMivotorProjectQuery:FrmRptQuery
    {
        public FrmMivotorProjectQuery()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding every column twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("plan_no", "促销单号", 150);
            dgvSearch.Add("plan_name", "促销名称", 120);
            dgvSearch.Add("plan_memo", "促销描述", 120);
            dgvSearch.Add("begin_date", "开始时间", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.Time);
            dgvSearch.Add("end_date", "结束时间", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.Time);

            dgvSearch.Add("oper_date", "操作时间", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.Time);
            dgvSearch.Add("oper_man", "操作人", 80);
            dgvSearch.Add("oper_name", "操作人名称", 80);

            dgvSearch.Add("confirm_date", "审核时间", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.Time);
            dgvSearch.Add("confirm_man", "审核人", 80);
            dgvSearch.Add("confirm_name", "审核人名称", 80);

            dgvSearch.Add("stop_man", "终止人", 80);
            dgvSearch.Add("stop_name", "终止人名称", 80);


            dgvSearch.Add("approve_name", "审核状态", 80);
            dgvSearch.Add("rule_name", "规则名称", 150);
            dgvSearch.Add("range_name", "范围名称", 80);

            // Runs only after every column is added, passing this form's Name along with the grid.
            SetDataGridViewColumns(dgvSearch, this.Name);
        }

        protected override void InitControls()
        {
            //初始化时间控件
            int queryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The window length comes from a system parameter with a text default of "30", so
            // without an override the start is 30 days before today and the end is today.
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryDays);
            ucdtEnd.DateValue = DateTime.Today;

            //状态
            cbbStatus.Items.Clear();
            // The first item of each filter combo carries the ID "%" as its "all" choice, and
            // index 0 selects it by default.
            cbbStatus.Items.Add(new ListItem("%", "全部"));
            cbbStatus.Items.Add(new ListItem("1", "未审核"));
            cbbStatus.Items.Add(new ListItem("2", "已审核"));
            cbbStatus.Items.Add(new ListItem("A", "已终止"));
            cbbStatus.SelectedIndex = 0;

            //适用范围
            cbbRange.Items.Clear();
            cbbRange.Items.Add(new ListItem("%", "全部"));
            cbbRange.Items.Add(new ListItem("A", "全场"));
            cbbRange.Items.Add(new ListItem("B", "品牌"));
            cbbRange.Items.Add(new ListItem("C", "类别"));
            cbbRange.Items.Add(new ListItem("D", "商品"));
            cbbRange.SelectedIndex = 0;

            //促销规则
            cbbRule.Items.Clear();
            cbbRule.Items.Add(new ListItem("%", "全部"));
            // Each two-letter rule code is the ID that GetSqlWhereCondtions sends as TransNo.
            cbbRule.Items.Add(new ListItem("DA", "买满多少金额打折"));
            cbbRule.Items.Add(new ListItem("DD", "直接折扣"));
            cbbRule.Items.Add(new ListItem("DQ", "件数折"));
            cbbRule.Items.Add(new ListItem("FG", "买满N个数量商品送赠品"));
            cbbRule.Items.Add(new ListItem("FI", "买满N元加M元送商品"));
            cbbRule.Items.Add(new ListItem("FR", "买满N元减M元"));
            cbbRule.Items.Add(new ListItem("FS", "买满N元送M元"));
            cbbRule.Items.Add(new ListItem("PE", "偶数特价"));
            cbbRule.Items.Add(new ListItem("PG", "条件组合"));
            cbbRule.Items.Add(new ListItem("PQ", "买满多少个执行特价"));
            cbbRule.Items.Add(new ListItem("PS", "直接特价"));
            cbbRule.Items.Add(new ListItem("PT", "时段特价"));
            cbbRule.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取SQL条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The casts assume each combo has a selected ListItem, which InitControls ensures by
            // setting index 0. Generic fields are reused: rule code goes to TransNo, range code to
            // VipType and the trimmed plan number to FlowNo. Dates are sent as DateTime.ToString()
            // text, so their format follows the current culture.
            return new SheetQueryParamsEntity
                {
                    BeginDate = ucdtStart.DateValue.ToString(),
                    EndDate = ucdtEnd.DateValue.ToString(),
                    ApproveFlag = (cbbStatus.SelectedItem as ListItem).ID,
                    TransNo = (cbbRule.SelectedItem as ListItem).ID,
                    VipType = (cbbRange.SelectedItem as ListItem).ID,
                    FlowNo = txtPlanNo.Text.Trim(),
                    BranchNo = GVar.BranchNo
                };
        }
    }
}
