/*
 * Summarises promotion sales by item category: it sets up the result grid columns, fills the
 * filter controls with defaults, and turns the filter values into a SheetQueryParamsEntity. The
 * category, plan-number and rule filters are packed into the entity's generic fields.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPromoteSummaryOfCls : Client.FormBase.FrmRptQuery
    {
        public FrmMivotorPromoteSummaryOfCls()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();            
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Number_4, PriceGrantType.NotGrant);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.CanModify);
            dgvSearch.Add("pref_amt", "优惠金额", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.CanModify);

            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // The default look-back comes from system parameter "Report_Query_day" under "000",
            // falling back to "30". For example, 30 sets the start to today minus 30 days and the
            // end to today.
            int qday = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            ucdtStart.DateValue = System.DateTime.Today.AddDays(-qday);
            ucdtEnd.DateValue = System.DateTime.Today;

            // Clearing first keeps the list from doubling if the controls are set up again. Index
            // 0, whose ID is "%", is selected at the end.
            cbbRule.Items.Clear();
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
            // Plan text is trimmed and wrapped in "%", and the category code gets a trailing "%".
            // For example, "12" becomes "%12%" and "01" becomes "01%".
            return new SheetQueryParamsEntity
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate =   ucdtEnd.DateValue.ToString(),
                TransNo =   (cbbRule.SelectedItem as ListItem).ID,
                FlowNo =    "%" + txtPlanNo.Text.Trim() + "%",
                BranchNo =  GVar.BranchNo,
                ItemClsNo = SIString.TryStr(ucCls.Value) + "%"
            };
        }
    }
}
