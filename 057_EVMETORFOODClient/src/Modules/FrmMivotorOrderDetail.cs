/*
 * Serves a per-item sales detail query. Three FrmRptQuery overrides define the result grid
 * columns, set both date pickers to today, and collect the condition panel's filters into one
 * SheetQueryParamsEntity: date, item, member, card, cashier, salesperson, sheet, category, brand,
 * POS, supplier, branch and sales way. The sales-way combo is translated to a one-letter or
 * wildcard code, and every other filter passes as trimmed text.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;


namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 客户销售查询
    /// </summary>
    public partial class FrmMivotorOrderDetail : FormBase.FrmRptQuery
    {
       
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMivotorOrderDetail()
        {
            // Besides layout, this sets ucBranchNo to "000", so the branch filter is filled in by
            // default while the other text filters start empty.
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // Columns are cleared first, so rebuilding them never duplicates them.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_no", "分店编码", 100);
            dgvSearch.Add("branch_name", "分店名称", 100);
            dgvSearch.Add("flow_no", "单号", 150);
            dgvSearch.Add("oper_date", "销售时间", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);
            dgvSearch.Add("sell_way", "销售方式", 100);
            // From here on, the calls also pass alignment, a boolean, a display format and a
            // price-grant type. The boolean is true for the quantity and amount columns and false
            // for the price and rate columns.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.none);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money , PriceGrantType.none);
            dgvSearch.Add("origin_money", "原价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.none);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.none);
            dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.none);
            dgvSearch.Add("sale_rate", "折扣率", 100, AlignmentMethod.Right, false, GlobalFormatType.Rate, PriceGrantType.none);

            dgvSearch.Add("oper_id", "收银员", 100);
            dgvSearch.Add("oper_name", "收银员名称", 100);
            dgvSearch.Add("sale_man", "营业员", 100);
            dgvSearch.Add("sale_name", "营业员名称", 100);
            dgvSearch.Add("card_no", "会员卡号", 100);
            dgvSearch.Add("card_id", "会员ID", 100);
            dgvSearch.Add("vip_name", "会员姓名", 100);
            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("main_supcust", "供应商编码", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);
            dgvSearch.Add("spec_flag", "让利类型", 100);
         
            SetDataGridViewColumns(dgvSearch, this.Name,1);
        }

        protected override void InitControls()
        {
            // DateTime.Today already has a zero time, so .Date changes nothing here, and both
            // pickers start at today 00:00.
            ucdtStart.DateValue = DateTime.Today.Date;
            ucdtEnd.DateValue = DateTime.Today;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity condEntity = new SheetQueryParamsEntity();
            // ToString() without a format uses the current culture and keeps the hour and minute
            // chosen in the HH:mm pickers.
            condEntity.BeginDate = ucdtStart.DateValue.ToString();
            condEntity.EndDate = ucdtEnd.DateValue.ToString();
            // Each text filter is trimmed, so stray spaces around a code do not reach the
            // conditions.
            condEntity.ItemNo = ucscitemNo.Value.Trim();

            condEntity.VipNo = ucVipNo.Value.Trim();
            condEntity.CardID = ucCardID.Value.Trim();
            condEntity.OperID = ucscOperId.Value.Trim();
            condEntity.SaleMan = ucscSaleman.Value.Trim();
            condEntity.FlowNo = ucSheetNo.Value.Trim();
            condEntity.ItemClsNo = ucscClsNo.Value.Trim();
            condEntity.BrandNo = ucscPPNo.Value.Trim();
            condEntity.PosNo = ucPosNo.Value.Trim();
            condEntity.SupcustNo = ucscSupcustNo.Value.Trim();
            condEntity.BranchNo = ucBranchNo.Value.Trim();
            // The combo text maps to TransNo: 全部 gives "%", 销售 gives "A", 退货 gives "B" and 赠送
            // gives "C". Any other text, such as an empty selection, also gives "%".
            if (cbSellWay.Text.Trim() == "全部")
            {
                condEntity.TransNo = "%";
            }
            else if (cbSellWay.Text.Trim() == "销售")
            {
                condEntity.TransNo = "A";
            }
            else if (cbSellWay.Text.Trim() == "退货")
            {
                condEntity.TransNo = "B";
            }
            else if (cbSellWay.Text.Trim() == "赠送")
            {
                condEntity.TransNo = "C";
            }
            else
            {
                condEntity.TransNo = "%";
            }

            return condEntity ;
        }

    }
}
