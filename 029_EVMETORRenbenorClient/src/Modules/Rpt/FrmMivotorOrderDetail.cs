/*
 * Defines a sales detail report query form derived from FrmRptQuery. InitGridViewColumns lays out
 * thirty columns of line-level sales data, InitControls sets both date pickers to today, and
 * GetSqlWhereCondtions copies each filter control's trimmed value into a SheetQueryParamsEntity,
 * turning the sell-way combo box text into a TransNo code.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;


namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
	/// <summary>
	/// 用户自定义的窗口
	/// </summary>
	public partial class FrmMivotorOrderDetail : FrmRptQuery
	{

        public FrmMivotorOrderDetail()
        {
            InitializeComponent();
        }

        #region 模板方法

        protected override void InitGridViewColumns()
        {
            // Clearing first keeps the column list to exactly what follows, and
            // SetDataGridViewColumns at the end runs only after all thirty columns are added.
            this.dgvSearch.ListColumn.Clear();
            this.dgvSearch.Add("branch_no", "分店编码", 100);
            this.dgvSearch.Add("branch_name", "分店名称", 100);
            this.dgvSearch.Add("flow_no", "单号",150);
            this.dgvSearch.Add("oper_date", "销售时间", 100);
            this.dgvSearch.Add("item_brand", "品牌编码", 100);
            this.dgvSearch.Add("brand_name", "品牌名称", 100);
            this.dgvSearch.Add("item_no", "货号", 120);
            this.dgvSearch.Add("item_name", "品名", 120);
            this.dgvSearch.Add("item_subno", "自编码", 120);
            this.dgvSearch.Add("item_size", "规格", 80);
            this.dgvSearch.Add("unit_no", "单位", 80);
            this.dgvSearch.Add("sell_way", "销售方式", 100);
            // Quantity and amount columns pass true for this flag, while the price and
            // discount-rate columns below pass false; quantity uses Number format and amounts use
            // Money.
            dgvSearch.Add("sale_qnty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Number,PriceGrantType.none);
            dgvSearch.Add("sale_money", "销售金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.none);
            dgvSearch.Add("origin_money", "原价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Money, PriceGrantType.none);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PosSalePrice, PriceGrantType.none);
            dgvSearch.Add("source_price", "原售价", 100, AlignmentMethod.Right, false, GlobalFormatType.PosSalePrice, PriceGrantType.none);
            dgvSearch.Add("sale_rate", "折扣率", 100, AlignmentMethod.Right, false, GlobalFormatType.NumberThree, PriceGrantType.none);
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
            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControls()
        {
            // DateTime.Today already has a zero time, so .Date changes nothing: both pickers start
            // at midnight today, shown as 00:00 in their yyyy-MM-dd HH:mm format.
            this.ucdtStart.DateValue = DateTime.Today.Date;
            this.ucdtEnd.DateValue = DateTime.Today;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sheetParams = new SheetQueryParamsEntity();
            // DateTime.ToString() writes the current culture's default date-and-time text,
            // including seconds, rather than the picker's format.
            sheetParams.BeginDate = ucdtStart.DateValue.ToString();
            sheetParams.EndDate = ucdtEnd.DateValue.ToString();
            // Each filter is trimmed so that spaces typed around a code or number are not sent,
            // and an empty control gives an empty string.
            sheetParams.ItemNo = ucscitemNo.Value.Trim();
            sheetParams.VipNo = ucVipNo.Value.Trim();
            sheetParams.CardID = ucCardID.Value.Trim();
            sheetParams.OperID = ucscOperId.Value.Trim();
            sheetParams.SaleMan = ucscSaleman.Value.Trim();
            sheetParams.FlowNo = ucSheetNo.Value.Trim();
            sheetParams.ItemClsNo = ucscClsNo.Value.Trim();
            sheetParams.BrandNo = ucscPPNo.Value.Trim();
            sheetParams.PosNo = ucPosNo.Value.Trim();
            sheetParams.SupcustNo = ucscSupcustNo.Value.Trim();
            // The warehouse picker starts at 000 in the designer, so BranchNo is 000 unless the
            // user picks another.
            sheetParams.BranchNo = ucBranchNo.Value.Trim();
            // The combo box text, not its index, picks the code, so these literals must match the
            // designer's items exactly; for example, choosing 退货 gives TransNo B.
            if (cbSellWay.Text.Trim() == "全部")
            {
                sheetParams.TransNo = "%";
            }
            else if (cbSellWay.Text.Trim() == "销售")
            {
                sheetParams.TransNo = "A";
            }
            else if (cbSellWay.Text.Trim() == "退货")
            {
                sheetParams.TransNo = "B";
            }
            else if (cbSellWay.Text.Trim() == "赠送")
            {
                sheetParams.TransNo = "C";
            }
            else 
            {
                // Any other text, such as the empty text shown before an item is selected, falls
                // back to % like 全部.
                sheetParams.TransNo = "%";
            }
            return sheetParams;
        }

        #endregion

    }
}
