/*
 * Backs a report of sales summed per item category by filling in the three hooks that the report
 * base form declares. InitGridViewColumns lays out the result grid, InitControls sets the default
 * date range and type filter, and GetSqlWhereCondtions reads every filter control into one
 * SheetQueryParamsEntity. The column keys such as item_clsno and real_amt must match the names in
 * the returned data for values to show.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;


namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmSaleClsSummary : FrmRptQuery
    {
        public FrmWsmSaleClsSummary()
        {
            // Only the designer controls are built here; default filter values are applied in
            // InitControls.
            InitializeComponent();
        }

        protected override void  InitGridViewColumns()
        {
            // Clearing first keeps a repeated call from adding the same columns twice.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add( "item_clsno", "类别编码", 80 );
            dgvSearch.Add( "item_clsname", "类别名称", 100 );
            dgvSearch.Add( "real_qty", "销售数量", 100, AlignmentMethod.Right , true, GlobalFormatType.Amount, PriceGrantType.None );
            dgvSearch.Add( "real_amt", "销售金额", 100, AlignmentMethod.Right , true ); 
            dgvSearch.Add( "return_qty", "退货数量", 100, AlignmentMethod.Right , true, GlobalFormatType.Amount, PriceGrantType.None );
            dgvSearch.Add( "return_amt", "退货金额", 100, AlignmentMethod.Right , true, GlobalFormatType.Money, PriceGrantType.Sys );
            dgvSearch.Add( "send_qty", "赠送数量", 100, AlignmentMethod.Right , true, GlobalFormatType.Amount
                    , PriceGrantType.None );
            dgvSearch.Add( "send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money,PriceGrantType.None);
            dgvSearch.Add( "sub_qty", "小计数量", 100, AlignmentMethod.Right , true, GlobalFormatType.Amount
                       , PriceGrantType.None );
            dgvSearch.Add( "sub_amt", "小计金额", 100, AlignmentMethod.Right , true );
            dgvSearch.Add( "tax_amt", "税额", 100, AlignmentMethod.Right , true );
            dgvSearch.Add( "notax_amt", "不含税销售金额", 100, AlignmentMethod.Right , true,GlobalFormatType.Money,PriceGrantType.Sys );

            // The third argument's meaning is defined in the base helper.
            SetDataGridViewColumns( dgvSearch, this.Name, 1 );
        }

        protected override void InitControls()
        {
            // The look-back length in days comes from a system parameter, with "30" as its
            // default, e.g. 30 days gives a start date thirty days before today.
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day"
                    , "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = DateTime.Today;

            // Index 0 is "全部" in the designer's item list, so all document types are selected by
            // default.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity paramsEnity = new SheetQueryParamsEntity();
            // DateTime.ToString uses the current culture's format, so the query receives
            // culture-dependent date text.
            paramsEnity.BeginDate = ucdtStart.DateValue.ToString();
            paramsEnity.EndDate = ucdtEnd.DateValue.ToString();
            // An empty or blank filter becomes "%", the SQL LIKE wildcard, so it matches every
            // value; otherwise the trimmed code is sent.
            if (ucscbranch.Value.Trim() == "")
            {
                paramsEnity.BranchNo = "%";
            }
            else
            {
                paramsEnity.BranchNo = ucscbranch.Value.Trim();
            }
            if (ucscSupcustNo.Value.Trim() == string.Empty)
            {
                paramsEnity.CustomerNo = "%";
            }
            else
            {
                paramsEnity.CustomerNo = ucscSupcustNo.Value.Trim();
            }
            // The mapping keys on display text: "全部" gives "%", "销售" gives "SO", and any other
            // text, here only "退货" because the list is drop-down only, gives "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                paramsEnity.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                paramsEnity.TransNo = "SO";
            }
            else
            {
                paramsEnity.TransNo = "RI";
            }
            if (ucscCustomerArea.Value.Trim() == string.Empty)
            {
                paramsEnity.CustomerArea = "%";
            }
            else
            {
                paramsEnity.CustomerArea = ucscCustomerArea.Value.Trim();
            }
            if (ucscitemNo.Value.Trim() == string.Empty)
            {
                paramsEnity.ItemNo = "%";
            }
            else
            {
                paramsEnity.ItemNo= ucscitemNo.Value.Trim();
            }

            if (ucscclsNo.Value.Trim() == string.Empty)
            {
                paramsEnity.ItemClsNo = "%";
            }
            else
            {
                paramsEnity.ItemClsNo = ucscclsNo.Value.Trim();
            }
            return paramsEnity;
        }
    }
}
