/*
 * Runs four counter operations: picking up deposited goods, handing gift items to a signed-in
 * member, looking up an item to sell, and entering a serial number for the selected sale line. A
 * pickup checks that the terminal is online and not in practice mode, then asks for a deposit flow
 * number. It asks for the member password when one is set, then shows a pick dialog and turns each
 * picked row into a t_rm_saleflow_jc record. AddSplitItem appends the component lines of each
 * combined item right after its parent. The records are saved together with the stock change, and
 * PrintDepPick prints a receipt from the same list. FunKeyPick and AddSplitItem share the isOO
 * flag by reference, and that flag goes to the save call.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Device.Balance;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model.Pos;
using System.Data;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.POS.Vip;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Enums;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    public partial class OperBll:IDisposable
    {
        /// <summary>
        /// 取货操作
        /// </summary>
        /// <returns></returns>
        public bool FunKeyPick()
        {
            _frmMain.ShowMessage("取货操作！");

            // Pickup reads and writes deposit data on the server, so it stops here when offline;
            // the input box is cleared and nothing else happens.
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }

            // Practice mode blocks the operation before any dialog opens.
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            // The dialog returns the deposit flow number in RetFlowNo; IsCancel ends the operation
            // without reading or writing any data.
            FrmDepPickInput input = new FrmDepPickInput(true);
            input.ShowDialog();
            if (input.IsCancel)
            {
                _frmMain.ShowMessage("取消！");
                return false;
            }

            //根据单号获取寄存取货信息
            SaleJcBll saleJcBll = new SaleJcBll();
            // dtJcFlows holds the deposit rows for that number in the current store. The same
            // table feeds the pick dialog below, and its first row supplies the member card.
            DataTable dtJcFlows = saleJcBll.GetDepFlwosData(GSale.StoreNo, input.RetFlowNo);
            if (dtJcFlows == null || dtJcFlows.Rows.Count < 1)
            {
                _frmMain.ShowMessage("此单号无商品可取！");
                return false;
            }

            // The first row's card id decides whether a password is asked. An empty card id, an
            // unknown member or a member with no password skips the check; a wrong or abandoned
            // entry ends the pickup.
            string vipNo = dtJcFlows.Rows[0]["card_id"].ToString().Trim();
            #region 读取会员信息验证密码 是否存在
            if (!string.IsNullOrEmpty(vipNo))
            {
                VipBll vipBll = new VipBll();
                t_rm_vip_info vipInfo = vipBll.GetVipInfo(vipNo);
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.pass))
                {
                    FrmInputPwd frmInputPwd = new FrmInputPwd(vipInfo.pass);
                    frmInputPwd.ShowDialog();
                    if (!frmInputPwd.IsValid)
                    {
                        _frmMain.ShowMessage("放弃取货！");
                        return false;
                    }
                }
            }
            #endregion

            #region 根据流水信息查找对应的商品信息

            // Builds a quoted, comma-separated list of flow numbers. For example, rows A1, A1, B2
            // give 'A1','B2' once the trailing comma is trimmed. A number is skipped when the list
            // text already contains it.
            string sFlows = string.Empty;
            string sFlow;
            foreach (DataRow dr in dtJcFlows.Rows)
            {
                sFlow = dr["flow_no"].ToString().Trim();
                if (!sFlows.Contains(sFlow))
                {
                    sFlows = sFlows + "'" + sFlow + "',";
                }
            }
            sFlows = sFlows.TrimEnd(',');

            // sale_qntyCount sums sale_qnty over all deposited item rows. PrintDepPick subtracts
            // the quantity taken now from it to print what is still stored.
            DataTable dt = new SaleJcBll().GetDepItmesData(GSale.StoreNo, sFlows);
            decimal sale_qntyCount = 0;//总数量
            foreach (DataRow dr in dt.Rows)
            {
                sale_qntyCount += Convert.ToDecimal(dr["sale_qnty"]);
            }
            #endregion

            //取货界面
            FrmPickItem frmPick = new FrmPickItem(dtJcFlows);
            frmPick.ShowDialog();

            // A null or empty RetDt means nothing was picked; that case is reported as a cancel
            // and returns false.
            if (frmPick.RetDt!=null && frmPick.RetDt.Rows.Count>0)
            {
                // isOO turns true when any picked line has item_stock "0", or any child added by
                // AddSplitItem does. The flag is then handed to the save call.
                bool isOO = false;
                List<t_rm_saleflow_jc> listJC = new List<t_rm_saleflow_jc>();
                t_rm_saleflow_jc jcInfo;
                // One timestamp is shared by every record, so all lines of this pickup carry the
                // same oper_date; the receipt header takes it from the first record.
                DateTime dtTime = DateTime.Now;
                foreach (DataRow dr in frmPick.RetDt.Rows)
                {
                    jcInfo = new t_rm_saleflow_jc();
                    jcInfo.branch_no = SIString.TryStr(dr["branch_no"]);
                    jcInfo.card_id = SIString.TryStr(dr["card_id"]);
                    jcInfo.card_no = SIString.TryStr(dr["card_no"]);
                    jcInfo.item_no = SIString.TryStr(dr["item_no"]);
                    jcInfo.item_name = SIString.TryStr(dr["item_name"]);
                    // sale_qnty is the quantity taken now and count_qnty is the row's deposited
                    // quantity. sale_money uses the taken amount: 2 taken at 15.5 gives 31.
                    jcInfo.sale_qnty = SIString.TryDec(dr["take_qnty"]);
                    jcInfo.count_qnty = SIString.TryDec(dr["sale_qnty"]);
                    jcInfo.sale_price = SIString.TryDec(dr["sale_price"]);
                    jcInfo.sale_money = jcInfo.sale_qnty * jcInfo.sale_price;

                    jcInfo.sale_man = SIString.TryStr(dr["sale_man"]);
                    jcInfo.SaleManName = SIString.TryStr(dr["sale_name"]);

                    jcInfo.flow_id = SIString.TryDec(dr["flow_id"]);
                    jcInfo.item_subname = SIString.TryStr(dr["item_subname"]);
                    jcInfo.item_subno = SIString.TryStr(dr["item_subno"]);
                    
                    jcInfo.source_price = SIString.TryDec(dr["source_price"]);
                    jcInfo.cost_price = SIString.TryDec(dr["cost_price"]);//还是要将进价传过去，后台有可能超负库存，需要其它计算
                    jcInfo.in_price = SIString.TryDec(dr["in_price"]);//还是要将进价传过去，后台有可能超负库存，需要其它计算
                    jcInfo.oper_id = GSale.Operator.oper_id;
                    jcInfo.flow_no = SIString.TryStr(dr["flow_no"]);
                    jcInfo.item_flag = SIString.TryStr(dr["combine_sta"]);

                    jcInfo.item_oo = SIString.TryStr(dr["item_stock"]) == "0" ? true : false;
                    if (jcInfo.item_oo) isOO = true;

                    // sell_way "G" marks these as pickup records. PrintDepPick treats any value
                    // other than "A" as a pickup, so the receipt gets the pickup title and the
                    // remaining-quantity footer.
                    jcInfo.sell_way = "G";
                    jcInfo.oper_date = dtTime;
                    //优惠金额计算  即为原售价-售价   打折和优惠应该要分开
                    jcInfo.pref_amt = SIString.TryDec(dr["take_qnty"]) * jcInfo.source_price.Value - jcInfo.sale_money.Value;

                    // Lines with zero or no picked quantity are not saved, and combined items
                    // expand into children below only when the parent line is kept.
                    if (jcInfo.sale_qnty > 0 && jcInfo.sale_qnty != null)
                    {
                        listJC.Add(jcInfo);
                    }
                    // item_flag comes from combine_sta. "1" marks a combined parent, and its
                    // component lines are appended directly after it in listJC.
                    if (jcInfo.item_flag == "1" && jcInfo.sale_qnty > 0)
                    {
                        //根据主商品号 取子商品
                        AddSplitItem(jcInfo,listJC,ref isOO);
                    }
                }

                // The connection is checked again right before the save; when that check fails the
                // method returns false before any record is written.
                if (GConn.IsConnectServer)
                {
                    if (!GConn.CheckDBConnectForOperate("寄存取货")) return false;
                }

                // Records and stock changes are saved in one call. On failure nothing is printed.
                // On success the receipt is printed from the same list, which includes child
                // lines.
                if (!saleJcBll.SaveDepItemAndChangeStock(listJC, true, isOO))
                {
                    _frmMain.ShowMessage("取货失败！");
                    return false;
                }
                else
                {
                    //打印取货单据
                    this.PrintDepPick(listJC, sale_qntyCount);
                }
            }
            else
            {
                _frmMain.ShowMessage("取消！");
                return false;
            }

            // Reached only after the picked rows have been saved.
            _frmMain.ShowMessage("取货成功！");
            return true;
        }

        /// <summary>
        /// 拆分商品
        /// </summary>
        /// <param name="jc"></param>
        private void AddSplitItem(t_rm_saleflow_jc jc, List<t_rm_saleflow_jc> list,ref bool OO)
        {
            // Reads the parent's taken quantity, cost and sale price before looking up its
            // components. The caller only calls this when sale_qnty is above zero, so these values
            // are set.
            SaleJcBll jcBll = new SaleJcBll();
            decimal sale_qnty = jc.sale_qnty.Value;//数量
            decimal cost_price = jc.cost_price.Value;//进价
            decimal sale_price = jc.sale_price.Value;//售价
            DataTable dtSplit = jcBll.GetCombineSta(jc.item_no);
            if (dtSplit!=null && dtSplit.Rows.Count>0)
            {
                #region 计算子商品的进货价和售价
                // Each component row gives its quantity per parent unit. The parent's prices are
                // divided by the sum of those quantities. For example, cost 12 and price 30 with
                // components of qty 1 and 2 give a per-unit cost of 4 and a per-unit price of 10.
                decimal item_qty = 0;//主商品中子商品数量的和
                foreach (DataRow dr in dtSplit.Rows)
                {
                    item_qty += SIString.TryDec(dr["item_qty"]);
                }
                decimal cost_price_sim = cost_price / item_qty;//子商品的进价
                decimal sale_price_sim = sale_price / item_qty;//子商品的售价 
                #endregion

                foreach (DataRow drSell in dtSplit.Rows)
                {
                    string child_item_no = SIString.TryStr(drSell["item_no"]);
                    decimal child_item_qty = SIString.TryDec(drSell["item_qty"]);
                    ItemBll bll = new ItemBll();
                    DataTable dtItemInfo = bll.GetItemInfo(GSale.StoreNo, child_item_no);
                    
                    // A component that has no item data in the current store gets no line, and
                    // nothing reports its absence.
                    if (dtItemInfo != null && dtItemInfo.Rows.Count > 0)
                    {
                        DataRow drItemInfo = dtItemInfo.Rows[0];
                        // The child's quantity scales with the parent's taken quantity: 3 parents
                        // at 2 per parent gives 6, and sale_money is then 6 × 10 = 60.
                        decimal qty = sale_qnty * child_item_qty;//子商品数量是主商品数量的  item_qty
                        t_rm_saleflow_jc jcChild = new t_rm_saleflow_jc();
                        jcChild.item_no = child_item_no;
                        jcChild.item_subno = SIString.TryStr(drItemInfo["item_subno"]);
                        jcChild.item_name = SIString.TryStr(drItemInfo["item_name"]);
                        jcChild.sale_qnty = qty;
                        jcChild.cost_price = cost_price_sim;
                        jcChild.sell_way = jc.sell_way;
                        jcChild.sale_price = sale_price_sim;
                        jcChild.sale_money = qty * sale_price_sim;
                        jcChild.branch_no = jc.branch_no;
                        jcChild.card_id = jc.card_id;
                        jcChild.card_no = jc.card_no;
                        jcChild.sale_man = jc.sale_man;
                        jcChild.SaleManName = jc.SaleManName;
                        // Flag "2" keeps the child out of the printed receipt, but the child is
                        // still saved with the parent.
                        jcChild.item_flag = "2";//标识是子商品
                        jcChild.oper_id = GSale.Operator.oper_id;
                        jcChild.item_oo = SIString.TryStr(drItemInfo["item_stock"]) == "0" ? true : false;
                        // An out-of-stock child sets the caller's out-of-stock flag.
                        if (jcChild.item_oo) OO = true;

                        jcChild.oper_date = jc.oper_date;

                        // The child's source price splits the parent's source price like the sale
                        // price above.
                        jcChild.source_price = jc.source_price.Value / item_qty;
                        // Because both prices are split the same way, each child's discount equals
                        // qty × (source_price − sale_price) per unit.
                        jcChild.pref_amt = jcChild.sale_qnty * jcChild.source_price.Value - jcChild.sale_money.Value;

                        list.Add(jcChild);
                    }
                }
            }
        }

        /// <summary>
        /// 领取赠品操作
        /// </summary>
        /// <returns></returns>
        public bool FunKeyReceive()
        {
            // Handing out gifts also needs a server connection and is blocked in practice mode,
            // with the same messages as a pickup.
            _frmMain.ShowMessage("领取操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            // With no member signed in, this call only runs the member login, with IsShowUS
            // switched off for that call and restored afterwards. The gift list is not shown
            // during this call.
            if (!_frmMain.VipSaleState)//没有会员登录
            {
                GVip.IsShowUS = false;
                FunKeyVip();
                GVip.IsShowUS = true;
            }
            else
            {
                VipBll bll = new VipBll();
                // The signed-in member's gift items are fetched by card id. The rows the operator
                // picks are added to the current sale through GetItemsToMain.
                DataTable dt = bll.GetVipItemList(_frmMain.VipInfo.card_id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    //领取赠送商品
                    FrmVipItemList frm = new FrmVipItemList(dt);
                    frm.ShowDialog();

                    if (frm.RetDt != null && frm.RetDt.Rows.Count>0)
                    {
                        GetItemsToMain(frm.RetDt, _frmMain.VipInfo);
                    }
                    // The screen is refreshed and the sale list is saved as a temporary record
                    // even when nothing was picked. The member is passed only while a member sale
                    // is active.
                    _frmMain.GeneralRefresh();

                    //暂时保存
                    _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
                }
                else
                {
                    MsgBox.Show("无赠送商品！");
                }
            }
            return true;
        }

        /// <summary>
        /// 取货时，打印取货单
        /// </summary>
        /// <param name="jclist">寄存信息表</param>
        /// <param name="sale_qntyCount">寄存商品总数量</param>
        private void PrintDepPick(List<t_rm_saleflow_jc> jclist, decimal sale_qntyCount = 0)
        {
            // With no POS printer configured, the method prints nothing and returns; the caller
            // still reports a successful pickup.
            if (GDevice.PosPrinter == null) return;

            // The default printer name chooses between the TLDISMART calls and the generic
            // PosPrinter interface. The same test is repeated for printing and for closing, so
            // each step uses the same device path.
            if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
            {
                TLDISMART.OpenPrinter_stdcall();//打开打印机
            }
            else
            {
                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
            }

            PrintPaper paper = new PrintPaper(GDevice.PosPrinter);

            t_sys_printer_head printHead = new t_sys_printer_head();
            printHead.branch_no = GSale.BranchNo;
            printHead.branch_name = GSale.BranchName;
            printHead.store_no = GSale.StoreNo;
            printHead.store_name = GSale.StoreName;
            printHead.cashier_no = GSale.CashierNo;
            printHead.cashier_name = GSale.CashierNo;

            printHead.sale_man = GSale.SaleMan.sale_id;
            printHead.sale_name = GSale.SaleMan.sale_name;

            // b records whether any line belongs to the salesperson now logged in, comparing
            // trimmed ids without regard to case. When none does, the header shows the salesperson
            // of the last line in the list.
            bool b = false;
            foreach (t_rm_saleflow_jc jc in jclist)
            {
                if (jc.sale_man.Trim().ToUpper() == GSale.SaleMan.sale_id.Trim().ToUpper())
                {
                    b = true;
                    break;
                }
            }
            //如果存货营业员不是当前登录的营业员，则单据头不打印营业员编号和名称，商品行中打印
            if (!b)
            {
                t_rm_saleflow_jc jcLast = jclist[jclist.Count - 1];   //最后一个营业员
                printHead.sale_man = jcLast.sale_man;
                printHead.sale_name = jcLast.SaleManName;
            }

            // The flow number and date in the header come from the first record, which is the
            // first saved line because children are only ever appended after their parent.
            printHead.flow_no = jclist[0].flow_no;
            printHead.oper_date = jclist[0].oper_date.Value;

            t_rm_saleflow saleInfo;
            List<t_rm_saleflow> listSaleInfo = new List<t_rm_saleflow>();
            decimal sum = 0;
            decimal totalMoney = 0;
            // Only parent and plain lines are printed. sum and totalMoney add up their taken
            // quantity and money: lines of 2 × 15 and 1 × 8 give 3 and 38.
            foreach (t_rm_saleflow_jc item in jclist)
            {
                if (item.item_flag == "2") continue;    //只能取主商品

                saleInfo = new t_rm_saleflow();
                saleInfo.branch_no = item.branch_no;
                saleInfo.item_no = item.item_no;
                saleInfo.item_name = item.item_name;
                saleInfo.source_price = item.source_price.Value;
                saleInfo.sale_price = item.sale_price.Value;
                saleInfo.count_qnty = item.count_qnty.Value;
                saleInfo.sale_qnty = item.sale_qnty.Value;
                saleInfo.sale_money = item.sale_money.Value;

                saleInfo.item_subname = item.item_subname;
                saleInfo.item_subno = item.item_subno;
                saleInfo.sell_way = item.sell_way;
                sum += item.sale_qnty.Value;
                totalMoney += item.sale_money.Value;
                listSaleInfo.Add(saleInfo);
            }


            List<PrintString> listPrt = new List<PrintString>();

            // Print width settings are loaded before building the lines. A HZPrinter value of "1"
            // selects the Chinese title and layout; any other value prints English titles.
            GInit.InitPrintParmOnlyWidth();
            bool isSpec = true;

            isSpec = GDevice.HZPrinter == "1";

            string title = string.Empty;
            // sell_way "A" selects the deposit title; any other value selects the pickup title.
            // The same test picks the detail style and footer below.
            if (jclist[0].sell_way == "A")
                title = isSpec ? "寄存商品单" : "Storage of goods single ";
            else
                title = isSpec ? "寄存取货单" : "Hosting bill of lading";

            GFunc.AddListPrt(listPrt, paper.PrintHeadEmptyLine());//加入表体空行
            GFunc.AddListPrt(listPrt, paper.PrinSetTitle(title));//加入标题:title:算12个字符宽度的字符
            GFunc.AddListPrt(listPrt, paper.PrintHeader(false, printHead, isSpec));
            GFunc.AddListPrt(listPrt, paper.PrintDetailTitle(isSpec));
            // The deposit form passes -1 as the remaining quantity. The pickup form passes the
            // deposited total minus the taken quantity, so 10 deposited and 3 taken prints 7.
            if (jclist[0].sell_way == "A")
            {
                GFunc.AddListPrt(listPrt, paper.PrintDetail(listSaleInfo, isSpec, false));
                GFunc.AddListPrt(listPrt, paper.PrintDepPickFooter(isSpec, sum, totalMoney, -1));
            }
            else
            {
                GFunc.AddListPrt(listPrt, paper.PrintDetail(listSaleInfo, isSpec, true));
                GFunc.AddListPrt(listPrt, paper.PrintDepPickFooter(isSpec, sum, totalMoney, sale_qntyCount - sum));
            }
            GFunc.AddListPrt(listPrt, paper.PrintFooterEmptyLine());//加入表体空行

            // When print logging is on, the finished lines are written to the log once, before any
            // copy is printed.
            if (GLog.IsLogBillPrint) GLog.WritePrintInfo(listPrt);

            // The whole receipt is sent JcPrnNum times, with a one-second pause after each copy.
            // If that count is zero, the printer is still opened and closed.
            for (int i = 0; i < GParam.JcPrnNum; i++)
            {
                if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
                {
                    #region 托利多打印

                    foreach (PrintString item in listPrt)
                    {
                        // On the TLDISMART path each line is sent separately with a newline added.
                        // FootEmptyLine blank lines follow as one block, and BeginPrint then
                        // prints that copy.
                        string prs = item.PrtSrt + "\n";
                        TLDISMART.PrintText_stdcall(new StringBuilder(prs), 24);
                    }
                    string footer = "";
                    for (int j = 0; j < PrintInfo.FootEmptyLine; j++)
                    {
                        footer += "  \n";
                    }
                    TLDISMART.PrintText_stdcall(new StringBuilder(footer), 24);
                    TLDISMART.BeginPrint_stdcall();//开始打印
                    #endregion
                }
                else
                {
                    GDevice.PosPrinter.PrintOut(listPrt);
                }
                System.Threading.Thread.Sleep(1000);
            }

            if (GParam.DefaultPrinterName.Contains("托利多ISMART"))
            {
                TLDISMART.ClosePrinterEx_stdcall();
            }
            else
            {
                // The generic printer cuts the paper once, after all copies, and is then closed.
                GDevice.PosPrinter.PrintCut();
                GDevice.PosPrinter.ClosePrinter();
            }

        }


        /// <summary>
        /// 商品查询
        /// </summary>
        /// <returns></returns>
        public bool QureyForItem()
        {
            // The permission check receives a copy of the operator by ref, so anything it assigns
            // stays in that copy rather than in GSale.Operator.
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            //权限检查
            if (!GFunc.PosCheckGrant(ref oper, PosGrant.商品查询))
            {
                _frmMain.ShowMessage("商品查询取消！");
                return false;
            }
            FrmQueryItem MyFrmQueryItem = new FrmQueryItem();
            MyFrmQueryItem.ShowDialog();
            if (!string.IsNullOrEmpty(MyFrmQueryItem.RetItemNo))
            {
                //填充录入框
                _frmMain.InputText = MyFrmQueryItem.RetItemNo;
                //判断商品的组合状态
                string combine_status = _itemBll.GetItemCombineSta(MyFrmQueryItem.RetItemNo);

                // Items with combine status "4" or "6" get a refusal message but the method still
                // returns true. Any other status continues to FunKeyPLU with false.
                if (combine_status.Trim().Equals("4"))
                {
                    _retMsg = string.Format("该商品为原料,不能销售！");
                    _frmMain.ShowMessage(_retMsg);
                    return true;
                }
                if (combine_status.Trim().Equals("6"))
                {
                    _retMsg = string.Format("该商品为半成品,不能销售！");
                    _frmMain.ShowMessage(_retMsg);
                    return true;
                }

                FunKeyPLU(false);
            }

            return true;

        }

        /// <summary>
        /// 串号操作
        /// </summary>
        /// <returns></returns>
        public bool FunForSeirals()
        {
            _frmMain.ShowMessage("串号操作开始！");
            // Serial entry needs the sale state 开始 and at least one sale line. The line currently
            // selected in the binding list is the one that receives the serial.
            if (_frmMain.PosState != PosOpState.开始 || _frmMain.BindingSaleFlow.Count <= 0)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Current == null)
            {
                _frmMain.ShowMessage("请选择需要录入串号的商品!");
                return false;
            }

            t_rm_saleflow saleFlow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;

            // Only items whose allow_flag is "1" accept a serial number; the message names the
            // item so it can be enabled in the item record.
            if (saleFlow.allow_flag != "1")
            {
                _frmMain.ShowMessage(string.Format("商品[{0}]不允许输入串号，可到商品档案中开启!", saleFlow.item_no));
                return false;
            }

            // The dialog opens with the line's current serial. Cancelling leaves it unchanged;
            // otherwise RetSerialNo replaces it, even when empty. Both outcomes return true.
            FrmSerialInput frm = new FrmSerialInput(saleFlow.serials_no);
            frm.ShowDialog();
            if (!frm.IsCancel)
            {
                saleFlow.serials_no = frm.RetSerialNo;
            }
            _frmMain.ShowMessage("串号操作结束！");
            return true;
        }
    }
}
