/*
 * Report query form for salesman commission totals. It sets up a paged grid, sets default dates
 * from the Report_Query_day parameter, and selects the first document type. It then turns the
 * combo box text into a transaction code and sends it with the dates, the operator and the current
 * branch.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmOperCommSumary : EVMETOR.FOOD.Client.FormBase.FrmRptQuery
    {
        /// <summary>
        /// 业务员销售提成汇总构造函数
        /// </summary>
        public FrmWsmOperCommSumary()
        {
            InitializeComponent();
            this.Text = ("业务员销售提成汇总");
        }
        /// <summary>
        /// 控件初始化
        /// </summary>
        protected override void InitControls()
        {
            //查询天数
            int paramValue = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));

            this.ucdtStart.DateValue = DateTime.Today.AddDays(0 - paramValue);
            this.ucdtEnd.DateValue = DateTime.Today;

            // Index 0 is "全部", so a new form queries every document type.
            this.cbbTransNo.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化grid
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("order_man", "业务员", 80);
            dgvSearch.Add("oper_name", "业务员姓名", 200);
            dgvSearch.Add("sheet_amt", "销售金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.NONE);
            dgvSearch.Add("dpfm_amt", "提成金额", 100, EVMETOR.ExControls.AlignmentMethod.RIGHT, true, EVMETOR.ExControls.GlobalFormatType.MoneyFormat, EVMETOR.ExControls.PriceGrantType.NONE);
            // These are set before SetDataGridViewColumns and give pages of 50 rows.
            dgvSearch.PageSize = 50;
            dgvSearch.AllowPaging = true;
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity queryParam = new SheetQueryParamsEntity();
            queryParam.BeginDate = ucdtStart.DateValue.ToString();
            queryParam.EndDate = ucdtEnd.DateValue.ToString();
            // This uses ToString, not Trim, so any spaces around the operator code are kept.
            queryParam.OperID = ucscOperId.Value.ToString();
            queryParam.BranchNo = GVar.BranchNo;
            // The mapping compares the display text of the three designer items; "全部" sends "%"
            // instead of a specific code.
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                queryParam.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                queryParam.TransNo = "SO";
            }
            else
            {
                // This branch is the fallback: it runs for "退货" and for any other text, including
                // empty text.
                queryParam.TransNo = "RI";
            }
            return queryParam;

        }
    }
}
