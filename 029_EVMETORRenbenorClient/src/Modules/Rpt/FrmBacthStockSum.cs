/*
 * Implements a batch stock summary report form on top of FrmRptQuery: it defines the grid columns,
 * defaults the branch, turns the search controls into query parameters, and adds a receipt-print
 * toolbar button. Printing runs the same query again with the user's data-grant settings and no
 * paging, and keeps the result in dtSourceForPrt. GetPosPrintList then formats a header, the
 * column titles from GetDetailTitle and one line per row. These lines are appended after the
 * printer's own title lines and sent to the printer. dtSourceForPrt must be filled before
 * GetPosPrintList runs, because that method reads it.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.UControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Device;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmBacthStockSum : FrmRptQuery
    {
      /// <summary>
      /// Filled only by tlMain_Print1; GetPosPrintList iterates its rows, so it must be set before
      /// that method is called.
      /// </summary>
      private DataTable dtSourceForPrt;

        public FrmBacthStockSum()
        {
            InitializeComponent();
        }
        protected override void InitGridViewColumns()
        {
            // Clearing first means a repeated call rebuilds the column list instead of appending
            // to it.
            dgvSearch.ListColumn.Clear();
            dgvSearch.Add("item_no", "品码", 100);
            dgvSearch.Add("item_name", "品名", 120);
            dgvSearch.Add("item_brandno", "品牌编码", 100);
            dgvSearch.Add("item_brandname", "品牌", 100);
            dgvSearch.Add("ph", "批次号", 100);
            // The six quantity columns are right-aligned, use the quantity format and have no
            // price-grant restriction.
            dgvSearch.Add("pi_qty", "进货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None);
            dgvSearch.Add("ro_qty", "退货数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None);
            dgvSearch.Add("di_qty", "配送入库数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None);
            dgvSearch.Add("do_qty", "配送出库数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None);
            dgvSearch.Add("sale_qty", "销售数量", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None);
            dgvSearch.Add("settle_qty", "批次结存", 100, AlignmentMethod.Right, true, GlobalFormatType.Qty, PriceGrantType.None);
            SetDataGridViewColumns(dgvSearch, Name, 1);
        }

        protected override void InitControls()
        {
            btnExtQuery.Visible = false; //隐藏扩展查询按钮

            // The designer disables ucBranchNo, so this default from GVar.BranchNo is the branch
            // the query uses.
            ucBranchNo.Value = GVar.BranchNo;
            
        }
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // Item number and brand get a trailing % for a prefix match, and batch number gets %
            // on both sides for a contains match. For example, item "A01" becomes "A01%", batch
            // "12" becomes "%12%", and an empty batch gives "%%", which matches any batch. Branch
            // is passed as an exact, trimmed value.
            var sq = new SheetQueryParamsEntity
            {
                CardID = "FrmBacthStockSum",
                ItemNo = ucSearchNo.Value.Trim() + '%',
                BatchNo = '%'+txtBatchNo.Text.Trim() + '%',
                BranchNo = ucBranchNo.Value.Trim(),
               
                BrandNo = ucscBrand.Value + '%'
            };

            return sq;
        }


        protected void tlMain_Print1(Object sender, EventArgs e)
        {

            // Printing is skipped when the grid is empty, even though the print data is fetched
            // again below rather than read from the grid.
            if (dgvSearch.Rows.Count <= 0)
            {
                return;
            }

            var bLL = new RptQueryBll();
            var sq = GetSqlWhereCondtions();
            // GetSqlWhereCondtions leaves the data-grant fields unset, so they are filled here
            // from the current branch and operator.
            sq.DataGrantBranch = GVar.BranchNo;
            sq.DataGrantType = GOper.DataGrantType;
            sq.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
            sq.ItemClsDataGrant = GOper.ItemClsDataGrant;
            var pg = new PagingDataModel();


            // Asks for the whole result set rather than a single page, so every matching row is
            // printed.
            pg.GeAllData = true;

            dtSourceForPrt = bLL.GetStmItemSumary(sq, pg);

            

            // Nothing is printed when the query returns null or no rows.
            if (dtSourceForPrt == null || dtSourceForPrt.Rows.Count == 0)
            {
                return;
            }

      
            //初始化打印机
            if (GPrinter.Init(true) == false)
            {
                return;
            }


            // Starts from the printer's title lines; the report body is appended after them so the
            // title prints first.
            var listAllStr = GPrinter.GetPosTitle();

      
            var listPrintStr = GetPosPrintList();

            if (listPrintStr == null || listPrintStr.Count == 0)
            {
                return;
            }

            foreach (var prStr in listPrintStr)
            {
                listAllStr.Add(prStr);
            }



            GPrinter.PrintStrings(listAllStr);

        }
        /// <summary>
        /// 获取POS打印内容
        /// </summary>
        protected List<PrintString> GetPosPrintList()
        {
            var listAllStr = new List<PrintString>();
            // Header: centered form title, a dash rule PrtLen wide, the branch text box contents,
            // then the current time.
            listAllStr.Add(new PrintString(Text, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleCenter));
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            listAllStr.Add(new PrintString("仓库编码:" + ucBranchNo.TexBoxObj.Text, PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));

            listAllStr.Add(new PrintString("时间:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), PrintInfo.PrtLen, System.Drawing.ContentAlignment.MiddleLeft));
 

            GetDetailTitle(listAllStr);

        
            var allDetailStr = "";

            // Each row becomes one line: the item name left-aligned in ItemLen, then stock_qty
            // with two decimals centered in QtyLen. For example, 5 prints as "5.00".
            foreach (DataRow dr in dtSourceForPrt.Rows)
            {
                allDetailStr = "";
                var itemName = SIString.TryStr(dr["item_name"]);
                allDetailStr = PrintString.PrintStrAlignEx(itemName, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);

              
                allDetailStr += PrintString.PrintStrAlignEx(SIString.TryDec(dr["stock_qty"]).ToString("0.00"), PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);
            
                listAllStr.Add(new PrintString(allDetailStr));
            }


             // Three empty lines end the receipt after the last detail row.
             listAllStr.Add(new PrintString(string.Empty));
            listAllStr.Add(new PrintString(string.Empty));
            listAllStr.Add(new PrintString(string.Empty));

            return listAllStr;
        }
        /// <summary>
        /// 获取明细单标题
        /// </summary>
        public void GetDetailTitle(List<PrintString> listAllStr)
        {
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            var printDetailStr = "";
            var aliasname = "品名";
            // Uses the same ItemLen and QtyLen widths as the detail lines in GetPosPrintList, so
            // the title sits over the same column widths.
            printDetailStr = PrintString.PrintStrAlign(aliasname, PrintInfo.ItemLen, System.Drawing.ContentAlignment.MiddleLeft);
          
            printDetailStr += PrintString.PrintStrAlign("库存数量", PrintInfo.QtyLen, System.Drawing.ContentAlignment.MiddleCenter);


            listAllStr.Add(new PrintString(printDetailStr));

        }
        /// <summary>
        /// 加载工具条按钮
        /// </summary>
        protected override void LoadToolBar()
        {
            // The base toolbar is built first; the receipt button is added after it.
            base.LoadToolBar();
            //打印按钮
            var ti = tlMain.Items.Add("小票打印(&O)", Resources.sheet_master_posprint, tlMain_Print1);
            ti.Name = "tliPrint1";
            // Disabled only when a menu model exists and denies printing; with a null MenuModel
            // the button stays enabled.
            if (MenuModel != null && MenuModel.GrantPrint == false)
            {
                tlMain.Items["tliPrint1"].Enabled = false;
            }

        }
 
        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container that owns labelEx1 and txtBatchNo before the base
            // class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      


    }
}
