/*
 * Defines the special-price summary report form. It shows a grid of sale quantity, sale money and
 * discount amount per special-price type. InitControls presets the date range from the
 * Report_Query_day parameter and fills the type combo box. GetSqlWhereCondtions reads the selected
 * type and the global branch number into the query entity, so it depends on the combo box already
 * having a selection.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmMivotorPromoteSummaryOfSpe : FrmRptQuery
    {


        public FrmMivotorPromoteSummaryOfSpe()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("spec_flag", "特价类型", 100);
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.QNTY_D3);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.MONEY, PriceGrantType.BaseBySales);
            // pref_amt uses PRICE format with the false flag, unlike the MONEY-formatted sales
            // column before it.
            dgvSearch.Add("pref_amt", "优惠金额", 100, AlignmentMethod.Right, false, GlobalFormatType.PRICE, PriceGrantType.BaseBySales);

            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }

        protected override void InitControls()
        {
            Int32 defaultCount = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-defaultCount);
            ucdtEnd.DateValue = DateTime.Today;

            // Items are cleared before being added, so repeated calls do not duplicate entries.
            // Each ListItem pairs a short code with a display label, and the first entry, "%",
            // stands for all types.
            cbbRule.Items.Clear();
            cbbRule.Items.Add(new ListItem("%", "全部"));
            cbbRule.Items.Add(new ListItem("ps", "单笔议价"));
            cbbRule.Items.Add(new ListItem("pa", "整笔议价"));
            cbbRule.Items.Add(new ListItem("ds", "单笔折扣"));
            cbbRule.Items.Add(new ListItem("da", "整笔折扣"));
            cbbRule.Items.Add(new ListItem("pv", "会员价/折扣"));
            // Selecting index 0 guarantees a SelectedItem exists, which GetSqlWhereCondtions casts
            // and dereferences without a null check.
            cbbRule.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // The chosen type's ID travels in TransNo. The branch comes from GVar.BranchNo because
            // this form has no branch control.
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity()
            {
                BeginDate = ucdtStart.DateValue.ToString(),
                EndDate = ucdtEnd.DateValue.ToString(),
                TransNo = (cbbRule.SelectedItem as ListItem).ID,
                BranchNo = GVar.BranchNo
            };
            return entity;
        }


    }
}
