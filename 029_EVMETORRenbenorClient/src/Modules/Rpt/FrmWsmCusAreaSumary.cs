/*
 * Turns the customer-by-region sales report's filter controls into query parameters and defines
 * the result grid. It overrides three hooks of FrmRptQuery: one lays out the columns of dgvSearch,
 * one sets default filter values, and one reads every filter into a new SheetQueryParamsEntity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.FormBase;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// 客户销售区域汇总
    /// </summary>
    public partial class FrmWsmCusAreaSumary : FrmRptQuery
    {
        public FrmWsmCusAreaSumary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定指定列宽
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeat call rebuilds the column list instead of appending
            // duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("region_no", "区域编号", 80);
            dgvSearch.Add("region_name", "区域名称", 100);
            // Quantity columns use the Quantity format with the QTY grant type, and amount columns
            // use Money with AMT. New numeric columns should follow the same pairing.
            dgvSearch.Add("real_qty", "销售数量", 100,  AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.QTY);
            dgvSearch.Add("real_amt", "销售金额", 100,  AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.AMT);
            dgvSearch.Add("return_qty", "退货数量", 100,  AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.QTY);
            dgvSearch.Add("return_amt", "退货金额", 100,  AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.AMT);
            dgvSearch.Add("send_qty", "赠送数量", 100,  AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.QTY);
            dgvSearch.Add("send_amt", "赠送金额", 100,  AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.AMT);
            dgvSearch.Add("sub_qty", "小计数量", 100,  AlignmentMethod.Right, true, GlobalFormatType.Quantity, PriceGrantType.QTY);
            dgvSearch.Add("sub_amt", "小计金额", 100,  AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.AMT);
            dgvSearch.Add("tax_amt", "税额", 100,  AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.AMT);
            dgvSearch.Add("notax_amt", "不含税销售金额", 100,AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.AMT);
            this.SetDataGridViewColumns(dgvSearch,this.Name,1);
        }

        /// <summary>
        /// 窗体数据初始化
        /// </summary>
        protected override void InitControls()
        {
            //设置默认的查询截至日期和开始日期
            int iDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The default range runs from iDay days before today up to today. The system parameter
            // falls back to "30", giving a 30-day window.
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-iDay);
            ucdtEnd.DateValue = System.DateTime.Today;
            // Index 0 is "全部" in the designer's item list, so by default every document type is
            // queried.
            cbbTransNo.SelectedIndex = 0;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity queryparams = new SheetQueryParamsEntity();
            // DateTime.ToString() formats with the current culture, so the date strings depend on
            // the machine's regional settings.
            queryparams.BeginDate = ucdtStart.DateValue.ToString();
            queryparams.EndDate = ucdtEnd.DateValue.ToString();
            queryparams.BranchNo = ucscbranch.Value.Trim();
            queryparams.CustomerNo = ucscSupcustNo.Value.Trim();
            // Text is compared rather than the index. Since the list is DropDownList, the only
            // remaining item is "退货", which maps to "RI". "全部" sends "%" in place of a document
            // type code.
            if (cbbTransNo.Text.Trim() == "全部")
                queryparams.TransNo = "%";
            else if (cbbTransNo.Text.Trim() == "销售")
                queryparams.TransNo = "SO";
            else
                queryparams.TransNo = "RI";
            queryparams.CustomerArea = ucscCustomerArea.Value.Trim();
            queryparams.ItemNo = ucscitemNo.Value.Trim();
            queryparams.ItemClsNo = ucscclsNo.Value.Trim();
            return queryparams;
        }
    }
}
