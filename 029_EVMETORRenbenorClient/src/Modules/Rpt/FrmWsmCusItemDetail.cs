/*
 * Customer sales line-detail report form. It fills three hooks of its report-query base class. One
 * defines the grid columns as the fields of each result row. One sets the default date window and
 * bill type. The last turns the filter controls into a SheetQueryParamsEntity. The date, branch,
 * customer, bill type, area, item and category filters all flow into that one entity.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmWsmCusItemDetail : FrmRptQuery
    {
        public FrmWsmCusItemDetail()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each Add names the data field, then the header text, then the width. Numeric columns
        /// also get right alignment, a display format type and a price-grant type. Quantities pair
        /// Qty with Qty, sale prices and amounts use Price, and retail price and retail amount use
        /// Unit.
        /// </summary>
        protected override void InitGridViewColumns()
        {
            // Emptying the list first means the grid holds only the columns below, even if this
            // runs again.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("sheet_no", "单据号", 150);
            this.dgvSearch.Add("approve_flag", "审核状态", 80);
            this.dgvSearch.Add("supcust_no", "客户编码", 100);
            this.dgvSearch.Add("sup_name", "客户名称", 100);
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("pay_way", "付款方式", 100);
            this.dgvSearch.Add("pay_name", "付款名称", 100);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_subno", "自定义码", 80);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("item_name", "商品名称", 100);
            this.dgvSearch.Add("real_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.Qty);
            this.dgvSearch.Add("large_qty", "箱数", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.Qty);
            this.dgvSearch.Add("valid_price", "价格", 100, AlignmentMethod.Right, true, GlobalFormatType.UnitPrice, PriceGrantType.Price);
            this.dgvSearch.Add("sum_amt", "金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.Price);
            this.dgvSearch.Add("send_qty", "赠送数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.Qty);
            this.dgvSearch.Add("send_amt", "赠送金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.Price);
            this.dgvSearch.Add("sale_price", "零售价", 100, AlignmentMethod.Right, true, GlobalFormatType.UnitPrice, PriceGrantType.Unit);
            this.dgvSearch.Add("sale_amt", "零售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Price, PriceGrantType.Unit);
            this.dgvSearch.Add("work_date", "销售日期", 100);
            this.dgvSearch.Add("item_brand", "品牌编号", 100);
            this.dgvSearch.Add("brandname", "品牌名称", 100);
            this.dgvSearch.Add("item_clsno", "类别编号", 100);
            this.dgvSearch.Add("item_clsname", "类别名称", 100);
            this.dgvSearch.Add("memo", "备注", 200);
           

            // This runs only after the column list is complete and hands the grid to the base
            // class with this form's Name.
            base.SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void InitControls()
        {
            // The look-back length comes from the system parameter Report_Query_day for the
            // current branch, with "30" passed as the default, and SIString.TryInt converts it to
            // an int.
            int day = SIString.TryInt(GCommonBll.GetSysParm(GVar.BranchNo, "Report_Query_day", "30"));
            // AddDays with the negated count moves backwards. For example, day = 30 gives a window
            // from 30 days ago to today, and both ends start at midnight of their day.
            ucdtStart.DateValue = DateTime.Today.AddDays(-(double)day);
            ucdtEnd.DateValue = DateTime.Today;

            // Selecting index 0 (全部) means the DropDownList always shows one of its three items,
            // so the type mapping never sees empty text.
            this.cbbTransNo.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取Sql条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            //销售和退货的销售+销售退货汇总
            SheetQueryParamsEntity paramEntity = new SheetQueryParamsEntity();
            
           
            // DateTime.ToString() is used, so the date text follows the current culture's format.
            paramEntity.BeginDate = ucdtStart.DateValue.ToString();
            paramEntity.EndDate = ucdtEnd.DateValue.ToString();
            // Branch and customer are sent trimmed, and an empty selection stays an empty string
            // rather than becoming a wildcard.
            paramEntity.BranchNo = this.ucscbranch.Value.Trim();
            paramEntity.CustomerNo = this.ucscSupcustNo.Value.Trim();
            // 全部 maps to the % wildcard and 销售 maps to SO. Any other text, including 退货, falls to
            // RI.
            if (this.cbbTransNo.Text.Trim() == "全部")
            {
                paramEntity.TransNo = "%";
            }
            else if (this.cbbTransNo.Text.Trim() == "销售")
            {
                paramEntity.TransNo = "SO";
            }
            else
            {
                paramEntity.TransNo = "RI";
            }
            // Area, item and category are also sent trimmed with blanks left empty. ItemNo and
            // ItemClsNo are the item-level filters that this detail form adds.
            paramEntity.CustomerArea = this.ucscCustomerArea.Value.Trim();
            paramEntity.ItemNo = this.ucscitemNo.Value.Trim();
            paramEntity.ItemClsNo = this.ucscclsNo.Value.Trim();
            return paramEntity;
        }
    }
}
