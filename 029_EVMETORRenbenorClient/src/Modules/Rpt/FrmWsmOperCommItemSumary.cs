/*
 * Builds a report query form that summarises operator commission per item. InitControls fills in
 * the default date range and document type. InitGridViewColumns defines the result grid.
 * GetSqlWhereCondtions turns the condition panel into a SheetQueryParamsEntity: dates, operator,
 * the current branch from GVar, a document-type code and a commission rate. All three are
 * overrides of FrmRptQuery members.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;

using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmWsmOperCommItemSumary : FrmRptQuery
    {
        public FrmWsmOperCommItemSumary()
        {
            InitializeComponent();
            // This replaces the designer's placeholder Text, because it is set after
            // InitializeComponent.
            this.Text = "业务员商品销售提成汇总";
        }

        protected override void InitControls()
        {            
            // The look-back window comes from system parameter Report_Query_day, with "30" as the
            // default, so by default the start date is today minus 30 days and the end date is
            // today.
            int day =SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-day);
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", the first of the three designer items, so the form starts
            // unfiltered by document type.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first so that repeated calls do not append duplicate
            // columns.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("order_man",             "业务员",              80);
            dgvSearch.Add("oper_name",             "业务员姓名",          100);
            dgvSearch.Add("item_no",               "商品编号",            100);
            dgvSearch.Add("item_name",             "商品名称",            120);
            dgvSearch.Add("item_subno",            "自编码",              120);          
            dgvSearch.Add("real_qty",              "数量",                100, AlignmentMethod.Right, true, GlobalFormatType.QTY_FORMAT, PriceGrantType.NOT_GRANT);
            dgvSearch.Add("sheet_amt",             "销售金额",            100, AlignmentMethod.Right, true, GlobalFormatType.MONEY_FORMAT, PriceGrantType.FROM_STORE);
            dgvSearch.Add("dpfm_amt",              "提成金额",            100, AlignmentMethod.Right, true, GlobalFormatType.MONEY_FORMAT, PriceGrantType.FROM_STORE);                         
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();

            entity.BeginDate = ucdtStart.DateValue.ToString();
            entity.EndDate = ucdtEnd.DateValue.ToString();
            entity.OperID = ucscOperId.Value.ToString();
            entity.BranchNo = GVar.BranchNo;
            // The combo text maps to a code: "全部" becomes "%", "销售" becomes "SO", and any other
            // text falls into the else branch as "RI". The combo is a DropDownList, so in practice
            // that other text is "退货".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                entity.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                entity.TransNo = "SO";
            }
            else
            {
                entity.TransNo = "RI";
            }
            // The label beside the box says 0 means the item or category rate is used instead of a
            // single typed rate.
            entity.Rate = SIString.TryDec(txtRate.Text.Trim());
            return entity;
        }
    }
}
