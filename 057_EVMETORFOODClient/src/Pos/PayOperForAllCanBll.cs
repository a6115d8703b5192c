/*
 * Cancels the whole current sale after a permission check and can print a cancellation receipt.
 * AllCan() clones GSale.Operator and passes the clone to AllCan(t_sys_operator). That overload
 * runs GFunc.PosCheckGrant by ref, so the authorizing operator can come back as a different
 * object. On success it prints unless GParam.IsNotPrtCanBill is set, shows a message and writes a
 * "CAN" operation log. Print picks either the scale API's PC printer or GDevice.PosPrinter using
 * the same three-part condition twice. It builds the receipt lines from GSale values and
 * FrmMain.ListSaleFlow, then sends them to the chosen device.
 */
using System;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using System.Windows.Forms;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Balance;

namespace EVMETOR.FOOD.Client.Pos
{
    public class PayOperForAllCanBll
    {
        #region 字段
        private FrmMain _frmMain;
        private FrmPay _frmPay;
        /// <summary>
        /// 返回结果信息
        /// </summary>
        private string _retMsg = string.Empty;
        #endregion

        #region 构造函数
        public PayOperForAllCanBll(FrmMain frmMain, FrmPay frmPay)
        {
            _frmMain = frmMain;
            _frmPay = frmPay;
        }
        #endregion

        #region 整单取消
        /// <summary>
        /// Passes a clone instead of GSale.Operator itself, because the overload hands the object
        /// to PosCheckGrant by ref, which may reassign it.
        /// </summary>
        public bool AllCan()
        {
            t_sys_operator curOperator = GSale.Operator.Clone() as t_sys_operator;
            return AllCan(curOperator);
        }
        /// <summary>
        /// 整单取消
        /// </summary>
        /// <param name="curOperator">授权人，可为null</param>
        /// <returns></returns>
        public bool AllCan(t_sys_operator curOperator)
        {
            //授权检查
            if (!GFunc.PosCheckGrant(ref curOperator, PosGrant.AllCan))
            {
                // Reached when PosCheckGrant returns false. In that case nothing is printed or
                // logged.
                _frmPay.ShowMessage("整单取消！");
                return false;
            }

            //打印小票
            if (!GParam.IsNotPrtCanBill)
                Print(curOperator);

            // The success message and log are written on every path that passes the grant check.
            // The log uses the operator that PosCheckGrant left in curOperator, and adds the VIP
            // card id only while FrmMain is in VIP sale state.
            _frmPay.ShowMessage("整单取消成功！");
            GLog.WritePosOperLog("CAN", false, string.Empty, 0, 0, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "整单取消", curOperator.oper_id);
            return true;
        }

        /// <summary>
        /// Returns false only on the POS-printer path when GDevice.PosPrinter is null. Every other
        /// path returns true after sending the receipt.
        /// </summary>
        private bool Print(t_sys_operator curOperator)
        {
            // The PC-printer path is used only when all three hold: IsUseScaleAPI is set, the
            // balance factory is non-null and IsPCPrinter is true. Otherwise the POS printer port
            // is opened here and closed after cutting, so this test must stay the exact negation
            // of the test further down.
            if (!GParam.IsUseScaleAPI || GDevice.EvmetorBalanceFactory == null || !GDevice.EvmetorBalanceFactory.IsPCPrinter)
            {
                if (GDevice.PosPrinter == null)
                    return false;
                GDevice.PosPrinter.OpenPrinter(
                            GDevice.PrinterName,
                            GDevice.PrintPortInfo,
                            GDevice.PrinterPort);
            }

            // PrintPaper wraps GDevice.PosPrinter even on the PC-printer path, where it is used
            // only to format the receipt lines.
            PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter);
            List<PrintString> printAllDetail = new List<PrintString>();
            t_sys_printer_head printHead = new t_sys_printer_head();
            printHead.branch_no = GSale.BranchNo;
            printHead.branch_name = GSale.BranchName;
            printHead.store_no = GSale.StoreNo;
            printHead.store_name = GSale.StoreName;
            printHead.cashier_no = GSale.CashierNo;
            printHead.cashier_name = GSale.CashierNo;
            printHead.sale_man = GSale.SaleMan.sale_id;
            printHead.sale_name = GSale.SaleMan.sale_name;
            printHead.flow_no = GFunc.GetFlowNo();
            printHead.oper_date = System.DateTime.Now;

            bool printLanguage = true;
            // HZPrinter equal to "1" selects the Chinese cancellation line. Any other value,
            // including null, selects the English one.
            printLanguage = GDevice.HZPrinter == "1" ? true : false;

            // The default scale type is passed to the header builder as an int.
            int jsType = (int)GParam.DefaultScalesType;

            GFunc.AddListPrt(printAllDetail, printPaper.PrintHeadEmptyLine());
            GFunc.AddListPrt(printAllDetail, printPaper.PrintHeader(true, printHead, printLanguage, jsType));
            GFunc.AddListPrt(printAllDetail, printPaper.PrintDetailTitle(printLanguage));
            // The receipt body lists every entry in FrmMain.ListSaleFlow, followed by a
            // cancellation line carrying the operator id.
            GFunc.AddListPrt(printAllDetail, printPaper.PrintDetail(_frmMain.ListSaleFlow, printLanguage));

            if (!printLanguage)
            {
                printAllDetail.Add(new PrintString("**Cancel，Cashier: " + curOperator.oper_id + "**"));
            }
            else
            {

                printAllDetail.Add(new PrintString("**整单取消，收银员: " + curOperator.oper_id + "**"));
            }

            GFunc.AddListPrt(printAllDetail, printPaper.PrintFooterEmptyLine());

            //打印后操作
            //输出小票防篡改
            if (GLog.IsLogBillPrint)
            {
                // The lines are logged before they go to either device, so the logged content is
                // the same on both paths.
                GLog.WritePrintInfo(printAllDetail);//此方法走票据防篡改流程 
            }
             if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory!=null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
            {
                // Each line is converted to the balance library's string type, keeping only its
                // text and big-size flag.
                List<EVMETORPrintString> PrtSrtListTemp = new List<EVMETORPrintString>();
                foreach (PrintString p in printAllDetail)
                {
                    PrtSrtListTemp.Add(new EVMETORPrintString(p.PrtSrt, p.IsBigSize));
                }
                GDevice.EvmetorBalanceFactory.Print(PrtSrtListTemp);
            }
            else
            {
                // Output, paper cut and port close run in this order, matching the open call at
                // the top of the method.
                GDevice.PosPrinter.PrintOut(printAllDetail);
                //抬头切纸
                GDevice.PosPrinter.PrintCut();
                //关闭端口
                GDevice.PosPrinter.ClosePrinter();
            }
            return true;
        }
        #endregion
    }
}
