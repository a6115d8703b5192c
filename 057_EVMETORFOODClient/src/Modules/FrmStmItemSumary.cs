/*
 * Builds the stock summary report form: FrmRptQuery calls the overrides to define the grid, seed
 * the filters and build the query parameters, and this form adds a receipt-print toolbar button.
 * Printing runs in a fixed order. tlMain_Print1 re-runs the query for all rows into
 * dtSourceForPrt. GetPosPrintList then reads that field to build the header, the column titles
 * through GetDetailTitle and one line per row. Those lines are appended after the printer's own
 * title lines and sent to GPrinter.PrintStrings.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 商品销售流水
    /// </summary>
    public partial class FrmStmItemSumary : FrmRptQuery
    {        
        /// <summary>
        /// Holds the full, unpaged result of the last print query; it is null until the first
        /// print, and GetPosPrintList reads it, so tlMain_Print1 must fill it first.
        /// </summary>
        private DataTable dtSourceForPrt;

        public FrmStmItemSumary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);
            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            // Quantity and amount columns carry a display format and a PriceGrantType tag;
            // price-related columns use STOCK_PRICE, COST_PRICE or UNALL_PRICE, while the others
            // use NULL_GRANT or the short Add overload.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Modulus, PriceGrantType.NULL_GRANT);

            dgvSearch.Add("purchase_spec", "箱装数", 100, AlignmentMethod.Right, false, GlobalFormatType.Modulus, PriceGrantType.NULL_GRANT);
            dgvSearch.Add("price", "进价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.STOCK_PRICE);
            dgvSearch.Add("cost_price", "平均成本价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.COST_PRICE);

            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.COST_PRICE);
            dgvSearch.Add("cost_amt", "不含税成本金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.COST_PRICE);

            dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.STOCK_PRICE);

            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.UNALL_PRICE);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.Right, true, GlobalFormatType.Amount, PriceGrantType.UNALL_PRICE);
            dgvSearch.Add("item_subno", "自编码", 120);

            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);

            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);
            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);
            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);

            dgvSearch.Add("purchase_tax", "进项税率", 100, AlignmentMethod.Right, false, GlobalFormatType.Percent, PriceGrantType.NULL_GRANT);

            dgvSearch.Add("item_subname", "商品简称", 100);
            // Called after every Add so the complete column list is applied to the grid at once.
            SetDataGridViewColumns(dgvSearch, this.Name, 1);

        }

        protected override void InitControls()
        {
            // The branch filter starts at the logged-in branch from GVar, and the designer
            // disables that control, so the user can't change it; the non-zero-stock checkbox
            // starts checked.
            ucBranchNo.Value = GVar.BranchNo;
            chkZero.Checked = true;
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Each code filter gets a trailing '%' as a prefix wildcard: item code "1002" becomes
            // "1002%", and an empty box becomes "%", which matches every value. The sub-number box
            // feeds OperID, and ValidStock carries the checkbox state.
            SheetQueryParamsEntity queryParams = new SheetQueryParamsEntity
            {
                ItemNo = ucscitemNo.Value.Trim()+'%',
                OperID = ucscItemSubno.Value.Trim() + '%',
                ItemClsNo = ucscClsNo.Value.Trim() + '%',
                BrandNo = ucscPPNo.Value.Trim() + '%',
                SupcustNo = ucscSupcustNo.Value.Trim() + '%',
                BranchNo = ucBranchNo.Value.Trim() + '%',
                ValidStock = chkZero.Checked,
            };

            return queryParams;
        }
        protected void tlMain_Print1(object sender, EventArgs e)
        {
            //判断是否有数据打印
            if (dgvSearch.Rows.Count <= 0)
                return;

            // The grid row check above only skips work when nothing is on screen; the printed data
            // comes from a fresh query built here, not from the grid rows.
            RptQueryBll bllRptQuery = new RptQueryBll();

            SheetQueryParamsEntity queryParams = GetSqlWhereCondtions();
            // The screen filters are combined with the data-permission fields from GVar and GOper
            // before the query runs.
            queryParams.DataGrantBranch = GVar.BranchNo;
            queryParams.DataGrantType = GOper.DataGrantType;
            queryParams.ItemBrandDataGrant = GOper.ItemBrandDataGrant;

            queryParams.ItemClsDataGrant = GOper.ItemClsDataGrant;
            PagingDataModel pagingData = new PagingDataModel();
            // GeAllData asks for every matching row instead of a single page, so the receipt lists
            // the whole result.
            pagingData.GeAllData = true;
            dtSourceForPrt = bllRptQuery.GetStmItemSumary(queryParams, pagingData);


            if (dtSourceForPrt == null || dtSourceForPrt.Rows.Count == 0)
                return;

            // If Init(true) returns false, printing stops before any output is sent.
            if (!GPrinter.Init(true))
                return;
            // The printer's title lines come first and the report lines are appended after them in
            // order.
            List<PrintString> listAllStr = GPrinter.GetPosTitle();
            List<PrintString> listDetailAllStr = GetPosPrintList();

            if (listDetailAllStr == null || listDetailAllStr.Count == 0)
                return;
            foreach (PrintString ps in listDetailAllStr)
            {
                listAllStr.Add(ps);
            }
            GPrinter.PrintStrings(listAllStr);
        }

        protected List<PrintString> GetPosPrintList()
        {
            List<PrintString> lstAllStrInfo = new List<PrintString>();
            //报表名
            lstAllStrInfo.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));
            //固定行
            lstAllStrInfo.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            // The branch line prints the text shown in the branch control's text box, not the
            // trimmed filter value with '%'.
            lstAllStrInfo.Add(new PrintString("仓库编码:" + ucBranchNo.TexBoxObj.Text, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            lstAllStrInfo.Add(new PrintString("时间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            //明细
            GetDetailTitle(lstAllStrInfo);

            string strItemInfo = string.Empty;  //商品信息
            string strItemName = string.Empty;  //商品单品行信息

            foreach (DataRow row in dtSourceForPrt.Rows)
            {
                strItemInfo = string.Empty;
                //品名
                strItemName = SIString.TryStr(row["item_name"]);
                // Each row is the item name aligned in ItemLen, then the quantity with two
                // decimals centred in QtyLen, so it lines up with the titles from GetDetailTitle;
                // a stock of 12.5 prints as "12.50".
                strItemInfo = PrintString.PrintStrAlignEx(strItemName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);

                //数量
                strItemInfo += PrintString.PrintStrAlignEx(SIString.TryDec(row["stock_qty"]).ToString("0.00"), PrintInfo.QtyLen, ContentAlignment.MiddleCenter);


                lstAllStrInfo.Add(new PrintString(strItemInfo));
            }



            //固定行
            lstAllStrInfo.Add(new PrintString(string.Empty));
            // The list ends with three empty lines after the last item, even when only one row was
            // printed.
            lstAllStrInfo.Add(new PrintString(string.Empty));
            lstAllStrInfo.Add(new PrintString(string.Empty));



            return lstAllStrInfo;
        }

        /// <summary>
        /// 获取明单列表抬头
        /// </summary>
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            // Adds a dash separator and one title line whose two widths, ItemLen and QtyLen, match
            // the detail rows built in GetPosPrintList.
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string printTitlt = string.Empty;

            //品名
            string strColumnTitle = "品名";
            printTitlt = PrintString.PrintStrAlign(strColumnTitle, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);


            printTitlt += PrintString.PrintStrAlign("库存数量", PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            listAllStr.Add(new PrintString(printTitlt));
        }

        protected override void LoadToolBar()
        {
            base.LoadToolBar();

            // The button is added after the base toolbar and wired to tlMain_Print1. It is
            // disabled, not hidden, when the menu entry lacks print permission, and it stays
            // enabled when MenuModel is null.
            ToolStripItem smPrintA4 = tlMain.Items.Add("小票打印(&O)", global::EVMETOR.FOOD.Client.Properties.Resources.sheet_master_posprint, tlMain_Print1);
            smPrintA4.Name = "tliPrint1";
            if (this.MenuModel != null && !MenuModel.GrantPrint)
            {
                tlMain.Items["tliPrint1"].Enabled = false;
            }
        }


    }
}
