/*
 * Defines a query form, derived from FrmRptQuery, that reports sales and commission totals per
 * salesperson. Its overrides set a default date range and document type, define four grid columns
 * bound to field names, and package the on-screen filters into a SheetQueryParamsEntity returned
 * to the base form.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 业务员销售提成汇总表
    /// </summary>
    public partial class FrmWsmOperCommSumary : FrmRptQuery
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmWsmOperCommSumary()
        {
            this.InitializeComponent();
            this.Text = "业务员销售提成汇总";
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            //初始化起始结束时间
            int day30 = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The range length comes from the Report_Query_day system parameter, with "30" as the
            // default, so with 30 the range runs from 30 days before today up to today.
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-day30);
            this.ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部" (all), which GetSqlWhereCondtions maps to "%".
            this.cbbTransNo.SelectedIndex = 0;
        }
        /// <summary>
        /// 定义表格列属性
        /// </summary>
        protected override void InitGridViewColumns()
        {
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("order_man", "业务员", 80);
            this.dgvSearch.Add("oper_name", "业务员姓名", 200);
            this.dgvSearch.Add("sheet_amt", "销售金额", 100, AlignmentMethod.Right, true);
            this.dgvSearch.Add("dpfm_amt", "提成金额", 100, AlignmentMethod.Right, true);
            this.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);//设置表格属性
        }
        /// <summary>
        /// 设置查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity queryParam = new SheetQueryParamsEntity();
            queryParam.BeginDate = this.ucdtStart.DateValue.ToString();     //起始时间
            queryParam.EndDate = this.ucdtEnd.DateValue.ToString();        //终止时间
            // The designer sets Value to "", so this is empty when no salesperson is chosen.
            queryParam.OperID = this.ucscOperId.Value.ToString();
            queryParam.BranchNo = GVar.BranchNo;
            // The selection is matched by its display text: "全部" gives "%", "销售" gives "SO", and
            // any other text gives "RI", which in the list is only "退货".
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
                queryParam.TransNo = "RI";
            }
            // This rate is taken from the text box, which defaults to "0.00"; the form's label
            // says that 0 means the item or category rate is used instead.
            queryParam.Rate = SIString.TryDec(this.txtRate.Text.Trim());
            return queryParam;
        }

    }
}
