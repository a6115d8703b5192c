/*
 * Defines the customer sales summary report form on FrmRptQuery, overriding the same three
 * members: the grid columns, the default dates and transaction type, and the query parameter
 * entity. Unlike the category-branch form, each empty search field is sent as "%", and the
 * transaction type combo text is mapped to a code. As a result, every filter property this form
 * sets on the entity is non-empty.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmWsmCusItemSumary : FrmRptQuery
    {
        public FrmWsmCusItemSumary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Quantity columns carry QtyGrant. Amount columns carry CostPriceGrant, except sale_price
        /// and sale_amt, which carry RetailPriceGrant, and sale_price alone uses the unit-price
        /// format.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("item_no", "货号", 80);
            dgvSearch.Add("item_subno", "自编码", 80);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("real_qty", "销售数量", 100,AlignmentMethod.Right,true,GlobalFormatType.Amount_Number,PriceGrantType.QtyGrant);
            dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Number, PriceGrantType.QtyGrant);
            dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.CostPriceGrant);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_UnitPrice, PriceGrantType.RetailPriceGrant);
            dgvSearch.Add("sale_amt", "零售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount_Currency, PriceGrantType.RetailPriceGrant);

            this.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            // Same window as the category-branch form: the Report_Query_day value for branch
            // "000", falling back to "30", is subtracted from today to give the start date.
            int QuerryDays = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            ucdtStart.DateValue = DateTime.Today.AddDays(-QuerryDays);
            ucdtEnd.DateValue = DateTime.Today;
            // Selects the first item, 全部, so a fresh form covers all transaction types. Without
            // this, the DropDownList has no selection and its Text is empty, which the mapping
            // below would turn into "RI".
            cbbTransNo.SelectedIndex = 0;

        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();
            entity.BeginDate = ucdtStart.DateValue.ToString();
            entity.EndDate = ucdtEnd.DateValue.ToString();
            // A blank branch becomes "%", which in SQL LIKE matches any value. The same
            // empty-to-"%" rule repeats below for customer, area, item and category.
            if (ucscbranch.Value.Trim() == "")
            {
                entity.BranchNo = "%";
            }
            else
            {
                entity.BranchNo = ucscbranch.Value.Trim();
            }

            if (ucscSupcustNo.Value.Trim() == string.Empty)
            {
                entity.CustomerNo = "%";
            }
            else
            {
                entity.CustomerNo = ucscSupcustNo.Value.Trim();
            }

            // Maps the combo text to a code: 全部 gives "%", 销售 gives "SO", and any other text gives
            // "RI". Here that is 退货, or an empty text when nothing is selected.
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

            if (ucscCustomerArea.Value.Trim() == string.Empty)
            {
                entity.CustomerArea = "%";
            }
            else
            {
                entity.CustomerArea = ucscCustomerArea.Value.Trim();
            }

            if (ucscitemNo.Value.Trim() == string.Empty)
            {
                entity.ItemNo = "%";
            }
            else
            {
                entity.ItemNo = ucscitemNo.Value.Trim();
            }

            if (ucscclsNo.Value.Trim() == string.Empty)
            {
                entity.ItemClsNo = "%";
            }
            else
            {
                entity.ItemClsNo = ucscclsNo.Value.Trim();
            }

            // Brand and supplier are not filled here, so those properties keep whatever defaults
            // SheetQueryParamsEntity gives them, unlike in the category-branch form.
            return entity;

        }
    }
}
