/*
 * Shows a customer sales summary report. The form defines the grid's columns, sets default filter
 * values when its controls are initialised, and turns the filter controls into a
 * SheetQueryParamsEntity when a query is built. These three overrides are hooks of FrmRptQuery,
 * which decides when each one is called. Every text filter left blank is sent as "%", the same
 * value the "全部" document type maps to, so a blank box and "all" reach the consumer of the entity
 * alike.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmSaleSummary : FrmRptQuery
    {
        public FrmWsmSaleSummary()
        {
            // Creates the filter controls that InitControls and GetSqlWhereCondtions read, so
            // nothing may use them before this runs.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
         
            // Clearing first keeps a repeated call from appending a second copy of every column.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_clsno", "类别编码", 80);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_no", "货号", 80);
            dgvSearch.Add("item_subno", "自编码", 80);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("price", "进价", 100, AlignmentMethod.CenterLeft, false, GlobalFormatType.Commons5, PriceGrantType.M1);
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons3, PriceGrantType.Buy);
            dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons4, PriceGrantType.STax);
            dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons3, PriceGrantType.Buy);
            dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons4, PriceGrantType.STax);
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons3, PriceGrantType.Buy);
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons4, PriceGrantType.Buy);
            dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons3, PriceGrantType.Buy);
            dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons4, PriceGrantType.STax);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons4, PriceGrantType.STax);
            dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.CenterLeft, true, GlobalFormatType.Commons4, PriceGrantType.STax);
  
            // Hands the finished column list to the base class together with this form's Name, so
            // the column set is identified by that name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }
        protected override void InitControls()
        {
            // The look-back in days comes from system parameter Report_Query_day, with "30" as the
            // fallback; with 30 the range runs from midnight 30 days before today to today.
            int inint = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-inint); ucdtEnd.DateValue = DateTime.Today;
            // Index 0 is "全部", so the first query has no document type restriction.
            cbbTransNo.SelectedIndex = 0;
        }

        #region 扩展

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity e = new SheetQueryParamsEntity();
            // Both dates are passed as text in the current culture's default DateTime format.
            e.BeginDate = ucdtStart.DateValue.ToString();
            e.EndDate = ucdtEnd.DateValue.ToString(); 
            // Values are trimmed before the test, so a box holding only spaces counts as blank.
            if (ucscbranch.Value.Trim() == "")
            { 
                e.BranchNo = "%"; }
            else
            { e.BranchNo = ucscbranch.Value.Trim(); }
            
            if (ucscSupcustNo.Value.Trim() == String.Empty)
            { e.CustomerNo = "%"; }
            else
            { e.CustomerNo = ucscSupcustNo.Value.Trim(); }
            // Only "销售" gives "SO"; any other text falls through to "RI", which in this three-item
            // DropDownList can only be "退货".
            if (cbbTransNo.Text.Trim() == "全部")
            { e.TransNo = "%"; }
            else if (cbbTransNo.Text.Trim() == "销售")
            { e.TransNo = "SO"; }
            else
            { e.TransNo = "RI"; }
            if (ucscCustomerArea.Value.Trim() == String.Empty)
            { e.CustomerArea = "%"; }
            else
            { e.CustomerArea = ucscCustomerArea.Value.Trim(); }

            if (ucscitemNo.Value.Trim() == string.Empty)
            {
                e.ItemNo = "%";
            }
            else
            {
                e.ItemNo = ucscitemNo.Value.Trim();
            }
            if (ucscclsNo.Value.Trim() == string.Empty)
            {
                e.ItemClsNo = "%";
            }
            else
            {
                e.ItemClsNo = ucscclsNo.Value.Trim();
            }

            return e;
        }
        
        #endregion
    }

  
}
