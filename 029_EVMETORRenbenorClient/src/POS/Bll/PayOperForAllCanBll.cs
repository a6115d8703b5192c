/*
 * Cancels the whole current sale from the pay form. It checks that the operator holds the CanOrder
 * grant, optionally prints a cancellation slip listing the current sale lines, then shows a
 * success message and writes a "CAN" operation log. The main form supplies the sale lines and VIP
 * state, and the pay form shows the messages.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    public class PayOperForAllCanBll
    {
        private FrmMain _frmMain;
        private FrmPay _frmPay;
        private string _retMsg = string.Empty;

        public PayOperForAllCanBll(FrmMain frmMain, FrmPay frmPay)
        {
            _frmMain = frmMain;
            _frmPay = frmPay;
        }

        /// <summary>
        /// 整单取消
        /// </summary>
        /// <returns></returns>
        public bool AllCan()
        {
            // Passes a clone of the session operator, so the grant check and later steps work on a
            // separate object from Global.GSale.Operator.
            return AllCan((Global.GSale.Operator.Clone() as t_sys_operator));
        }

        public bool AllCan(t_sys_operator curOperator)
        {
            // curOperator is passed by ref, so whatever operator PosCheckGrant leaves in it is the
            // one printed and logged. On failure nothing is printed or logged.
            if (!GFunc.PosCheckGrant(ref curOperator, PosGrant.CanOrder))
            {
                _frmPay.ShowMessage("整单取消！");
                return false;
            }
            //打印手工取消小票
            if (!Global.GParam.IsNotPrtCanBill)
            {
                // The bool from Print is ignored, so a missing printer does not stop the
                // cancellation from being reported and logged.
                Print(curOperator);
            }
            // The log carries the VIP card id only while the main form is in a VIP sale.
            _frmPay.ShowMessage("整单取消成功！");
            //写操作日志
            GLog.WritePosOperLog("CAN", false, string.Empty, 0, 0,
                _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty,
                string.Empty, "整单取消", curOperator.oper_id);
            return true;
        }

        private bool Print(t_sys_operator curOperator)
        {
            // Without a printer it returns before opening anything; otherwise the steps run in the
            // order open, build, print, cut, close.
            if (GDevice.PosPrinter == null)
            {
                return false;
            }
            
            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
            PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter);
            List<PrintString> listPrintString = new List<PrintString>();

            //预览小票打印
            t_sys_printer_head printerHead = new t_sys_printer_head();
            printerHead.branch_no = Global.GSale.BranchNo;
            printerHead.branch_name = Global.GSale.BranchName;
            printerHead.store_no = Global.GSale.StoreNo;
            printerHead.store_name = Global.GSale.StoreName;
            printerHead.cashier_no = Global.GSale.CashierNo;
            printerHead.cashier_name = Global.GSale.CashierNo;
            printerHead.sale_man = Global.GSale.SaleMan.sale_id;
            printerHead.sale_name = Global.GSale.SaleMan.sale_name;
            // The slip gets a flow number from GFunc.GetFlowNo rather than one kept on the sale.
            printerHead.flow_no = GFunc.GetFlowNo();
            printerHead.oper_date = DateTime.Now;

            bool isCn = true;
            // Chinese text is used only when HZPrinter is "1"; any other value selects the English
            // headings and marker, so the initial true is always overwritten.
            isCn = (GDevice.HZPrinter == "1" ? true : false);

            //打印抬头           
            GFunc.AddListPrt(listPrintString, printPaper.PrintHeadEmptyLine());
            GFunc.AddListPrt(listPrintString, printPaper.PrintHeader(true, printerHead, isCn));


            //打印商品信息
            GFunc.AddListPrt(listPrintString, printPaper.PrintDetailTitle(isCn));
            // Lists the current sale lines from the main form, which are the ones being cancelled.
            GFunc.AddListPrt(listPrintString, printPaper.PrintDetail(_frmMain.ListSaleFlow, isCn, false));

            if (!isCn)
            {
                listPrintString.Add(new PrintString("**Cancel，Cashier: " + curOperator.oper_id + "**"));
            }
            else
            {
                listPrintString.Add(new PrintString("**整单取消，收银员: " + curOperator.oper_id + "**"));
            }

            //打印尾行
            GFunc.AddListPrt(listPrintString, printPaper.PrintFooterEmptyLine());

            //打印小票日志
            if (GLog.IsLogBillPrint)
            {
                // The built lines are logged before they are sent to the printer.
                GLog.WritePrintInfo(listPrintString);
            }
            GDevice.PosPrinter.PrintOut(listPrintString);
            GDevice.PosPrinter.PrintCut();
            GDevice.PosPrinter.ClosePrinter();

            return true;
        }
    }
}
