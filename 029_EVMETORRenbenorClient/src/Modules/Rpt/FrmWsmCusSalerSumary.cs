/*
 * Customer sales summary report form built on FrmRptQuery, overriding three of its members.
 * InitGridViewColumns defines the result grid's columns. InitControls sets the default date window
 * and document type. GetSqlWhereCondtions turns the filter controls into a SheetQueryParamsEntity.
 */
using System;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    /// <summary>
    /// rpt_wsm_sotran_detail.asp
    /// 客户销售统计报表
    /// </summary>
    public partial class FrmWsmCusSalerSumary : FrmRptQuery
    {
        #region 构造函数

        public FrmWsmCusSalerSumary()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性
        #endregion

        #region 方法
        protected override void InitGridViewColumns()
        {
            // The column list is cleared before it is rebuilt, so running this again does not
            // stack duplicate columns on top of the earlier set.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("order_man", "业务员编码", 80);
            this.dgvSearch.Add("oper_name", "业务员", 80);
            this.dgvSearch.Add("supcust_no", "客户编码", 80);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            // Each quantity column uses FormatInt with PriceGrantType.GrantCost, and each amount
            // column uses FormatMoney with GrantMoney, so the format and grant type always come in
            // those pairs.
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatInt, PriceGrantType.GrantCost);
            this.dgvSearch.Add("real_amt", "销售金额", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatMoney, PriceGrantType.GrantMoney);
            this.dgvSearch.Add("return_qty", "退货数量", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatInt, PriceGrantType.GrantCost);
            this.dgvSearch.Add("return_amt", "退货金额", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatMoney, PriceGrantType.GrantMoney);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatInt, PriceGrantType.GrantCost);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatMoney, PriceGrantType.GrantMoney);
            this.dgvSearch.Add("sub_qty", "小计数量", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatInt, PriceGrantType.GrantCost);
            this.dgvSearch.Add("sub_amt", "小计金额", 100, AlignmentMethod.RIGHT, true
               , EVMETOR.ExControls.GlobalFormatType.FormatMoney, PriceGrantType.GrantMoney);
            this.dgvSearch.Add("tax_amt", "税额", 100, AlignmentMethod.RIGHT, true
                            , EVMETOR.ExControls.GlobalFormatType.FormatMoney, PriceGrantType.GrantMoney);
            this.dgvSearch.Add("notax_amt", "不含税销售金额", 100, AlignmentMethod.RIGHT, true
                            , EVMETOR.ExControls.GlobalFormatType.FormatMoney, PriceGrantType.GrantMoney);

            SetDataGridViewColumns(this.dgvSearch,this.Name,1);
        }

        protected override void InitControls()
        {
            // The window length comes from system parameter Report_Query_day under "000", with
            // "30" as the fallback text. For example, with 30 the start date is today minus 30
            // days and the end date is today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Report_Query_day", "30"));
            this.ucdtStart.DateValue = System.DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = System.DateTime.Today;
            // Index 0 is the first designer item, "全部", so by default the document type is not
            // narrowed and later maps to "%".
            this.cbbTransNo.SelectedIndex = 0;
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity entity = new SheetQueryParamsEntity();

            // Both dates are passed as text from DateTime.ToString(), so their format follows the
            // current culture.
            entity.BeginDate = ucdtStart.DateValue.ToString();
            entity.EndDate = ucdtEnd.DateValue.ToString();
            // A blank code is sent as "%" rather than an empty string. The same trim-then-test
            // pattern repeats for the customer, area, item and class filters below.
            if (ucscbranch.Value.Trim() == "")
            {
                entity.BranchNo = "%";

            }
            else
            {
                entity.BranchNo = ucscbranch.Value.Trim();
            }

            if (this.ucscSupcustNo.Value.Trim() == String.Empty)
            {
                entity.CustomerNo = "%";
            }
            else
            {
                entity.CustomerNo = this.ucscSupcustNo.Value.Trim();
            }
            // The mapping compares the combo box's visible text with the literal labels. "全部"
            // becomes "%" and "销售" becomes "SO". Any other text, including "退货", falls through to
            // "RI", so renaming an item in the designer silently changes which code is sent.
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                entity.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                entity.TransNo = ("SO");
            }
            else
            {
                entity.TransNo = ("RI");
            }
            if (this.ucscCustomerArea.Value.Trim() == String.Empty)
            {
                entity.CustomerArea = "%";
            }
            else
            {
                entity.CustomerArea = this.ucscCustomerArea.Value.Trim();
            }
            if (this.ucscitemNo.Value.Trim() == String.Empty)
            {
                entity.ItemNo = "%";
            }
            else
            {
                entity.ItemNo = this.ucscitemNo.Value.Trim();
            }
            // The class filter is stored in ItemClsNo. Its picker was set up in the designer with
            // SearchCodeFlag.Class_3.
            if (this.ucscclsNo.Value.Trim() == String.Empty)
            {
                entity.ItemClsNo = "%";
            }
            else
            {
                entity.ItemClsNo = this.ucscclsNo.Value.Trim();
            }
            return entity;
        }
        #endregion


    }
}
