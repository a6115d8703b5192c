/*
 * Builds the query behind a customer-by-item sales summary report by overriding three hooks of the
 * report query base form. InitGridViewColumns defines the result grid's columns, and InitControls
 * sets a default date range and transaction type. GetSqlWhereCondtions turns the filter controls
 * into a SheetQueryParamsEntity. Each blank filter, and the "全部" choice, is sent as "%" rather
 * than an empty string.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmWsmCusItemSumary : FrmRptQuery
    {
        public FrmWsmCusItemSumary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化查询结果样式
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Clearing first means the grid holds only the columns added below, even if this
            // method runs more than once.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("supcust_no", "客户编码", 80);
            dgvSearch.Add("sup_name", "客户名称", 100);
            dgvSearch.Add("item_no", "货号", 80);
            dgvSearch.Add("item_subno", "自编码", 80);
            dgvSearch.Add("item_name", "商品名称", 100);
            dgvSearch.Add("item_size", "规格", 80);
            // Quantity and amount columns are right-aligned. Quantities are left unformatted,
            // amounts use three decimals, and each column carries a grant type.
            dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.RightCenter,true, GlobalFormatType.No_Format, PriceGrantType.Long_Num);
            dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Amt_Len);
            dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.No_Format, PriceGrantType.Long_Num);
            dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Amt_Len);
            dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.No_Format, PriceGrantType.Long_Num);
            // Like the other amount columns, the free-goods amount uses the Amt_Len grant type.
            dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Amt_Len);
            dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.No_Format, PriceGrantType.Long_Num);
            dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Amt_Len);
            dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Amt_Len);
            dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Amt_Len);
            dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.PriceFormat, PriceGrantType.Sale_Price);
            dgvSearch.Add("sale_amt", "零售价金额", 100, AlignmentMethod.RightCenter, true, GlobalFormatType.ThreeDecimalsFormat, PriceGrantType.Sale_Price);
            // Applies the column list to the grid, keyed by this form's Name.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件参数取值及控件的初始值
        /// </summary>
        protected override void InitControls()
        {
            // The look-back window in days comes from the "Report_Query_day" system parameter,
            // defaulting to "30" and converted with SIString.TryInt.
            int Day = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            // The start date is today minus that window, so a value of 30 starts the range 30 days
            // back, at midnight, because DateTime.Today has no time part.
            ucdtStart.DateValue = DateTime.Today.AddDays(-Day);     //初始时间开始
            ucdtEnd.DateValue = DateTime.Today;   //初始时间截止
            // Index 0 is "全部" in the items set by InitializeComponent, so all transaction types
            // are selected by default.
            cbbTransNo.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>SheetQueryParamsEntity实体</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity model = new SheetQueryParamsEntity();
            // Dates are passed as strings made by DateTime.ToString(), so their format follows the
            // current culture.
            model.BeginDate = ucdtStart.DateValue.ToString();
            model.EndDate = ucdtEnd.DateValue.ToString();
            // Every text filter is trimmed, so input made only of spaces counts as blank.
            if (ucscbranch.Value.Trim() == "")
            {
                model.BranchNo = "%";
            }
            else
            {
                model.BranchNo = ucscbranch.Value.Trim();
            }

            if (ucscSupcustNo.Value.Trim() == string.Empty)
            {
                model.CustomerNo = "%";
            }
            else
            {
                model.CustomerNo = ucscSupcustNo.Value.Trim();
            }

            // The combo box is a DropDownList with three items, so its text is one of three
            // values: "全部" maps to "%", "销售" maps to "SO", and anything else, meaning "退货", maps
            // to "RI".
            if (cbbTransNo.Text.Trim() == "全部")
            {
                model.TransNo = "%";
            }
            else if (cbbTransNo.Text.Trim() == "销售")
            {
                model.TransNo = "SO";
            }
            else
            {
                model.TransNo = "RI";
            }
            if (ucscCustomerArea.Value.Trim() == string.Empty)
            {
                model.CustomerArea = "%";
            }
            else
            {
                model.CustomerArea = ucscCustomerArea.Value.Trim();
            }

            if (ucscitemNo.Value.Trim() == string.Empty)
            {
                model.ItemNo = "%";
            }
            else
            {
                model.ItemNo = ucscitemNo.Value.Trim();
            }

            if (ucscclsNo.Value.Trim() == string.Empty)
            {
                model.ItemClsNo = "%";
            }
            else
            {
                model.ItemClsNo = ucscclsNo.Value.Trim();
            }  

            return model;
        }
    }
}
