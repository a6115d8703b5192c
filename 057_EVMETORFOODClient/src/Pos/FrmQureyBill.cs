/*
 * Shows the sale lines and payment lines of one stored sale bill, lets the cashier step to the
 * previous or next bill of the same POS, and reprints the selected bill as a receipt. The
 * constructor puts the SaleFlowMax result into the filter box, keeps it in maxFlow as the stop
 * point for stepping forward, and runs a first query. btnQuery_Click fills both grids and keeps
 * the first payment row's remark in _wddSheetNo, which PrintData later reads. Printing, started by
 * F2 or the print button, checks the reprint grant, loads the bill's sale and payment rows and, if
 * the user asks, its gift certificates, then calls PrintData. PrintData opens the configured scale
 * or printer, builds the receipt as a list of PrintString lines, and sends it by template
 * printing, by the scale API, or through one branch per scale type.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Balance;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    public partial class FrmQureyBill : FrmChild
    {
        /// <summary>
        /// Field initializers such as _billBll run before any constructor body, so the services are
        /// ready here even though they are declared further down.
        /// </summary>
        public FrmQureyBill()
        {
            InitializeComponent();
            dGVSaleFlow.MultiSelect = false;
            // Columns must be assigned before SetDataGridViewColumns builds them. This replaces
            // the ListColumn value that InitializeComponent loaded from resources.
            dGVSaleFlow.ListColumn = GetSelectSaleColums();
            dGVSaleFlow.SetDataGridViewColumns();
            dGVPayFlow.MultiSelect = false;
            dGVPayFlow.ListColumn = GetSelectPayColums();
            dGVPayFlow.SetDataGridViewColumns();
            this.txtFilter.Text = _billBll.SaleFlowMax(GSale.StoreNo, GSale.PosId);
            maxFlow = txtFilter.Text.Trim();
            // Passing a null sender skips the existence check in btnQuery_Click, so the opening
            // bill is loaded without a message box.
            btnQuery_Click(null, null);
        }
        /// <summary>
        /// Runs the same steps as the parameterless constructor and also keeps the main form.
        /// _frmMain is set after the first query, which is fine because btnQuery_Click does not
        /// read it. btnOK_Click reads it to skip printing when the main form has printing stopped.
        /// </summary>
        public FrmQureyBill(FrmMain frmMain)
        {
            InitializeComponent();
            dGVSaleFlow.MultiSelect = false;
            dGVSaleFlow.ListColumn = GetSelectSaleColums();
            dGVSaleFlow.SetDataGridViewColumns();
            dGVPayFlow.MultiSelect = false;
            dGVPayFlow.ListColumn = GetSelectPayColums();
            dGVPayFlow.SetDataGridViewColumns();
            this.txtFilter.Text = _billBll.SaleFlowMax(GSale.StoreNo, GSale.PosId);
            maxFlow = txtFilter.Text.Trim();
            btnQuery_Click(null, null);
            this._frmMain = frmMain;
        }
        /// <summary>
        /// Backs retFlowNo. In the code shown it is only initialized, so it stays empty.
        /// </summary>
        private string _retFlowNo = string.Empty;
        public string retFlowNo { get { return _retFlowNo; } }
        private SaleBillBll _billBll = new SaleBillBll();
        private PayBll _payBll = new PayBll();
        private VipBll _vipBll = new VipBll();
        /// <summary>
        /// The SaleFlowMax value captured once in the constructor. btnDown_Click treats it as the
        /// last bill and it is not refreshed later, so bills saved after the form opens cannot be
        /// reached with the down button.
        /// </summary>
        private string maxFlow = string.Empty;
        private WddBll _wddBll = new WddBll();

        #region 设置列

        /// <summary>
        /// 获取选择的列名
        /// </summary>
        public List<object> GetSelectSaleColums()
        {
            // Each entry gives the data column name, the header text and the width. The price,
            // quantity and amount columns also set right alignment, a display format (GRANT_PRICE
            // for the two unit prices, QNTY for quantity, PRICE for the amount) and a
            // PriceGrantType.
            var dataColumnParms = new List<object>() {
                      new DataColumnParm("flow_no", "小票编号", 120),
                      new DataColumnParm("item_no", "货号", 120),
                        new DataColumnParm("item_name", "品名", 120),
                      new DataColumnParm("unit_no", "单位", 60),
                      new DataColumnParm("item_size", "规格", 60),
                      new DataColumnParm("source_price", "原价", 60, AlignmentMethod.RIGHT, false, GlobalFormatType.GRANT_PRICE, PriceGrantType.PRINT, true, true),
                      new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.GRANT_PRICE, PriceGrantType.PRINT, true, true),
                      new DataColumnParm("sale_qnty", "数量", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.QNTY, PriceGrantType.NONE, true, true),
                      new DataColumnParm("sale_money", "金额", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.PRINT, true, true),
                      new DataColumnParm("sell_way", "销售方式", 80),
                      new DataColumnParm("oper_id", "收银员", 80),
                      new DataColumnParm("sale_man", "营业员", 80),
                      new DataColumnParm("oper_date", "销售时间", 120),
                       new DataColumnParm("unit_no2", "辅助单位", 60),
                        new DataColumnParm("item_unitcode", "单位条码", 120),
                      new DataColumnParm("unit_qty", "单位数量", 60),
            };
            return dataColumnParms;
        }

        /// <summary>
        /// 获取选择的列名
        /// </summary>
        public List<object> GetSelectPayColums()
        {
            // Column set for the payment grid in the same form as the sale columns. The bill
            // amount and paid amount are right-aligned with the PRICE format.
            var dataColumnParms = new List<object>() {
                      new DataColumnParm("flow_no", "小票编号", 120),
                      new DataColumnParm("pay_way", "付款方式", 80),
                      new DataColumnParm("sale_amount", "单据金额", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.PRINT, true, true),
                      new DataColumnParm("pay_amount", "付款金额", 80, AlignmentMethod.RIGHT, false, GlobalFormatType.PRICE, PriceGrantType.PRINT, true, true),
                      new DataColumnParm("card_no", "银行卡号/储值卡号", 120),
                      new DataColumnParm("vip_no", "会员卡号", 80),
                      new DataColumnParm("oper_id", "收银员", 80),
                      new DataColumnParm("sale_man", "营业员", 80),
                      new DataColumnParm("oper_date", "销售时间", 120)
            };
            return dataColumnParms;
        }
        #endregion


        #region 窗体事件
        /// <summary>
        /// Keyboard shortcuts for the whole form. Enter queries with a null sender, so a bill
        /// number typed and confirmed with Enter is not checked for existence first, unlike a click
        /// on the query button.
        /// </summary>
        private void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    base.btnEsc_Click(null, null);
                    break;
                // F2 matches the print button caption, and the call goes through the overridden
                // btnOK_Click, so the grant check still applies.
                case Keys.F2:
                    btnOK_Click(null, null);
                    break;
                // Arrow keys and F5 are listed but do nothing, just like any other key.
                case Keys.Up:
                case Keys.Right:
                case Keys.Left:
                case Keys.Down:
                case Keys.F5:
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 查询

        private void btnQuery_Click(object sender, EventArgs e)
        {
            txtFilter.GetText();
            // An empty or all-blank bill number clears nothing. Both grids keep showing the
            // previous bill.
            if (this.txtFilter.Text.Trim() == string.Empty)
                return;
            // Only a real button click has a non-null sender. The constructor, Enter key and
            // up/down stepping all pass null and skip this check.
            if (sender != null)
            {
                //检查销售流水是否存在
                if (!_billBll.SaleFlowExists(GSale.StoreNo, this.txtFilter.Text.Trim()))
                {
                    // When the bill is missing, the message depends on the server connection.
                    // Offline, the message only says that bills from the offline period can be
                    // queried.
                    if (GConn.IsConnectServer)
                    {
                        MsgBox.Show("此销售流水信息不存在，请确认！");
                        return;
                    }
                    MsgBox.Show("注意，断网情况下仅可以查询断网期间的销售信息，请确认！");
                    return;
                }
            }

            GConn.CheckDbConnect();
            // The same trimmed bill number drives both grids. The sale grid shows all of the
            // bill's lines, and the payment grid shows its payments.
            dGVSaleFlow.DtSource = _billBll.GetSaleFlowData(GSale.StoreNo, this.txtFilter.Text.Trim());
            dGVSaleFlow.DataBind();

            var dtPayFlow = _billBll.GetPayFlowInfo(GSale.StoreNo, this.txtFilter.Text.Trim());
            dGVPayFlow.DtSource = dtPayFlow;
            dGVPayFlow.DataBind();


            // _wddSheetNo is only overwritten when online and at least one payment row exists. In
            // any other case it keeps the value from an earlier query, and PrintData looks up
            // delivery details with that value.
            if (GConn.IsConnectServer && dtPayFlow != null && dtPayFlow.Rows.Count > 0)
                _wddSheetNo = SIString.TryStr(dtPayFlow.Rows[0]["remark"]);

        }

        /// <summary>
        /// Reloads only the payment grid for the bill number on the entered sale row. RowIndex is
        /// negative for header cells, and rows with a blank flow_no are ignored.
        /// </summary>
        private void dgvFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            string flow_no = SIString.TryStr(this.dGVSaleFlow["flow_no", e.RowIndex].Value).Trim();
            if (flow_no == string.Empty)
                return;
            dGVPayFlow.DtSource = _billBll.GetPayFlowInfo(GSale.StoreNo, flow_no);
            dGVPayFlow.DataBind();
        }

        #endregion
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Printing is skipped silently when the main form reports printing stopped, or when no
            // sale row is selected.
            if (_frmMain != null && _frmMain.IsStopPrint) return;
            if (dGVSaleFlow.CurrentRow == null)
                return;

            //权限验证
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            // Works on a clone of the current operator, passed by ref, so whatever PosCheckGrant
            // does with it does not touch GSale.Operator. A failed reprint grant ends the action
            // with nothing printed.
            if (!GFunc.PosCheckGrant(ref oper, EVMETOR.Renbenor.Model.Pos.Enums.PosGrant.ReprintInvoice))
                return;

            // Both lists are loaded for the flow_no of the selected row, not for the filter text,
            // so they follow the grid selection.
            List<t_rm_saleflow> list_saleflow = _billBll.GetSaleflowList(GSale.StoreNo, SIString.TryStr(dGVSaleFlow.CurrentRow.Cells["flow_no"].Value), AppInfo.EnableWCF);
            List<t_rm_payflow> list_payflow = _billBll.GetPayflowList(GSale.StoreNo, SIString.TryStr(dGVSaleFlow.CurrentRow.Cells["flow_no"].Value));

           // Gift certificates are looked up by the bill number with every leading 'T' removed.
           // For example, "T0012" becomes "0012".
           string saleFlowNO =  SIString.TryStr(dGVSaleFlow.CurrentRow.Cells["flow_no"].Value).TrimStart('T');
           CertificateBll bll = new CertificateBll();
           if (bll.IsExistGiftCert(saleFlowNO))
            {
                // If the user answers no, or the bill has no gift certificates, the receipt is
                // printed without the gift block. The three gift lists are loaded only after a
                // yes.
                if (DialogResult.Yes == MsgBox.ShowYesNo("此销售单有赠送礼券是否需要打印?"))
                {
                    List<t_rm_gift_certificate> List_t_rm_gift_certificate = new List<t_rm_gift_certificate>();
                    List<t_rm_gift_branch> List_t_rm_gift_branch = new List<t_rm_gift_branch>();
                    List<t_rm_gift_item_cls> List_t_rm_gift_item_cls = new List<t_rm_gift_item_cls>();
                    List_t_rm_gift_certificate = bll.GetGiftCert(saleFlowNO);
                    List_t_rm_gift_branch = bll.GetGiftBranch(saleFlowNO);
                    List_t_rm_gift_item_cls = bll.GetGiftItemCls(saleFlowNO);
                    PrintData(list_saleflow,
                list_payflow, List_t_rm_gift_certificate, List_t_rm_gift_branch, List_t_rm_gift_item_cls);
                }
                else
                {
                    PrintData(list_saleflow,
                list_payflow,null,null,null);
                }
            }
            else
            {
                PrintData(list_saleflow,
                list_payflow,null,null,null);
            }
        }

        private void GetData()
        {
            if (dGVSaleFlow.CurrentRow == null)
            {
                MsgBox.Show("您好，请选择小票！");
                return;
            }

        }

        /// <summary>
        /// 重打印销售小票
        /// </summary>
        public bool PrintData(List<t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow, List<t_rm_gift_certificate> List_t_rm_gift_certificate = null, List<t_rm_gift_branch> List_t_rm_gift_branch = null, List<t_rm_gift_item_cls> List_t_rm_gift_item_cls = null)
        {
            // The device is opened here unless the scale API is in use and its factory reports a
            // PC printer. Only on this path does a missing PosPrinter make the method return false
            // before anything is built.
            if (!GParam.IsUseScaleAPI || !GDevice.EvmetorBalanceFactory.IsPCPrinter)
            {
                if (GDevice.PosPrinter == null)
                    return false;

                //若使用桌面秤打印
                switch (GParam.DefaultScalesType)
                {
                    // These six scale types print through PosPrinter. They are opened here and
                    // closed after PrintOut, or after template printing further down.
                    case PCScalesTypeEnum.TM_A:
                    case PCScalesTypeEnum.TCS_A:
                    case PCScalesTypeEnum.JH_A:
                    case PCScalesTypeEnum.GAIN_A:
                    case PCScalesTypeEnum.SpaceLabel:
                    case PCScalesTypeEnum.DAHUA_A:
                        {
                            //大华桌面打印通过薪昌的驱动实现
                            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                            break;
                        }
                    case PCScalesTypeEnum.AEEX: break;
                    case PCScalesTypeEnum.TL_DISMART:
                        {
                            TLDISMART.OpenPrinter_stdcall();
                            break;
                        }
                    case PCScalesTypeEnum.DIGI_5800:
                        {
                            DIGI5800.OpenPrinter();
                            break;
                        }
                    case PCScalesTypeEnum.DIBAL_CS_1100N:
                        {
                            string tmpMsg = "";
                            DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices, ref tmpMsg);
                            break;
                        }
                    case PCScalesTypeEnum.BIZERXC100:
                        {
                            break;
                        }
                    case PCScalesTypeEnum.ZKYT:
                        {
                            break;
                        }
                    case PCScalesTypeEnum.ZKYT_ACS_S313:
                        {
                            ZKYT_ACS_S313.OpenSComm(5, "38400");
                            break;
                        }
                    default: break;
                }
            }


            // The receipt is built as a list of PrintString lines first. The same list is then
            // logged and handed to whichever output route applies below.
            PrintPaper PrintHelper = new PrintPaper(GDevice.PosPrinter);

            var strList = new List<PrintString>();

            //操作员
            string cashier_no = string.Empty;
            string cashier_name = string.Empty;
            // The cashier comes from the first payment row. With no payment rows, or no operator
            // found for that number, the cashier number or name stays empty on the header.
            if (listPayflow.Count > 0)
            {
                cashier_no = listPayflow[0].cashier_no;

                var opBll = new OperatorBll();
                var opInfo = opBll.GetOperatorInfo(cashier_no);
                if (opInfo != null)
                {
                    cashier_name = opInfo.oper_name;
                }
            }

            // listSaleflow[0] is read without a check here and below, so the sale list must hold
            // at least one row. The salesperson, bill number and date on the header all come from
            // that first line.
            t_sys_printer_head printHead = new t_sys_printer_head()
            {
                branch_no = GSale.BranchNo,
                branch_name = GSale.BranchName,
                store_no = GSale.StoreNo,
                store_name = GSale.StoreName,
                cashier_no = cashier_no,
                cashier_name = cashier_name,
                sale_man = listSaleflow[0].sale_man,
            };
            var saleManBll = new SaleManBll();
            printHead.sale_name = saleManBll.GetSaleManName(listSaleflow[0].sale_man, GSale.StoreNo);
            printHead.flow_no = listSaleflow[0].flow_no;
            printHead.oper_date = listSaleflow[0].oper_date;
            // Any HZPrinter value other than "1" gets the English header flag. The same test
            // chooses the font mode further down.
            if (GDevice.HZPrinter == "1")
            {
                printHead.HeadFlagStr = "重打印";
            }
            else
            {
                printHead.HeadFlagStr = "RePrint";
            }

            t_rm_payflow payflowD = null;
            // Sets pay_name from pay_way on each payment row up to and including the first row
            // whose sell_way is "D", then stops. Rows after it keep their pay_name. With rows sold
            // as A, D, A, only the first two are changed, and payflowD is the second. If there is
            // no "D" row, every row is changed and payflowD stays null.
            foreach (var item in listPayflow)
            {
                item.pay_name = item.pay_way;
                if (item.sell_way != "D")
                    continue;
                payflowD = item;
                break;
            }

            //合计销售数量总量
            decimal total_qty = 0;
            decimal dis_amt = 0;
            decimal source_amt = 0;

            List<t_rm_saleflow> printList = new List<t_rm_saleflow>();
            foreach (var item in listSaleflow)
            {
                // For multi-unit lines the quantity is converted by dividing by unit_spec, so
                // unit_spec must not be zero. For example, sale_qnty 24 with unit_spec 12 adds 2
                // to total_qty and adds source_price × 2 to source_amt. pref_amt is summed as the
                // discount.
                total_qty += item.is_muchunit ? item.sale_qnty / item.unit_spec : item.sale_qnty;
                dis_amt += item.pref_amt;
                source_amt += item.source_price * (item.is_muchunit ? item.sale_qnty / item.unit_spec : item.sale_qnty);

                // printList keeps the first line of each distinct item_no, so type_total counts
                // distinct items. Lines for items A, B, A give 2.
                if (printList.Find(m => m.item_no == item.item_no) == null)
                    printList.Add(item);
            }

            // If any payment row's memo is the delivery-return marker, the printed total and
            // discount are forced to 0. Any other line type is treated as not "A" and gets sale
            // way 1. With no payment rows, the printed total is 0.
            t_sys_printer_pay printPay = new t_sys_printer_pay()
            {
                pos_sale_way = listSaleflow[0].sell_way == "A" ? 0 : 1,
                total_amt = listPayflow.Exists(m => m.memo.Trim() == "外送退单") || listPayflow.Count == 0 ? 0 : listPayflow[0].sale_amount,
                total_qty = total_qty,
                dis_amt = listPayflow.Exists(m => m.memo.Trim() == "外送退单") ? 0 : dis_amt,
                source_amt = source_amt,
                type_total = printList.Count
            };

            // The remark of the first payment row is also the value btnQuery_Click used as
            // _wddSheetNo.
            if (listPayflow.Count > 0)
                printPay.PayRemark = listPayflow[0].remark;

            #region 计算 会员打印信息
            // Member details are printed only when the first sale line has a non-blank card
            // number. Name, address and phone are filled only if the member lookup finds a record.
            if (listSaleflow[0].card_no.Trim() != "")
            {
                printPay.vip_sale = true;
                printPay.vip_card_no = listSaleflow[0].card_no;

                var vip = _vipBll.GetVipInfo(printPay.vip_card_no);
                if (vip != null)
                {
                    printPay.vip_address = vip.vip_add;
                    printPay.vip_tel = vip.vip_tel;
                    printPay.vip_mobile = vip.mobile;
                    printPay.vip_name = vip.vip_name;
                }
            }
            #endregion

            #region 计算营业员是否大于1的打印判断

            // The global flag is reset on every call, so a value left by an earlier print does not
            // carry over. It becomes true when any sale line's salesperson differs from the first
            // line's. For example, salespersons 01, 01, 02 set it true.
            PrintInfo.IsPrtSalesMore = false;
            if (GParam.IsSalesMore && listSaleflow.Count > 0)
            {
                string sale_man = listSaleflow[0].sale_man;
                foreach (t_rm_saleflow saleitem in listSaleflow)
                {
                    if (sale_man != SIString.TryStr(saleitem.sale_man))
                    {
                        PrintInfo.IsPrtSalesMore = true;
                        break;
                    }
                }
            }

            #endregion

            #region 计算积分，储值打印

            List<t_rm_tend_vip_detail> list_tend_vip_detail = new List<t_rm_tend_vip_detail>();
            // Uses the card number of the first payment row, not of the sale line, and needs the
            // stored-value print option on. Otherwise the detail list stays empty.
            if (listPayflow.Count > 0 && listPayflow[0].card_no != "" && PrintInfo.IsPrint_savcount)
            {

                DataTable dtProjectDetail = _vipBll.GetVipProjectDetail(listPayflow[0].card_no);
                if (dtProjectDetail != null && dtProjectDetail.Rows.Count > 0)
                {
                    foreach (DataRow row in dtProjectDetail.Rows)
                    {
                        t_rm_tend_vip_detail tend_vip = new t_rm_tend_vip_detail();
                        tend_vip.card_id = SIString.TryStr(row["card_id"]);
                        tend_vip.card_no = SIString.TryStr(row["card_no"]);
                        tend_vip.item_no = SIString.TryStr(row["item_no"]);
                        tend_vip.limit_qty = SIString.TryDec(row["limit_qty"]);
                        tend_vip.real_qty = SIString.TryDec(row["real_qty"]);
                        tend_vip.limit_amt = SIString.TryDec(row["limit_amt"]);
                        // Sale_ID holds the item name from the project row. The branch without
                        // details relies on it to replace the item number.
                        tend_vip.Sale_ID = SIString.TryStr(row["item_name"]);

                        //如果需要显示商品详情，替换商品编号为商品详情
                        if (PrintInfo.IsPrint_savcount_detail)
                        {
                            // With details on, a project row is kept only if its item_no matches a
                            // sale line. After the first match, item_no is overwritten with that
                            // line's item name, so later sale lines with the same code normally
                            // stop matching. Project rows with no matching sale line are left out.
                            foreach (t_rm_saleflow item_saleflow in listSaleflow)
                            {
                                if (tend_vip.item_no.Trim() == item_saleflow.item_no.Trim())
                                {
                                    tend_vip.item_no = item_saleflow.item_name.Trim();
                                    list_tend_vip_detail.Add(tend_vip);
                                }
                            }

                        }
                        else
                        {
                            tend_vip.item_no = tend_vip.Sale_ID;
                            list_tend_vip_detail.Add(tend_vip);
                        }
                    }

                }

                #endregion

            }

            var isHzFont = true;

            isHzFont = GDevice.HZPrinter == "1";

            // The append order here is the order printed on paper: leading blank lines, header,
            // detail title, sale lines, payment block, optional delivery block, optional gift
            // block, footer, then trailing blank lines.
            GFunc.AddListPrt(strList, PrintHelper.PrintHeadEmptyLine());

            GFunc.AddListPrt(strList, PrintHelper.PrintHeader(true, printHead, isHzFont, (int)GParam.DefaultScalesType));

            GFunc.AddListPrt(strList, PrintHelper.PrintDetailTitle(isHzFont));

            GFunc.AddListPrt(strList, PrintHelper.PrintDetail(listSaleflow, isHzFont));

            GFunc.AddListPrt(strList, PrintHelper.PrintPayInfo(listPayflow, payflowD, printPay, list_tend_vip_detail, isHzFont));
            // The delivery customer block needs a server connection and the sheet number kept by
            // the last query. It is printed only when that lookup returns a row, after a dashed
            // separator as wide as PrtLen.
            if (GConn.IsConnectServer && !string.IsNullOrEmpty(_wddSheetNo))
            {
                var dtWdd = _wddBll.GetWdd(AppInfo.BranchNo, _wddSheetNo);
                if (dtWdd != null && dtWdd.Rows.Count > 0)
                {
                    _wddCusName = SIString.TryStr(dtWdd.Rows[0]["orderman"]);
                    _wddCusTel = SIString.TryStr(dtWdd.Rows[0]["ordertel"]);
                    _wddCusAddr = SIString.TryStr(dtWdd.Rows[0]["address"]);
                    _wddMemo = SIString.TryStr(dtWdd.Rows[0]["memo"]);
                    strList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
                    GFunc.AddListPrt(strList, PrintHelper.PrintWxCusAddr(_wddSheetNo,
                        _wddCusName,
                        _wddCusTel,
                        _wddCusAddr,
                        _wddMemo,
                        isHzFont));
                }
            }


            // The gift block appears only when btnOK_Click passed a non-empty certificate list,
            // which happens only after the user chose to print gifts.
            if (List_t_rm_gift_certificate != null && List_t_rm_gift_certificate.Count>0)
            {
                GFunc.AddListPrt(strList, PrintGiftBarcode(printPay, List_t_rm_gift_certificate, List_t_rm_gift_branch, List_t_rm_gift_item_cls, isHzFont));
            }



            GFunc.AddListPrt(strList, PrintHelper.PrintFooter(isHzFont));

            GFunc.AddListPrt(strList, PrintHelper.PrintFooterEmptyLine());

            // Logging happens before any output route, so the built lines are logged even when
            // template printing ignores them.
            if (GLog.IsLogBillPrint)
            {
                GLog.WritePrintInfo(strList);
            }

            // Marks the global print info as a reprint before any output route runs.
            PrintInfo.WhoCallPrint = "重打印";

            //新增模板打印，若模板打印有效，则采用模板打印
            if (GParam.IsPosTmplPrt && GDevice.PosPrinter.IsWindowPrinter &&  !string.IsNullOrEmpty(GDevice.PrinterName))
            {
                // Template printing prints from the header, payment and flow objects, not from
                // strList. For the six PosPrinter scale types, the printer opened at the top is
                // closed here before returning.
                PayOperForPrintDataBll printBll = new PayOperForPrintDataBll(null,null);
                printBll.PosTmplPrt(printHead, printPay, payflowD, listSaleflow, listPayflow,true);
                if (!GParam.IsUseScaleAPI || !GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    switch (GParam.DefaultScalesType)
                    {
                        case PCScalesTypeEnum.TM_A:
                        case PCScalesTypeEnum.TCS_A:
                        case PCScalesTypeEnum.JH_A:
                        case PCScalesTypeEnum.GAIN_A:
                        case PCScalesTypeEnum.SpaceLabel:
                        case PCScalesTypeEnum.DAHUA_A:
                            GDevice.PosPrinter.ClosePrinter();
                            break;
                        default: break;
                    }
                }
                return true;
            }

            // The scale-API route converts each line into the factory's own line type, keeping
            // only the text and the big-size flag, and prints them all at once.
            if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCPrinter)
            {
                List<EVMETORPrintString> list = null;
                list = new List<EVMETORPrintString>();
                foreach (PrintString item in strList)
                {
                    EVMETORPrintString tmpStr = new EVMETORPrintString();
                    tmpStr.IsBigSize = item.IsBigSize;
                    tmpStr.PrtSrt = item.PrtSrt;
                    list.Add(tmpStr);
                }
                if (list != null)
                {
                    GDevice.EvmetorBalanceFactory.Print(list);
                    list.Clear();
                }
                return true;
            }

            //若使用桌面秤打印
            switch (GParam.DefaultScalesType)
            {
                // Same six types that opened PosPrinter at the start. Each one prints, cuts and
                // closes.
                case PCScalesTypeEnum.TM_A:
                case PCScalesTypeEnum.TCS_A:
                case PCScalesTypeEnum.JH_A:
                case PCScalesTypeEnum.GAIN_A:
                case PCScalesTypeEnum.SpaceLabel:
                case PCScalesTypeEnum.DAHUA_A:
                    {
                        //非桌面秤打印，走POS打印
                        GDevice.PosPrinter.PrintOut(strList);
                        GDevice.PosPrinter.PrintCut();
                        GDevice.PosPrinter.ClosePrinter();
                        break;
                    }
                case PCScalesTypeEnum.AEEX: break;
                case PCScalesTypeEnum.TL_DISMART:
                    {
                        // Sends each line with a newline added, then sends one block of
                        // FootEmptyLine blank lines. A value of 3 sends "  \n  \n  \n". The
                        // printer is closed after the page is printed.
                        foreach (var str in strList)
                        {
                            string string1 = str.PrtSrt + "\n";
                            TLDISMART.PrintText_stdcall(new StringBuilder(string1), 24);
                        }
                        string emptyLine = "";
                        for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                        {
                            emptyLine += "  \n";
                        }
                        TLDISMART.PrintText_stdcall(new StringBuilder(emptyLine), 24);
                        if (GParam.IsFreshWay) //生鲜纸
                        {
                            //先跳到下一个印刷开始位置
                            TLDISMART.BeginPrint_stdcall(0);
                            //切纸
                            TLDISMART.BeginPrint_stdcall(8);
                        }
                        else
                        {
                            TLDISMART.BeginPrint_stdcall();
                        };
                        TLDISMART.ClosePrinterEx_stdcall();
                        break;
                    }
                case PCScalesTypeEnum.DIGI_5800:
                    {
                        // Each line is printed with a newline added, then the paper is cut and the
                        // printer closed.
                        foreach (var str in strList)
                        {
                            string string1 = str.PrtSrt + "\n";
                            DIGI5800.PrintText(string1, 8);
                        }
                        DIGI5800.CutPaper();
                        DIGI5800.ClosePrinterEx();
                        break;
                    }
                case PCScalesTypeEnum.DIBAL_CS_1100N:
                    {
                        string fileName = "";
                        string tmpMsg = "";
                        // This scale prints from a file written by the log helper. If the file
                        // cannot be written, nothing is sent, but the method still returns true.
                        if (!GLog.WritePrintBillInfo(strList, ref fileName))
                        {
                            break;
                        }
                        // The "FILE" placeholder in the label command is replaced with the written
                        // file name before the command is sent.
                        string labelMsg = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", fileName);
                        DIBALCS1100N.SendMessage(labelMsg, ref tmpMsg);
                        break;
                    }
                case PCScalesTypeEnum.BIZERXC100:
                    {
                        // Nothing is printed unless this printer was initialized elsewhere. The
                        // pre-print buffer is cleared so lines from an earlier receipt are not
                        // printed again.
                        if (!BizerXC100Printer.IsInit)
                            break;
                        BizerXC100Printer.ClearPrePrintBuffer();
                        foreach (PrintString str in strList)
                        {
                            BizerXC100Printer.PrePrintText(str.PrtSrt, 41);
                        }
                        BizerXC100Printer.BeginPrint(0);
                        break;
                    }
                // Lines are queued with a newline added, and the print starts once after the loop.
                case PCScalesTypeEnum.ZKYT:
                    {
                        foreach (var str in strList)
                        {
                            ZKYT.PrintText(new StringBuilder(str.PrtSrt + "\n"), 24);
                        }
                        ZKYT.BeginPrint();
                        break;
                    }
                case PCScalesTypeEnum.ZKYT_ACS_S313:
                    {
                        // Each line is padded to 32 bytes under Encoding.Default, and any trailing
                        // line break is turned into a space. The pad width comes from the original
                        // string, so the line break's bytes count toward the 32. "AB\r\n" gives
                        // width 32 − 4 + 4 = 32, so "AB " is padded to 32 characters. Lines of 32
                        // bytes or more are left at their length.
                        foreach (var str in strList)
                        {
                            if (str.PrtSrt.EndsWith("\r\n"))
                            {
                                str.PrtSrt = str.PrtSrt.Replace("\r\n", " ").PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(str.PrtSrt) + str.PrtSrt.Length), ' ') + "\n";
                            }
                            else if (str.PrtSrt.EndsWith("\n"))
                            {
                                str.PrtSrt = str.PrtSrt.Replace("\n", " ").PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(str.PrtSrt) + str.PrtSrt.Length), ' ') + "\n";
                            }
                            else
                            {
                                // Without a line break, a two-character Chinese string that takes
                                // 4 bytes under a GBK code page gets width 32 − 4 + 2 = 30. That
                                // gives 2 wide characters plus 28 spaces, 32 bytes in all.
                                str.PrtSrt = str.PrtSrt.PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(str.PrtSrt) + str.PrtSrt.Length), ' ') + "\n";
                            }
                            ZKYT_ACS_S313.PrnCnEn(str.PrtSrt, 32);
                        }

                        break;
                    }
                // Scale types not listed here print nothing, and the method still reports true.
                default: break;
            }

            return true;
        }

        #region 翻单

        /// <summary>
        /// 获取上一单
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // A blank result from GetUpFlowNo is read as already being at the first bill.
            // Otherwise the earlier bill is loaded with a null sender, so no existence check runs.
            string uplno = _billBll.GetUpFlowNo(GSale.StoreNo, this.txtFilter.Text.Trim(), GSale.PosId);
            if (uplno.Trim() == "")
            {

                MsgBox.Show("已经是第一单了！");
                return;
            }
            this.txtFilter.Text = uplno.Trim();
            btnQuery_Click(null, null);


        }
        /// <summary>
        /// 获取下一单
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // The comparison uses the text in the filter box, so it only stops when the current
            // bill number equals maxFlow exactly after trimming.
            if (this.maxFlow == this.txtFilter.Text.Trim())
            {
                MsgBox.Show("已经是最后一单了！");
                return;
            }
            // If GetDownFlowNo returns a blank value, the filter box is cleared and btnQuery_Click
            // returns at its empty check, so the grids keep the earlier bill.
            string downflowno = _billBll.GetDownFlowNo(GSale.StoreNo, this.txtFilter.Text.Trim(), GSale.PosId);
            this.txtFilter.Text = downflowno.Trim();
            btnQuery_Click(null, null);
        }
        #endregion

        /// <summary>
        /// 打印赠送礼券信息
        /// </summary>
        public List<PrintString> PrintGiftBarcode(t_sys_printer_pay printPay, List<t_rm_gift_certificate> List_t_rm_gift_certificate, List<t_rm_gift_branch> List_t_rm_gift_branch, List<t_rm_gift_item_cls> List_t_rm_gift_item_cls, bool isHzPrinter)
        {
            // Builds only the gift lines. PrintData adds them to the receipt between the delivery
            // block and the footer.
            var strList = new List<PrintString>();

            strList.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            // The amount is the printed bill total formatted with "#0.00", so 128.5 prints as
            // 128.50. isHzPrinter chooses between Chinese and English text for each line.
            String strBuff = string.Format("当前小票已买满{0},",printPay.total_amt.ToString("#0.00"));
            if (!isHzPrinter)
            {
                strBuff = string.Format("The receipts have buy{0},", printPay.total_amt.ToString("#0.00"));                
            }
            strList.Add(new PrintString(strBuff, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            strBuff = string.Format("已赠如下券:");
            if (!isHzPrinter)
            {
                strBuff = string.Format("and have a gift voucher type as follows:");
            }
            strList.Add(new PrintString(strBuff, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
            strList.Add(new PrintString("\r\n"));
            // gift_money, begin_date and end_date are read through .Value, so each certificate
            // must have all three set, or an InvalidOperationException is thrown.
            foreach (t_rm_gift_certificate gift in List_t_rm_gift_certificate)
            {
                
                if (isHzPrinter)
                {
                    strList.Add(new PrintString("券面额:" + gift.gift_money.Value.ToString("#0.00") + "  券类型：[现金券]"));
                    strBuff = "券号: " + gift.giftcert_no.Trim();
                }
                else
                {
                    strList.Add(new PrintString("GiftAmount:" + gift.gift_money.Value.ToString("#0.00") + "  gift type:[现金券]"));
                    strBuff = "GiftNo: " + gift.giftcert_no.Trim();
                }
                strList.Add(new PrintString(strBuff));
                // The branch list must hold a row whose Gift_no equals the trimmed certificate
                // number. Find returns null otherwise, and the Use_branch read below would then
                // throw.
                t_rm_gift_branch List_t_rm_gift_branch_row = List_t_rm_gift_branch.Find(f => f.Gift_no.Equals(gift.giftcert_no.Trim()));
                if (isHzPrinter)
                {
                    // A Use_branch of "ALL" prints no branch line. If the branch is the current
                    // branch, its name is printed. Any other branch is printed as its raw code.
                    if (!List_t_rm_gift_branch_row.Use_branch.Equals("ALL"))
                    {
                        strBuff = "限在[" + (GSale.BranchNo.Equals(List_t_rm_gift_branch_row.Use_branch) ? GSale.BranchName : List_t_rm_gift_branch_row.Use_branch) + "]门店使用!";
                        strList.Add(new PrintString(strBuff, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                    }
                }
                else
                {
                    if (!List_t_rm_gift_branch_row.Use_branch.Equals("ALL"))
                    {
                        strBuff = "Limit used at [" + (GSale.BranchNo.Equals(List_t_rm_gift_branch_row.Use_branch) ? GSale.BranchName : List_t_rm_gift_branch_row.Use_branch) + "] stores!";
                        strList.Add(new PrintString(strBuff, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                    }
                }
                if (isHzPrinter)
                {
                    // Both dates are printed as yyyy-MM-dd with the time part dropped, and a blank
                    // line follows each certificate.
                    strBuff = "有效期:" + gift.begin_date.Value.Date.ToString("yyyy-MM-dd") + "至" + gift.end_date.Value.Date.ToString("yyyy-MM-dd");
                }
                else {
                    strBuff = "Availability period:" + gift.begin_date.Value.Date.ToString("yyyy-MM-dd") + "to" + gift.end_date.Value.Date.ToString("yyyy-MM-dd");
                }
                strList.Add(new PrintString(strBuff, PrintInfo.PrtLen, ContentAlignment.MiddleLeft));
                strList.Add(new PrintString("\r\n"));
            }
            return strList;
        }
    }
}
