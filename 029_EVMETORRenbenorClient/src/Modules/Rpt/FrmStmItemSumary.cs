/*
 * Builds a stock summary report form on top of FrmRptQuery: it defines the grid columns, turns the
 * search controls into a query parameter object, and adds a receipt-print toolbar button. The
 * print handler queries all rows again with the same filters plus the operator's data-grant
 * settings and keeps them in dtSourceForPrt. GetPosPrintList then formats that table into receipt
 * lines, using GetDetailTitle for the column header. Double-clicking a row selects a node in a
 * tree reached through the parent control chain and passes the row's item and class codes to a
 * FrmStmIODetail control.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Device;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using EVMETOR.Renbenor.Client.Common;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using System.Drawing;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmStmItemSumary : FrmRptQuery
    {
        /// <summary>
        /// Filled only by tlMain_Print1 and read by GetPosPrintList, so the print list can only be
        /// built after that fetch succeeds.
        /// </summary>
        DataTable dtSourceForPrt;

        public FrmStmItemSumary()
        {
            InitializeComponent();
        }

        protected override void InitGridViewColumns()
        {
            // The column list is cleared first, so calling this again rebuilds the grid rather
            // than adding duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("branch_clsno", "区域", 60);
            dgvSearch.Add("branch_no", "仓库编码", 100);
            dgvSearch.Add("branch_name", "仓库名称", 100);


            dgvSearch.Add("item_clsno", "类别编号", 100);
            dgvSearch.Add("item_clsname", "类别名称", 100);

            dgvSearch.Add("item_no", "货号", 120);
            dgvSearch.Add("item_name", "品名", 120);
            // Numeric columns also take an alignment, a flag, a display format and a
            // PriceGrantType; each price or amount column is tied to the purchase, cost or sale
            // grant kind, and quantity and ratio columns use None.
            dgvSearch.Add("stock_qty", "库存数量", 100, AlignmentMethod.Right, true,
                GlobalFormatType.Quantity3, PriceGrantType.None);
            dgvSearch.Add("purchase_spec", "箱装数", 100, AlignmentMethod.Right, false,
                GlobalFormatType.Quantity3, PriceGrantType.None);
            dgvSearch.Add("price", "进价", 100, AlignmentMethod.Right, false,
                GlobalFormatType.PriceIn, PriceGrantType.Purchase);
            dgvSearch.Add("cost_price", "平均成本价", 100, AlignmentMethod.Right, false,
                GlobalFormatType.PriceIn, PriceGrantType.Cost);
            dgvSearch.Add("stock_amt", "成本金额", 100, AlignmentMethod.Right, true,
                GlobalFormatType.Amount, PriceGrantType.Cost);
            dgvSearch.Add("cost_amt", "不含税成本金额", 100, AlignmentMethod.Right, true,
                GlobalFormatType.Amount, PriceGrantType.Cost);
            dgvSearch.Add("stock_diff", "进销差价金额", 100, AlignmentMethod.Right, true,
                GlobalFormatType.Amount, PriceGrantType.Purchase);
            dgvSearch.Add("sale_price", "销售价", 100, AlignmentMethod.Right, false,
                GlobalFormatType.PriceIn, PriceGrantType.Sale);
            dgvSearch.Add("stock_sale", "库存售价金额", 100, AlignmentMethod.Right, true,
                GlobalFormatType.Amount, PriceGrantType.Sale);



            dgvSearch.Add("item_subno", "自编码", 120);
            dgvSearch.Add("item_size", "规格", 80);
            dgvSearch.Add("unit_no", "单位", 80);

            dgvSearch.Add("item_brand", "品牌编码", 100);
            dgvSearch.Add("brand_name", "品牌名称", 100);

            dgvSearch.Add("main_supcust", "主供应商", 100);
            dgvSearch.Add("sup_name", "供应商名称", 100);

            dgvSearch.Add("purchase_tax", "进项税率", 100, AlignmentMethod.Right, false,
                GlobalFormatType.Ratio, PriceGrantType.None);
            dgvSearch.Add("item_subname", "商品简称", 100);
            // The grouping keys are the warehouse and class codes; the merge list also takes their
            // name columns, so each code and its name are treated as a pair.
            GroupColumns = new string[] { "branch_no","item_clsno" };
            MergeColumns = new string[] { "branch_no","branch_name","item_clsno", "item_clsname" };
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }




        protected override void InitControls()
        {
            // The warehouse filter starts at GVar.StockNo and the non-zero stock box starts
            // ticked, so the first query is limited to the current stock location.
            btnExtQuery.Visible = true;
            ucBranchNo.Value = GVar.StockNo;
            chkZero.Checked = true;
        }


        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Item number and self-code get '%' on both sides, giving a contains match ("12"
            // becomes "%12%"). Class, brand and supplier get only a trailing '%', giving a prefix
            // match ("01" becomes "01%"). Warehouse is passed exactly. An empty box becomes "%%"
            // or "%", which matches any value. The self-code value is carried in the OperID field.
            return new SheetQueryParamsEntity
            {
                ItemNo = '%' + ucscitemNo.Value.Trim() + '%',
                OperID = '%' + ucscItemSubno.Value.Trim() + '%',
                ItemClsNo = ucscClsNo.Value.Trim() + '%',
                BrandNo = ucscPPNo.Value.Trim() + '%',
                SupcustNo = ucscSupcustNo.Value.Trim() + '%',
                BranchNo = ucBranchNo.Value.Trim(),
                ValidStock = chkZero.Checked
            };
        }

        protected void tlMain_Print1(object sender, EventArgs e)
        {
            // Printing needs a non-empty grid, but the printed rows come from a fresh query, not
            // from the grid.
            if (dgvSearch.Rows.Count <= 0)
            {
                return;
            }
            RptQueryBll bll = new RptQueryBll();
            SheetQueryParamsEntity paramsEntity = GetSqlWhereCondtions();
            // The data-grant settings are added only here, on top of the same filters the grid
            // search uses.
            paramsEntity.DataGrantBranch = GVar.BranchNo;
            paramsEntity.DataGrantType = GOper.DataGrantType;
            paramsEntity.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
            paramsEntity.ItemClsDataGrant = GOper.ItemClsDataGrant;
            PagingDataModel pagingModel = new PagingDataModel();
            // GeAllData asks for every row, so the receipt is not limited to one page of results.
            pagingModel.GeAllData = true;

            dtSourceForPrt = bll.GetStmItemSumary(paramsEntity, pagingModel);

            if (dtSourceForPrt == null || dtSourceForPrt.Rows.Count == 0)
            {
                return;
            }

            // If the printer cannot be initialised, no lines are built or sent.
            if (!GPrinter.Init(true))
            {
                return;
            }

            // The printer's title lines come first, and the report lines are appended after them
            // in order.
            List<PrintString> printList = GPrinter.GetPosTitle();


            List<PrintString> detailList = GetPosPrintList();
            if (detailList == null || detailList.Count == 0)
            {
                return;
            }

            foreach (PrintString p in detailList)
            {
                printList.Add(p);
            }

            GPrinter.PrintStrings(printList);
        }

        /// <summary>
        /// Receipt layout: the form text centred across PrtLen, a dash rule, the warehouse text as
        /// shown in its box, and the current time. After the header comes one line per row: the
        /// item name padded to ItemLen, then the quantity formatted as "0.00" and centred in QtyLen
        /// (12.5 prints as "12.50"). Three blank lines end the receipt.
        /// </summary>
        protected List<PrintString> GetPosPrintList()
        {
            List<PrintString> posPrtList = new List<PrintString>();

            posPrtList.Add(new PrintString(this.Text, PrintInfo.PrtLen, ContentAlignment.MiddleCenter));

            posPrtList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            posPrtList.Add(new PrintString("仓库编码:" + ucBranchNo.TexBoxObj.Text, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            posPrtList.Add(new PrintString("时间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
     
            GetDetailTitle(posPrtList);
            string strItemLine = string.Empty;
            string itemName = string.Empty;

            foreach (DataRow row in dtSourceForPrt.Rows)
            {
                strItemLine = string.Empty;
                itemName = row["item_name"].TryStr();
                strItemLine = PrintString.PrintStrAlignEx(itemName, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
                strItemLine += PrintString.PrintStrAlignEx(row["stock_qty"].TryDec().ToString("0.00"),
                    PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
                posPrtList.Add(new PrintString(strItemLine));
            }
            posPrtList.Add(new PrintString(string.Empty));
            posPrtList.Add(new PrintString(string.Empty));
            posPrtList.Add(new PrintString(string.Empty));
            return posPrtList;
        }

        /// <summary>
        /// Adds a dash rule and a header line that uses the same ItemLen and QtyLen widths as the
        /// detail rows, so the headers sit above their columns.
        /// </summary>
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string posLine = string.Empty;
           
            string strSaleValue = "品名";
            posLine = PrintString.PrintStrAlign(strSaleValue, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            posLine += PrintString.PrintStrAlign("库存数量", PrintInfo.QtyLen,
                        ContentAlignment.MiddleCenter);
            listAllStr.Add(new PrintString(posLine));
        }

        protected override void LoadToolBar()
        {
            // The receipt button is added after the base toolbar items and is found again later by
            // its name "tliPrint1".
            base.LoadToolBar();
            ToolStripItem tliPrint1 = tlMain.Items.Add("小票打印(&O)",
            Resources.sheet_master_posprint, tlMain_Print1);
            tliPrint1.Name = "tliPrint1";

            // The button is disabled only when a menu model exists and has no print grant; with no
            // menu model it stays enabled.
            if (MenuModel != null && !MenuModel.GrantPrint)
                tlMain.Items["tliPrint1"].Enabled = false;
        }

        private void FrmStmItemSumary_evtDouble()
        {
            // Double-click does nothing on an empty grid; otherwise it reads item_no and
            // item_clsno from the current row.
            if (this.dgvSearch == null || this.dgvSearch.Rows.Count <= 0)
            {
                return;
            }
            int intRow = dgvSearch.CurrentRow.Index;
            string itemNo = this.dgvSearch.Rows[intRow].Cells["item_no"].Value.TryStr();
            string  clsNO = this.dgvSearch.Rows[intRow].Cells["item_clsno"].Value.TryStr();
            Control control;
            control = this.Parent;
            // Goes through five levels of Controls[0] from the grandparent to a TreeViewEx and
            // takes the third child of its first root node, so this depends on that exact control
            // nesting.
            TreeNode PNode = (this.Parent.Parent.Controls[0].Controls[0].Controls[0].Controls[0].Controls[0] as TreeViewEx).Nodes[0].Nodes[2];

            (this.Parent.Parent.Controls[0].Controls[0].Controls[0].Controls[0].Controls[0] as TreeViewEx).SelectedNode = PNode;
            // After the tree selection, the first control under this form's parent is used as
            // FrmStmIODetail and is given the row's item and class codes.
            FrmStmIODetail detail = (control.Controls[0] as FrmStmIODetail);

            detail.selecteddetails(itemNo, clsNO);
        }
    }
}
