/*
 * Report query form that lists sales, return and gift quantities and amounts per brand, built on
 * FrmRptQuery. InitGridViewColumns defines the grid's twelve columns, InitControls sets a default
 * date window and document type, and GetSqlWhereCondtions turns the filter controls into a
 * SheetQueryParamsEntity. Every blank text filter is sent as "%" rather than an empty string, and
 * the document-type combo is mapped from its display text to a code.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmWsmCusPpSumary : EVMETOR.Renbenor.Client.FormBase.FrmRptQuery
    {
        public FrmWsmCusPpSumary()
        {
            InitializeComponent();
        }

        #region 初始化
        /// <summary>
        /// 初始化DataGridView字段
        /// </summary>
        protected override void InitGridViewColumns()
        {
            #region 设置DataGridView的列信息
            // Clears the column list first, so the Add calls below start from an empty list
            // instead of appending to columns already there.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("item_brand", "品牌编码", 80);
            this.dgvSearch.Add("item_brandname", "品牌名称", 100);
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Amt, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty);
            this.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Amt, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Amt, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Qty);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Amt, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Amt, PriceGrantType.SaleAmt);
            this.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.RIGHT, true, GlobalFormatType.Amt, PriceGrantType.SaleAmt);
            base.SetDataGridViewColumns(this.dgvSearch, this.Name, 1);
            #endregion
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // The window length comes from system parameter Report_Query_day, with "30" as its
            // default; with 30, a run on the 31st gives a start date of the 1st of that month and
            // an end date of today.
            int qDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-qDays);
            ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部" in the designer's item list, so the form opens with all document
            // types selected.
            cbbTransNo.SelectedIndex = 0;
        }

        #endregion

        #region 独有方法

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entParam = new SheetQueryParamsEntity();
            // DateTime.ToString() without a format follows the current culture, so the text sent
            // here depends on the machine's regional settings.
            entParam.BeginDate = ucdtStart.DateValue.ToString();
            entParam.EndDate = ucdtEnd.DateValue.ToString();
            // Trim() means a value of only spaces counts as blank and becomes "%" as well.
            if (ucscbranch.Value.Trim()=="")
            {
                entParam.BranchNo="%";
            }
            else 
            {
                entParam.BranchNo = ucscbranch.Value.Trim();
            }
            if (ucscSupcustNo.Value.Trim() == string.Empty)
            {
                entParam.CustomerNo = "%";
            }
            else
            {
                entParam.CustomerNo = ucscSupcustNo.Value.Trim();
            }
            // The match is on display text, not index: "全部" gives "%", "销售" gives "SO", and
            // anything else, including "退货", falls through to "RI". Renaming an item in the
            // designer changes which code is sent.
            if (cbbTransNo.Text.Trim() == "全部")
            {
                entParam.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                entParam.TransNo = "SO";
            }
            else 
            {
                entParam.TransNo = "RI";
            }
            if (ucscPPNo.Value.Trim() == string.Empty)
            {
                entParam.BrandNo = "%";
            }
            else
            {
                entParam.BrandNo = ucscPPNo.Value.Trim();
            }
            if (ucscclsNo.Value.Trim() == string.Empty)
            {
                entParam.ItemClsNo = "%";
            }
            else 
            {
                entParam.ItemClsNo = ucscclsNo.Value.Trim();
            }
            return entParam;
        }
        #endregion
    }
}
