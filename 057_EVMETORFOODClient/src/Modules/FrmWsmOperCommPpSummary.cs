/*
 * Query form for a salesperson-by-brand sales commission report, built on FrmRptQuery by
 * overriding three hooks. InitControls sets a default date window and transaction filter,
 * InitGridViewColumns defines the paged result grid, and GetSqlWhereCondtions turns the filter
 * controls into a SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Common;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmOperCommPpSummary : FrmRptQuery
    {
        public FrmWsmOperCommPpSummary()
        {
            InitializeComponent();
            this.Text = "业务员品牌销售提成";
        }

        protected override void InitControls()
        {
            // The look-back length comes from the "Report_Query_day" system parameter, with "30"
            // as the fallback; with 30, a run today starts the range 30 days back.
            int interval = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-interval);
            ucdtEnd.DateValue = System.DateTime.Today;
            // Index 0 is "全部" (all), so the first query covers every transaction type.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("order_man", "业务员", 80);
            dgvSearch.Add("oper_name", "业务员姓名", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("sum_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.FormatSum, EVMETOR.ExControls.PriceGrantType.SalePrice);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.Right, true, EVMETOR.ExControls.GlobalFormatType.FormatSum, EVMETOR.ExControls.PriceGrantType.SalePrice);
            this.dgvSearch.PageSize = 50;
            this.dgvSearch.AllowPaging = true;
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlWhere = new SheetQueryParamsEntity();

            // DateTime.ToString() uses the current culture's format, not the control's
            // "yyyy-MM-dd" display format.
            sqlWhere.BeginDate = ucdtStart.DateValue.ToString();
            sqlWhere.EndDate = ucdtEnd.DateValue.ToString();
            sqlWhere.OperID = ucscOperId.Value.ToString();
            sqlWhere.BranchNo = GVar.BranchNo;
            // The combo is a DropDownList, so its text is one of three items; anything other than
            // "全部" or "销售" ends up as "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                sqlWhere.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                sqlWhere.TransNo = "SO";
            }
            else
            {
                sqlWhere.TransNo = "RI";
            }
            return sqlWhere;
        }
    }
}
