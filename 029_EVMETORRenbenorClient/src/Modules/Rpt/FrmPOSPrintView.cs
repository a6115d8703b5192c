/*
 * Builds a printed preview of a sale receipt for one sheet number and can send the same receipt to
 * the configured POS printer. On load the form initialises the printer globals, fills the preview
 * by running the find handler, and then reads the machine's system variables. PrintSaleFlowInfos
 * queries item rows, payment rows, branch and cashier data, fills header and payment models and
 * has a PrintPaper bound to a given PosPrint produce the lines. The find handler binds a
 * window-printer PosPrint and shows those lines in the list box. The print handler reads device
 * parameters from the system variables, opens GDevice.PosPrinter and sends freshly built lines to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using WinPrinter = EVMETOR.Hardware.Printer.WinPrinter;
using t_pos_printer_out = EVMETOR.Hardware.Printer.t_pos_printer_out;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmPOSPrintView : FrmPopup
    {
        /// <summary>
        /// Query object shared by every data lookup on this form: sale and pay flows, branch info,
        /// printer rows, VIP project detail and sales-man names.
        /// </summary>
        RptQueryBll _printBll = new RptQueryBll();
        /// <summary>
        /// Sheet number used by PrintSaleFlowInfos; btnFind_Click overwrites it with the text box
        /// value before each query.
        /// </summary>
        private string mSheetNo = "";

        public string sheetNo
        {
            get { return mSheetNo; }
            set { mSheetNo = value; }
        }

        /// <summary>
        /// Shared output list: PrintSaleFlowInfos appends its sections to this instance and returns
        /// it, so callers must clear it first or lines from an earlier run are repeated.
        /// </summary>
        private List<PrintString> listPrtStr = new List<PrintString>();
        /// <summary>
        /// System variables for this stock and POS machine, filled at the end of the Load handler;
        /// GetParmValue reads from it, so device parameters are only available after the form has
        /// loaded.
        /// </summary>
        private DataTable _sysData;
        
        /// <summary>
        /// The sheet number is both stored and copied into the text box, because btnFind_Click
        /// reads it back from the text box.
        /// </summary>
        public FrmPOSPrintView(string sheetNo)
        {
            this.InitializeComponent();

            this.Text = "小票预览";
            mSheetNo = sheetNo;

            this.pnlTitle.Visible = true;
            txtSheetNo.Text = sheetNo;
            this.Load += new EventHandler(FrmPOSPrintView_Load);
        }
        
        #region 字符串打印机使用
        WinPrinter _winPrinter = new WinPrinter();      //系统上的字符串打印机

        /// <summary>
        /// Rebuilt by btnFind_Click with one entry per preview line, carrying that line's big-font
        /// flag, and drawn by pictureBox1_Paint.
        /// </summary>
        List<t_pos_printer_out> listWinPrtStr = null;  //打印内容委托 到显示控件(PictorBox)
        #endregion

        /// <summary>
        /// If either printer initialisation step fails the form closes before any query is run;
        /// otherwise the preview is built first and the system variables are loaded only
        /// afterwards.
        /// </summary>
        void FrmPOSPrintView_Load(object sender, EventArgs e)
        {
            #region 初始值值
            if (!GPrinter.Init(true))
            {
                this.Close();
                return;
            }

            //处理打印参数 组合键打印
            if (!GInit.InitPrintParm())
            {
                this.Close();
                return;
            }
            btnFind_Click(null,null);
            #endregion
            EVMETOR.Renbenor.BLL.SYSSystemBll sysBll = new EVMETOR.Renbenor.BLL.SYSSystemBll();
            string computerID = sysBll.GetMachinePosId(SysEnvironment.ComputerName);        ///POS机号 
            _sysData = sysBll.GetSystemData(GVar.StockNo, computerID);
        }

        /// <summary>获取系统变量的值</summary>
        protected virtual string GetParmValue(string dic, object objVarId, string defalutVal)
        {
            //参数变量ID为空时 返回默认值
            string varId = SIString.TryStr(objVarId).Trim();
            // Example: an id of "  " trims to empty and the default value is returned at once,
            // without touching _sysData.
            if (SIString.TryStr(varId).Trim() == string.Empty)
            {
                return defalutVal;
            }

            //组合参数变量ID 
            if (dic != string.Empty)
            {
                // Example: dic "device" and id "PrinterName" give the lookup key
                // "device_PrinterName"; an empty dic uses the id alone.
                varId = dic + "_" + varId;
            }
            //查找参数变量值
            var result = _sysData.Select(" sys_var_id = '" + SIString.TryStr(varId) + "'");

            //找到并返回  参数变量ID的值
            if (result.Length > 0)
            {
                // Only the first matching row is used, and its value is trimmed; with no match the
                // default is returned.
                return SIString.TryStr(result[0]["sys_var_value"]).Trim();
            }
            //没找到的话返回默认值
            return defalutVal;
        }

        /// <summary>
        /// 查询按钮处理
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // The preview always uses a window-printer PosPrint, independent of the
            // select_win_print setting that PrintDataContent applies to real printing.
            PosPrint posPrint = new PosPrint();
            posPrint.IsWindowPrinter = true;
            this.mSheetNo = this.txtSheetNo.Text;
            // Clearing is needed because PrintSaleFlowInfos appends to this same field.
            this.listPrtStr.Clear();
            this.listBox1.Items.Clear();
            // The call returns the field itself, so this assignment keeps the same list; on a
            // sheet without item or pay rows it stays empty and the list box shows nothing.
            listPrtStr = this.PrintSaleFlowInfos(posPrint);
            this.listWinPrtStr = new List<t_pos_printer_out>();
            foreach (var printString in listPrtStr)
            {
                listBox1.Items.Add(printString.PrtSrt);
                listWinPrtStr.Add(new t_pos_printer_out() { BigFont = printString.IsBigSize, Text = printString.PrtSrt });
            }
        }

        /// <summary>
        /// 打印按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Clearing before PrintDataContent drops the preview lines, since the print run
            // appends a fresh copy to the same shared list.
            if (listPrtStr == null)
            {
                return;
            }
            listPrtStr.Clear();
            PrintDataContent();
        }

        private void PrintDataContent()
        {
            // Each setting falls back to "NONE" (or "0" for the flag) when the system variable is
            // missing; with select_win_print set to "1" the name is replaced by win_printer while
            // the port stays PrinterPort.
            string printerName = this.GetParmValue("device", "PrinterName", "NONE");
            string printerPort = this.GetParmValue("device", "PrinterPort", "NONE");
            bool selectPrint = (this.GetParmValue("device", "select_win_print", "0") == "1"); /// 选择打印WIN32打印机
            if (selectPrint) { printerName = this.GetParmValue("device", "win_printer", "NONE"); }

            // The port settings are looked up by the chosen printer name and may be null when no
            // printer row matches, which the check two lines below allows for.
            GDevice.PrintPortInfo = this.GetPosPrinter(printerName); //打印机串口属性     
            GDevice.PrinterName = printerName;
            GDevice.PrinterPort = printerPort;
            // A new PosPrint is created on every print, and its window-printer mode follows
            // select_win_print, unlike the preview.
            GDevice.PosPrinter = new PosPrint();                     //打印机串口属性
            GDevice.PosPrinter.IsWindowPrinter = selectPrint;
            GDevice.HZPrinter = GPrinter.HZPrinter;
            if (GDevice.PrintPortInfo != null) GDevice.PrintPortInfo.printer_hz = GDevice.HZPrinter;

            if (GDevice.PosPrinter == null) return;
            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);

            try
            {
                // The local list shadows the field but holds the same instance, since
                // PrintSaleFlowInfos returns the shared field.
                List<PrintString> listPrtStr = this.PrintSaleFlowInfos(GDevice.PosPrinter);
                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(listPrtStr);
                }
                // The printer is opened before the lines are built and closed after PrintOut,
                // also when building or printing throws.
                GDevice.PosPrinter.PrintOut(listPrtStr);
            }
            finally
            {
                GDevice.PosPrinter.ClosePrinter();
            }
        }

        /// <summary> // 移动数据集为实体
        /// DataSet ==> Entity
        /// </summary>
        public t_sys_pos_printer RowToEntity(DataRow row)
        {
            // Each column goes through an SIString Try converter, and every string column is
            // trimmed; parity is read with TryChar and the extra argument 'n'.
            return new t_sys_pos_printer()
            {
                dev_name = SIString.TryStr(row["dev_name"]).Trim(),
                dev_std = SIString.TryShort(row["dev_std"]),
                port_type = SIString.TryStr(row["port_type"]).Trim(),
                baudrate = SIString.TryInt(row["baudrate"]),
                printer_hz = SIString.TryStr(row["printer_hz"]).Trim(),
                parity = SIString.TryChar(row["parity"], 'n'),
                databit = SIString.TryShort(row["databit"]),
                stopbit = SIString.TryShort(row["stopbit"]),
                flag_dtr = SIString.TryShort(row["flag_dtr"]),
                flag_rts = SIString.TryShort(row["flag_rts"]),
                printer_type = SIString.TryShort(row["printer_type"]),
                printer_delay = SIString.TryInt(row["printer_delay"]),
                printer_init = SIString.TryStr(row["printer_init"]).Trim(),
                printer_big = SIString.TryStr(row["printer_big"]).Trim(),
                printer_cut = SIString.TryStr(row["printer_cut"]).Trim()
            };
        }

        /// <summary>
        /// Only the first row returned for the name is mapped; an empty result gives null.
        /// </summary>
        public t_sys_pos_printer GetPosPrinter(string prinerName)
        {
            t_sys_pos_printer resPosPrinter = null;
            DataTable dt = this._printBll.GetPosPrinter(prinerName);
            if (dt.Rows.Count > 0)
            {
                resPosPrinter = RowToEntity(dt.Rows[0]);
            }
            return resPosPrinter;
        }

        /// <summary>
        /// 打印销售单
        /// </summary>
        private List<PrintString> PrintSaleFlowInfos(PosPrint posPrint)
        {
            // The PrintPaper is bound to whichever PosPrint is passed in, so the same
            // line-building code serves both the preview and real printing.
            PrintPaper printPaper = new PrintPaper(posPrint);

            DataTable saleFlowDT = this._printBll.GetSaleflowList(AppInfo.BranchNo, mSheetNo);//没有最新的门店和收银员信息
            DataTable payFlowDT = this._printBll.GetPayflowList(AppInfo.BranchNo, mSheetNo);//没有最新的门店和收银员信息
         
            // With no item rows or no payment rows the method returns the shared listPrtStr as it
            // stands, so the preview stays empty and nothing reaches the printer; every later
            // listSaleFlow[0] and listPayFlow[0] read relies on this guard.
            if (saleFlowDT.Rows.Count == 0 || payFlowDT.Rows.Count == 0)
            {
                return listPrtStr;
            }
            #region SaleFlow && PayFlow
            List<t_rm_saleflow_print> listSaleFlow = new List<t_rm_saleflow_print>();
            t_rm_saleflow_print saleFlow;
            foreach (DataRow rowSale in saleFlowDT.Rows)
            {
                saleFlow = t_rm_saleflow_print.DataRowToIEntityForSale(rowSale);
                listSaleFlow.Add(saleFlow);
            }
            List<t_rm_payflow_print> listPayFlow = new List<t_rm_payflow_print>();
            t_rm_payflow_print payFlow;
            foreach (DataRow rowPay in payFlowDT.Rows)
            {
                payFlow = t_rm_payflow_print.DataRowToIEntityForSale(rowPay);
                listPayFlow.Add(payFlow);
            }
            #endregion

            #region headInfo
            t_sys_printer_head headInfo = new t_sys_printer_head();

            //门店
            string storeNo = "";
            string storeName = "";
            if (saleFlowDT != null && saleFlowDT.Rows.Count > 0)
            {
                // The store fields come from the branch stored on the first item row, and its name
                // from a separate branch lookup.
                storeNo = SIString.TryStr(saleFlowDT.Rows[0]["branch_no"]);
                DataTable dtBranchInfo = this._printBll.GetBranchInfo(storeNo);
                if (dtBranchInfo != null && dtBranchInfo.Rows.Count > 0)
                {
                    storeName = SIString.TryStr(dtBranchInfo.Rows[0]["branch_name"]);
                }
            }

            // The branch fields come from the current application branch; if that lookup returns
            // no row, branch_no and branch_name stay unset.
            var dtBranch=this._printBll.GetBranchInfo(AppInfo.BranchNo);
            if (dtBranch != null && dtBranch.Rows.Count > 0)
            {
                 string branchNo = AppInfo.BranchNo;
                string branchName = SIString.TryStr(dtBranch.Rows[0]["branch_name"]);
                if (SIString.TryStr(dtBranch.Rows[0]["trade_type"]) == "5")
                {
                    // For trade type "5" the printed branch number is the first three characters
                    // of AppInfo.BranchNo, so that value needs at least three characters, and the
                    // name is taken from GSale.BranchNo when that branch is found.
                    branchNo = AppInfo.BranchNo.Substring(0, 3);
                    var dtPrint = this._printBll.GetBranchInfo(GSale.BranchNo);
                    if (dtPrint != null && dtPrint.Rows.Count > 0)
                    {
                        branchName = SIString.TryStr(dtPrint.Rows[0]["branch_name"]);
                    }
                }
                headInfo.branch_no = branchNo;   //门店号
                headInfo.branch_name = branchName;
            }
            headInfo.store_no = storeNo; ///总部号
            headInfo.store_name = storeName;///总部名称
            // The cashier and sales-man fields use the first item row only; when the cashier is
            // not found, the operator id also serves as the name.
            headInfo.cashier_no = listSaleFlow[0].oper_id;
            SYSOperatorBll bll = new SYSOperatorBll();
            DataTable dt = bll.GetCash(AppInfo.BranchNo, listSaleFlow[0].oper_id);
            if (dt != null && dt.Rows.Count > 0)
            {
                headInfo.cashier_name = dt.Rows[0]["oper_name"].ToString().Trim();

            }
            else
            {
                headInfo.cashier_name = listSaleFlow[0].oper_id;
            }

            headInfo.sale_man = listSaleFlow[0].sale_man;
            headInfo.sale_name = this._printBll.GetSaleManName(listSaleFlow[0].sale_man, AppInfo.BranchNo);
            headInfo.flow_no = listSaleFlow[0].flow_no;
            headInfo.oper_date = listSaleFlow[0].oper_date;

            // The header flag's language follows the HZPrinter setting, as isPrintChinees does
            // further down: "1" gives the Chinese text and any other value gives "Reprint".
            if (GPrinter.HZPrinter != "1")
            {
                headInfo.HeadFlagStr = "Reprint";
            }
            else
            {
                headInfo.HeadFlagStr = "重打印";
            }
            #endregion

            t_rm_payflow_print PayWayPrint = null;
            foreach (var print in listPayFlow)
            {
                // pay_name is copied from pay_way only up to and including the first row whose
                // sell_way is "D"; rows after it keep their own pay_name, and PayWayPrint stays
                // null when no row has "D".
                print.pay_name = print.pay_way;
                if (print.sell_way == "D")
                {
                    PayWayPrint = print;
                    break;
                }
            }

            decimal totalSaleQty = 0;   //总销售量
            decimal disAmt = 0;         //折扣金额
            decimal sourceAmt = 0;      //原价总价
            // Example: lines of 2 at a source price of 10 and 1 at 5 give total_qty 3 and
            // source_amt 25, with dis_amt the sum of pref_amt.
            foreach (t_rm_saleflow_print item in listSaleFlow)
            {
                totalSaleQty += item.sale_qnty;
                disAmt += item.pref_amt;
                sourceAmt += item.source_price * item.sale_qnty;
            }
            t_sys_printer_pay payInfo = new t_sys_printer_pay();
            // Only the first item row decides the receipt type: sell_way "A" gives 0 and every
            // other value gives 1.
            payInfo.pos_sale_way = listSaleFlow[0].sell_way == "A" ? 0 : 1;    ///销售小票类型 ：0正单 1 退单 
        
            // The total amount is taken from the first payment row, not summed from the items.
            payInfo.total_amt = listPayFlow[0].sale_amount;                 //消费总金额
            payInfo.total_qty = totalSaleQty;
            payInfo.dis_amt = disAmt;                                       //折扣金额
            payInfo.source_amt = sourceAmt;                                 //原价总价
            if (listSaleFlow[0].card_no.Trim() != "")
            {
                payInfo.vip_sale = true;
                payInfo.vip_card_no = listSaleFlow[0].card_no;
                payInfo.vip_address = "重打印";
            }
            // This PrintInfo flag is reset on every build and becomes true only when some item row
            // has a different sales man from the first row.
            PrintInfo.IsPrtSalesMore = false;   ///是否打印多导购
            if (GParam.IsSalesMore && listSaleFlow.Count > 0)
            {
                string firstSell = listSaleFlow[0].sale_man;
                foreach (var saleFlowItem in listSaleFlow)
                {
                    if (firstSell != SIString.TryStr(saleFlowItem.sale_man))
                    {
                        PrintInfo.IsPrtSalesMore = true;
                        break;
                    }
                }
            }
           
            List<EVMETOR.Renbenor.Device.t_rm_tend_vip_detail> listVipProjectDetail = new List<t_rm_tend_vip_detail>();
            // The VIP project details are fetched only when the first payment row has a card
            // number and the IsPrint_savcount setting is on.
            if (listPayFlow[0].card_no != "" && PrintInfo.IsPrint_savcount)
            {
                DataTable dtVipProjectDetail = this._printBll.GetVipProjectDetail(listPayFlow[0].card_no);
                if (dtVipProjectDetail.Rows.Count > 0 && dtVipProjectDetail != null)
                {
                    foreach (DataRow row in dtVipProjectDetail.Rows)
                    {
                        t_rm_tend_vip_detail item = new t_rm_tend_vip_detail();
                        item.card_id = SIString.TryStr(row["card_id"]);
                        item.card_no = SIString.TryStr(row["card_no"]);
                        item.item_no = SIString.TryStr(row["item_no"]);
                        item.limit_qty = SIString.TryDec(row["limit_qty"]);
                        item.real_qty = SIString.TryDec(row["real_qty"]);
                        item.limit_amt = SIString.TryDec(row["limit_amt"]);
                       
                        item.Sale_ID = SIString.TryStr(row["item_name"]);
                        #region  POS机打印！多打出一条记录(主要问题出在是否打印会员储值明细里)
                        // In detail mode a project row is kept only when its item_no matches a
                        // sold line, and item_no is replaced by that line's item name; otherwise
                        // every row is kept and item_no is replaced by the project's item_name.
                        if (PrintInfo.IsPrint_savcount_detail)
                        {
                            foreach (t_rm_saleflow_print print in listSaleFlow)
                            {
                                if (item.item_no.Trim() == print.item_no.Trim())
                                {
                                    item.item_no = print.item_name.Trim();
                                    listVipProjectDetail.Add(item);
                                }
                            }
                        }
                        else
                        {
                            item.item_no = item.Sale_ID;
                            listVipProjectDetail.Add(item);
                        }
                        #endregion
                    }
                }
            }

            bool isPrintChinees = true;
            // The shared HZPrinter setting decides the language: "1" selects the Chinese layout
            // for every section below.
            isPrintChinees = (GPrinter.HZPrinter == "1") ? true : false;

            // The sections are appended in receipt order to the shared list: leading empty lines,
            // header, column titles, item lines, payment block, footer and trailing empty lines.
            GFunc.AddListPrt(listPrtStr, printPaper.PrintHeadEmptyLine());        
            GFunc.AddListPrt(listPrtStr, printPaper.PrintHeader(true, headInfo, isPrintChinees));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintDetailTitle(isPrintChinees));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintDetail(listSaleFlow, isPrintChinees, false));            
            GFunc.AddListPrt(listPrtStr, printPaper.PrintPayInfo(listPayFlow, PayWayPrint, payInfo, listVipProjectDetail, isPrintChinees));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintFooter(isPrintChinees));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintFooterEmptyLine());

            return listPrtStr;
        }

        /// <summary>
        /// Draws the window-printer lines from the last find from the top-left corner of the
        /// painted surface, and draws nothing before the first find.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (listWinPrtStr != null)
            {
                _winPrinter.PrintOrShowContent(e.Graphics, 0f, 0f, listWinPrtStr);
            }
        }
    }
}
