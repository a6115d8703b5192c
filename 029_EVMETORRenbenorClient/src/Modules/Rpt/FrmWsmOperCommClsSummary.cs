/*
 * Gives the operator category sales commission report form its query setup by overriding
 * FrmRptQuery members. InitControls presets the date range and the document type, and
 * InitGridViewColumns defines the result grid: operator, operator name, category code and name,
 * sales amount and commission amount. GetSqlWhereCondtions reads the filter controls and packs
 * them, with the current branch, into a SheetQueryParamsEntity.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmWsmOperCommClsSummary : FrmRptQuery
    {

        public FrmWsmOperCommClsSummary()
        {
            InitializeComponent();
            Text = "业务员类别销售提成";
        }
        /// <summary>
        /// 绑定容器内控件
        /// </summary>
        protected override void InitControls()
        {
            // The look-back span comes from system parameter Report_Query_day, defaulting to "30";
            // with 30 the start date becomes today minus 30 days.
            int queryday = SIString.TryInt(BLL.GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-queryday);
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is the 全部 (all) entry from the designer's item list.
            cbbTransNo.SelectedIndex = 0;

        }

        /// <summary>
        /// 查询表格的表头
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("order_man", "业务员", 80);
            this.dgvSearch.Add("oper_name", "业务员姓名", 100);
            this.dgvSearch.Add("item_clsno", "类别编码", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("sum_money", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.PRICE_TOTAL);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.PRICE_TOTAL);
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 检索查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetQueryParams = new SheetQueryParamsEntity();
            // DateTime.ToString() is used, so the date text format follows the current culture.
            sheetQueryParams.BeginDate = ucdtStart.DateValue.ToString();
            sheetQueryParams.EndDate = ucdtEnd.DateValue.ToString();
            sheetQueryParams.OperID = ucscOperId.Value.ToString();
            sheetQueryParams.BranchNo = GVar.BranchNo;
            // The combo is a DropDownList holding only 全部, 销售 and 退货, so the final else branch
            // handles 退货.
            if (cbbTransNo.Text.Trim()=="全部")
            {
                sheetQueryParams.TransNo = "%";
            }
            else if(cbbTransNo.Text.Trim()=="销售")
            {
                sheetQueryParams.TransNo = "SO";
            }
            else 
            {
                sheetQueryParams.TransNo = "RI";
            }
            // The default text 0.00 yields a zero rate; the form's hint label says zero means the
            // item or category rate applies instead.
            sheetQueryParams.Rate = SIString.TryDec(txtRate.Text.Trim());
            return sheetQueryParams;
        }
    }
}
