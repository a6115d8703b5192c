/*
 * Shows a past receipt of the current store by its flow number, with sale lines in the lower grid
 * and payment lines in the upper grid, and lets the cashier step to the previous or next bill and
 * reprint the selected one. The constructor presets the filter to the latest flow number of this
 * store and POS, keeps it in maxFlow and runs a query at once. btnQuery_Click checks that the flow
 * exists only when it gets a non-null sender, so the keyboard and the up/down buttons skip that
 * check. btnOK_Click checks the reprint grant, loads both flow lists and hands them to PrintData,
 * which builds every receipt section in order and sends it to the POS printer.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
namespace EVMETOR.Renbenor.Client.POS
{
    using EVMETOR.Renbenor.Client.Common;
    using Global = EVMETOR.Renbenor.Common.Global;
    using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
    using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
    using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
    using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
    using EVMETOR.Renbenor.Client.POS.Bll.Base;
    using EVMETOR.Renbenor.Client.POS.FrmBase;
    using EVMETOR.Renbenor.Common;
    using EVMETOR.Renbenor.Device;
    using EVMETOR.Renbenor.ExControls;
    using EVMETOR.Renbenor.ExControls.DataGrid;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Model.Pos;
    using EVMETOR.Renbenor.Model.Pos.Device;
    using EVMETOR.Renbenor.Model.Pos.Enums;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// 交易查询
    /// </summary>
    public partial class FrmQureyBill : FrmChild
    {
        /// <summary>
        /// The bill object serves every query, the flow navigation and the reprint lookups; the VIP
        /// object is used only for stored-value project details in PrintData.
        /// </summary>
        private SaleBillBll _billBll = new SaleBillBll();
        private PayBll _payBll = new PayBll();
        private VipBll _vipBll = new VipBll();

        /// <summary>
        /// Highest flow number of this store and POS, read once in the constructor; btnDown_Click
        /// compares the filter text with it to stop at the last bill, and nothing refreshes it
        /// while the form stays open.
        /// </summary>
        private string maxFlow = string.Empty;
        /// <summary>
        /// 流水号
        /// </summary>
        public string retFlowNo
        {
            get
            {
                return this._retFlowNo;
            }
        }
        private string _retFlowNo = string.Empty;

        public FrmQureyBill()
        {
            // Must run first, because it creates the grids that the lines below configure.
            this.InitializeComponent();
            this.dGVSaleFlow.MultiSelect = false;
            // The column list is assigned before FrmPos.SetGridColumns is given the grid and its
            // name key, so that call works on these columns.
            this.dGVSaleFlow.ListColumn = this.GetSelectSaleColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(this.dGVSaleFlow, "dGVSaleFlow", 0);
            this.dGVPayFlow.MultiSelect = false;
            this.dGVPayFlow.ListColumn = this.GetSelectPayColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(this.dGVPayFlow, "dGVPayFlow", 0);

            // Presetting the newest flow number of this store and POS makes the form open on the
            // latest bill.
            this.txtFilter.Text = _billBll.SaleFlowMax(Global.GSale.StoreNo,Global.GSale.PosId);
            maxFlow = this.txtFilter.Text.Trim();
            // The real button is passed as sender, so this first query runs the existence check.
            btnQuery_Click(this.btnQuery, EventArgs.Empty);
        }

        /// <summary>
        /// 获取选择销售列表
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectSaleColums()
        {
            // Columns bind by data field name (field, header, width). Price and money columns use
            // the longer overload with right alignment, a format type and StoreSale grant;
            // quantity uses Default grant. btnOK_Click reads "flow_no" by name, so that field must
            // stay in this list.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("flow_no","小票编号",120),
                new DataColumnParm("item_no","货号",120),
                new DataColumnParm("item_name","品名",120),
                new DataColumnParm("unit_no","单位",60),
                new DataColumnParm("item_size","规格",60),
                new DataColumnParm("source_price","原价",60,AlignmentMethod.RightTop,false,GlobalFormatType.PriceFormat,PriceGrantType.StoreSale, true),
                new DataColumnParm("sale_price","零售价",80,AlignmentMethod.RightTop,false,GlobalFormatType.PriceFormat,PriceGrantType.StoreSale, true),
                new DataColumnParm("sale_qnty","数量",80,AlignmentMethod.RightTop,false,GlobalFormatType.QntyFormat,PriceGrantType.Default, true),
                new DataColumnParm("sale_money","金额",80,AlignmentMethod.RightTop,false,GlobalFormatType.MoneyFormat,PriceGrantType.StoreSale, true),
                new DataColumnParm("sell_way","销售方式",80),
                new DataColumnParm("oper_id","收银员",80),
                new DataColumnParm("sale_man","营业员",80),
                new DataColumnParm("oper_date","销售时间",120)
            };
        }

        /// <summary>
        /// 获取选择支付列表
        /// </summary>
        /// <returns></returns>
        public List<DataColumnParm> GetSelectPayColums()
        {
            // Same layout as the sale columns; card_no uses the short overload without a width.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("flow_no","小票编号",120),
                new DataColumnParm("pay_way","付款方式",80),
                new DataColumnParm("sale_amount","单据金额",80,AlignmentMethod.RightTop,false,GlobalFormatType.MoneyFormat,PriceGrantType.StoreSale, true),
                new DataColumnParm("pay_amount","付款金额",80,AlignmentMethod.RightTop,false,GlobalFormatType.MoneyFormat,PriceGrantType.StoreSale, true),
                new DataColumnParm("card_no","银行卡号"),
                new DataColumnParm("vip_no","会员卡号",80),
                new DataColumnParm("oper_id","收银员",80),
                new DataColumnParm("sale_man","营业员",80),
                new DataColumnParm("oper_date","销售时间",120)
            };
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        private void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter, Escape and F2 map to query, close and print. The handlers get a null sender,
            // so a query started with Enter skips the existence check.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    btnEsc_Click(null, null);
                    break;
                case Keys.F2:
                    btnOK_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.txtFilter.GetText();
            // A blank filter stops with a message, and both grids keep the data they already show.
            if (txtFilter.Text.Trim() == string.Empty)
            {
                MsgBox.Show("请输入小票单号！");
                return;
            }

            // Only a non-null sender (button click or constructor) checks existence; Enter, Up and
            // Down go straight to loading.
            if (sender != null)
            {
                if (!_billBll.SaleFlowExists(Global.GSale.StoreNo, txtFilter.Text.Trim()))
                {
                    // Online, the flow is simply missing; offline, the message warns that local
                    // data holds only sales made while offline.
                    if (GConn.IsConnectServer)
                    {
                        MsgBox.Show("此销售流水信息不存在，请确认！");
                    }
                    else
                    {
                        MsgBox.Show("注意，断网情况下仅可以查询断网期间的销售信息，请确认！");
                    }

                    return;
                }
            }

            // Called before the two loads below, which both read by store number and the trimmed
            // filter text.
            GConn.CheckDbConnect();
            DataTable dtb = _billBll.GetSaleFlowData(Global.GSale.StoreNo, this.txtFilter.Text.Trim());
            this.dGVSaleFlow.DataSource = dtb;
            this.dGVSaleFlow.Refresh();
            // The payment grid is loaded for the same flow number as the sale grid.
            this.dGVPayFlow.DataSource = _billBll.GetPayFlowInfo(Global.GSale.StoreNo, this.txtFilter.Text.Trim());
        }
        /// <summary>
        /// Reloads the payment grid for the flow of the row being entered; header rows (negative
        /// index) and rows with an empty flow_no are ignored.
        /// </summary>
        private void dgvFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            string flow = SIString.TryStr(this.dGVSaleFlow["flow_no", e.RowIndex].Value).Trim();

            if (flow == string.Empty)
            {
                return;
            }

            this.dGVPayFlow.DataSource = _billBll.GetPayFlowInfo(Global.GSale.StoreNo, flow);
        }

        /// <summary>
		/// 打印按钮
		/// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Without a selected sale row, nothing is printed and no message is shown.
            if (this.dGVSaleFlow.CurrentRow == null)
            {
                return;
            }

            // A clone goes in by ref, so any change the Reprint grant check makes to it stays off
            // the session operator object; a failed check ends the print.
            t_sys_operator optRet = Global.GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref optRet, PosGrant.Reprint))
            {
                return;
            }

            // Both lists are fetched by the flow_no of the current sale row, so the receipt covers
            // the whole bill, not only that row.
            List<t_rm_saleflow> listSaleflow = _billBll.GetSaleflowList(Global.GSale.StoreNo,
                                                                       SIString.TryStr(this.dGVSaleFlow.CurrentRow.Cells["flow_no"].Value));

            List<t_rm_payflow> listPayflow = _billBll.GetPayflowList(Global.GSale.StoreNo,
                                                                       SIString.TryStr(this.dGVSaleFlow.CurrentRow.Cells["flow_no"].Value));

            PrintData(listSaleflow, listPayflow);
        }

        private void GetData()
        {
            if (this.dGVSaleFlow.CurrentRow == null)
            {
                MsgBox.Show("您好，请选择小票！");
                return;
            }           
        }

        #region 打印
        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="listSaleflow"></param>
        /// <param name="listPayflow"></param>
        /// <returns></returns>
        public bool PrintData(List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            // With no printer configured, returns false without printing.
            if (GDevice.PosPrinter == null)
                return false;

            // The printer is opened here and closed only after the cut at the end.
            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
            PrintPaper prnPaper = new PrintPaper(GDevice.PosPrinter);
            List<PrintString> lstPrnData = new List<PrintString>();

            //打印前准备
            string cashierNo = "";
            string cashierName = "";
            // The cashier comes from the first payment row; the name stays empty when there are no
            // payments or the operator lookup returns null.
            if (listPayflow.Count > 0)
            {
                cashierNo = listPayflow[0].cashier_no;
                OperatorBll operatorBll = new OperatorBll();
                t_sys_operator ct = operatorBll.GetOperatorInfo(cashierNo);
                if (ct != null)
                {
                    cashierName = ct.oper_name;
                }
            }

            t_sys_printer_head head = new t_sys_printer_head();
            head.branch_no = Global.GSale.BranchNo;
            head.branch_name = Global.GSale.BranchName;
            head.store_no = Global.GSale.StoreNo;
            head.store_name = Global.GSale.StoreName;
            head.cashier_no = cashierNo;
            head.cashier_name = cashierName;
            // Sale man, flow number and date come from the first sale line, so listSaleflow needs
            // at least one entry here.
            head.sale_man = listSaleflow[0].sale_man;
            SaleManBll sbll = new SaleManBll();
            head.sale_name = sbll.GetSaleManName(listSaleflow[0].sale_man, Global.GSale.BranchNo);
            head.flow_no = listSaleflow[0].flow_no;
            head.oper_date = listSaleflow[0].oper_date;
            // HZPrinter "1" selects the Chinese flag text, any other value the English one; the
            // same setting drives lastPay below.
            if (GDevice.HZPrinter == "1")
            {
                head.HeadFlagStr = "重打印";
            }
            else
            {
                head.HeadFlagStr = "RePrint";
            }

            //找此单的付款主方式
            t_rm_payflow main_payflow = null;
            // pay_name is copied from pay_way for each row up to and including the first row whose
            // sell_way is "D", which becomes the main payment; if none matches, main_payflow stays
            // null.
            foreach (var pf in listPayflow)
            {
                pf.pay_name = pf.pay_way;
                if (pf.sell_way == "D")
                {
                    main_payflow = pf;
                    break;
                }
            }

            //统计支付信息
            decimal total_qty = 0;
            decimal total_amt = 0;
            decimal sum_dis_amt = 0;
            decimal source_amt = 0;
            foreach (var sf in listSaleflow)
            {
                total_qty += sf.sale_qnty;
                sum_dis_amt += sf.pref_amt;
                source_amt += sf.source_price * sf.sale_qnty;
            }

            t_sys_printer_pay printPay = new t_sys_printer_pay();
            // 0 when the first line's sell_way is "A" or "销售", otherwise 1.
            printPay.pos_sale_way = (listSaleflow[0].sell_way == "A" || listSaleflow[0].sell_way == "销售" ? 0 : 1);
            if (listPayflow != null && listPayflow.Count > 0)
            {
                printPay.total_amt = listPayflow[0].sale_amount;
            }
            else
            {
                printPay.total_amt = 0;
            }

            printPay.total_qty = total_qty;
            printPay.dis_amt = sum_dis_amt;
            printPay.source_amt = source_amt;
            // The receipt is marked as a VIP sale when the first sale line has a non-blank card
            // number; the address field carries the reprint text instead.
            if (listSaleflow[0].card_no.Trim() != "")
            {
                printPay.vip_sale = true;
                printPay.vip_card_no = listSaleflow[0].card_no;
                printPay.vip_address = "重打印";
            }
            // Reset on each call so the previous bill's value does not carry over; it becomes true
            // only when IsSalesMore is on and some line's sale_man differs from the first line's.
            PrintInfo.IsPrtSalesMore = false;
            if (Global.GParam.IsSalesMore)
            {
                if (listSaleflow.Count > 0)
                {
                    var VSale_DM = listSaleflow[0].sale_man;
                    foreach (t_rm_saleflow item in listSaleflow)
                    {
                        if (VSale_DM != item.sale_man.TryStr())
                        {
                            PrintInfo.IsPrtSalesMore = true;
                            break;
                        }
                    }
                }
            }

            // 会员储值项目明细
            List<t_rm_tend_vip_detail> listvip = new List<t_rm_tend_vip_detail>();

            // Stored-value project details are read only when the first payment row has a card
            // number and IsPrint_savcount is set.
            if (listPayflow != null && listPayflow.Count > 0 && listPayflow[0].card_no != "")
            {
                if (PrintInfo.IsPrint_savcount)
                {
                    System.Data.DataTable dt = _vipBll.GetVipProjectDetail(listPayflow[0].card_no);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            t_rm_tend_vip_detail detail = new t_rm_tend_vip_detail();
                            detail.card_id = dr["card_id"].TryStr();
                            detail.card_no = dr["card_no"].TryStr();
                            detail.item_no = dr["item_no"].TryStr();
                            detail.limit_qty = dr["limit_qty"].TryDec();
                            detail.real_qty = dr["real_qty"].TryDec();
                            detail.limit_amt = dr["limit_amt"].TryDec();
                            detail.Sale_ID = dr["item_name"].TryStr();
                            // With detail printing on, a project row is kept only for items sold
                            // on this bill, with item_no replaced by the item name; the same
                            // object is added once per matching sale line. Otherwise every project
                            // row is kept, using its item_name held in Sale_ID.
                            if (PrintInfo.IsPrint_savcount_detail == true)
                            {
                                foreach (var item in listSaleflow)
                                {
                                    if (detail.item_no.Trim() == item.item_no.Trim())
                                    {
                                        detail.item_no = item.item_name.Trim();
                                        listvip.Add(detail);
                                    }
                                }
                            }
                            else
                            {
                                detail.item_no = detail.Sale_ID;
                                listvip.Add(detail);
                            }
                        }
                    }
                }
            }

            // True only when HZPrinter is "1"; passed to every section builder.
            bool lastPay = true;
            lastPay = (GDevice.HZPrinter == "1");
            // Sections are appended in print order: empty line, header, detail title, details,
            // payment, optional customer info, footer, empty line.
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintHeadEmptyLine());
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintHeader(true, head, lastPay));
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintDetailTitle(lastPay));
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintDetail(listSaleflow, lastPay, false));
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintPayInfo(listPayflow, main_payflow, printPay, listvip, lastPay));
            //打印其他信息
            SaleSpeInfoBll saleSpeInfo = new SaleSpeInfoBll();
            t_rm_salespe_info Speinfo = new t_rm_salespe_info();
            // Speinfo starts as an empty object, so without payment rows the customer section
            // still prints from its unset fields; the section is skipped only when GetSaleSpeInfo
            // returns null.
            if (listPayflow != null && listPayflow.Count > 0)
            {
                Speinfo = saleSpeInfo.GetSaleSpeInfo(listPayflow[0].flow_no, listPayflow[0].branch_no);
            }
            if (Speinfo != null)
            {
                List<string> custinfolist = new List<string>()
                {
                    Speinfo.cust_addr,
                    Speinfo.cust_name,
                    Speinfo.cust_man,
                    Speinfo.cust_tel,
                    Speinfo.cust_other1,
                    Speinfo.cust_other2
                };
                GFunc.AddListPrt(lstPrnData, prnPaper.PrintCustInfo(custinfolist, lastPay));
            }
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintFooter(lastPay));
            GFunc.AddListPrt(lstPrnData, prnPaper.PrintFooterEmptyLine());

            //记录打印日志
            if (GLog.IsLogBillPrint)
            {
                GLog.WritePrintInfo(lstPrnData);
            }

            // Prints, cuts and closes in that order; the method returns true once these calls
            // return.
            GDevice.PosPrinter.PrintOut(lstPrnData);
            GDevice.PosPrinter.PrintCut();
            GDevice.PosPrinter.ClosePrinter();

            return true;
        }
        #endregion


        /// <summary>
        /// 取上一笔
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Asks for the flow before the current filter for this store and POS; a blank answer
            // means the current bill is the first.
            string preFlow = _billBll.GetUpFlowNo(Global.GSale.StoreNo, this.txtFilter.Text.Trim(), Global.GSale.PosId);
            if (preFlow.Trim() == "")
            {
                MsgBox.Show("已经是第一单了！");
                return;
            }
            // The query gets a null sender, so it loads without the existence check.
            this.txtFilter.Text = preFlow.Trim();
            this.btnQuery_Click(null, null);
        }

        /// <summary>
        /// 取下一笔
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Stops when the filter equals maxFlow, the highest flow number read when the form
            // opened.
            if (maxFlow == this.txtFilter.Text.Trim())
            {
                MsgBox.Show("已经是最后一单了！");
                return;
            }
            string preFlow = _billBll.GetDownFlowNo(Global.GSale.StoreNo, this.txtFilter.Text.Trim(), Global.GSale.PosId);
            this.txtFilter.Text = preFlow.Trim();
            this.btnQuery_Click(null, null);
        }
    }
}
