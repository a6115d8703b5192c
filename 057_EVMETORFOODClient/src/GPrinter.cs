/*
 * Reads this POS machine's printer settings and sends receipt lines to whichever device is
 * configured. Init fills the static fields from system parameters and printer command records, and
 * PrintStrings uses them later. PrintStrings picks one path: a PC scale printer, four printer
 * names that each use their own device class, or the general PosPrint driver. GetPosTitle loads
 * the receipt layout widths into PrintInfo and builds the header lines, and GetDetailTitle uses
 * those widths for the column header row. Every method looks up the POS code again from the
 * computer name, and none caches it.
 */
using EVMETOR.FOOD.Common;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Model;
using IPosDevice = EVMETOR.Renbenor.Model.Pos.Device;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using System.Drawing;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Balance;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
using GWinFont = EVMETOR.Hardware.Printer.Driver.GWinFont;

namespace EVMETOR.FOOD.Client {
    public static class GPrinter {
        /// <summary>
        /// Holds the device printer name from Init. On the Windows printer path it is replaced by
        /// the Windows printer name, and PrintStrings compares it with the special printer names.
        /// </summary>
        private static string _printerName = string.Empty;
        private static string _printerPort = string.Empty;
        /// <summary>
        /// Holds the serial and command settings copied in Init. It is set only on the non-Windows
        /// path and is passed to OpenPrinter.
        /// </summary>
        private static EVMETOR.Renbenor.Model.t_sys_pos_printer _model;
        private static bool _isWindowPrinter = false;
        /// <summary>
        /// Defaults to "1" until Init reads the HZPrinter parameter, and its value is copied into
        /// _model.printer_hz.
        /// </summary>
        private static string _hZPrinter = "1";
        /// <summary>
        /// Created with the class and not replaced here, so PosPrinter and PrintPaper always get
        /// the same instance.
        /// </summary>
        private static PosPrint _posPrinter = new PosPrint();

        public static PosPrint PosPrinter {
            get { return GPrinter._posPrinter; }
        }

        public static string PrinterName {
            get { return GPrinter._printerName; }
        }

        public static string HZPrinter {
            get {
                return GPrinter._hZPrinter;
            }
        }

        /// <summary>
        /// 初始化打印机参数,必须在初始化完本机POS机后调用
        /// </summary>
        public static bool Init( bool isShowMsg) {
            //获取分店POS机信息
            SYSSystemBll sysBll = new SYSSystemBll();
            string posCode = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
            // Without a POS number no parameters can be looked up, so Init stops early and leaves
            // every field as it was.
            if ( posCode == string.Empty ) {
                if (isShowMsg)
                    MsgBox.Show("本机[" + SysEnvironment.ComputerName + "]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。");
                
                return false;
            }

            // Every key is added with a default value before the lookup: NONE for names and ports,
            // 0 for the Windows printer switch, and a 9-point font.
            Hashtable ht = new Hashtable();
            ht.Add(GetFullName("device", "PrinterName"), "NONE");
            ht.Add(GetFullName("device", "PrinterPort"), "NONE");
            ht.Add(GetFullName("device", "select_win_print"), "0");
            ht.Add(GetFullName("device", "win_printer"), "NONE");
            ht.Add( GetFullName("device","print_fontname"),"宋体" );
            ht.Add( GetFullName("device","print_fontsize"),"9");
            ht.Add(GetFullName("device", "HZPrinter"), "1");
            // Init reads the values back from the same table after this call, so the keys used
            // below must match the ones added above.
            GCommonBll.GetSysParm(posCode, ht);
            _printerName = ht[GetFullName("device", "PrinterName")].TryStr();
            _printerPort = ht[GetFullName("device","PrinterPort")].TryStr();
            // Only the exact string "1" selects the Windows printer; any other value uses the
            // device command path below.
            _isWindowPrinter = ht[GetFullName("device","select_win_print")].TryStr() == "1";
            // The font name and size go straight into the shared GWinFont settings, so they affect
            // Windows printing in the whole process.
            GWinFont.FontName = ht[GetFullName("device","print_fontname")].TryStr();
            GWinFont.FontSize = ht[GetFullName("device","print_fontsize")].TryInt();
            _hZPrinter = ht[GetFullName("device", "HZPrinter")].TryStr();
            if ( _isWindowPrinter ){                                
                //取得Windosws打印机名称
                _printerName = ht["device_win_printer"].TryStr();
                // The Windows path returns before _model is set, so OpenPrinter later gets
                // whatever _model already held.
                return true;
            }


            SYSPosPrinterBll printerBll = new SYSPosPrinterBll();
            t_sys_pos_printer posPrinter = printerBll.GetPosPrinter(_printerName);
            // A device printer name with no command record in SYSPosPrinterBll makes Init fail,
            // and the earlier fields stay updated.
            if ( posPrinter == null ) {
                if ( isShowMsg ) {
                    MsgBox.Show(string.Format("打印机[{0}]指令信息不存在！",_printerName));
                }
                return false;
            }
            _model = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
            _model.flag_dtr = posPrinter.flag_dtr.TryShort();
            _model.flag_rts = posPrinter.flag_rts.TryShort();
            _model.printer_hz = GPrinter._hZPrinter;
            _model.printer_type = posPrinter.printer_type;
            _model.printer_delay = posPrinter.printer_delay;
            _model.printer_init = posPrinter.printer_init;
            _model.printer_big = posPrinter.printer_big;
            _model.printer_cut = posPrinter.printer_cut;
            _model.dev_name = posPrinter.dev_name;
            _model.dev_std = posPrinter.dev_std.TryShort();
            _model.port_type = posPrinter.port_type;
            _model.baudrate = posPrinter.baudrate.TryInt();
            // The parity value falls back to the character '0' when it cannot be converted.
            _model.parity = posPrinter.parity.TryChar('0');
            _model.databit = posPrinter.databit.TryShort();
            _model.stopbit = posPrinter.stopbit.TryShort();
            return true;
        }

        /// <summary>
        /// Joins a group and a name with an underscore, for example "device" and "PrinterName" give
        /// "device_PrinterName". An empty group returns the name alone.
        /// </summary>
        private static string GetFullName(string dic, string value) {
            if ( dic.TryStr() == string.Empty ) {
                return value.TryStr();
            }
            else {
                return dic.TryStr() + "_" + value.TryStr();
            }
        }

        /// <summary>
        /// 打印小票信息
        /// </summary>
        public static bool PrintStrings(List<PrintString> listPrtStr) {
            string posCode = new SYSSystemBll().GetMachinePosId(SysEnvironment.ComputerName);
            // Only the exact value "1" turns on the PC scale path.
            bool isUsePCScale = GCommonBll.GetSysParm(posCode, "pos_is_use_PCScaleAPI", "0") == "1";
            // When the scale API is not kept open globally, the balance factory is opened here for
            // each print and closed again below.
            if ( isUsePCScale && (!GParam.IsUseScaleAPI )) {
                GDevice.EvmetorBalanceFactory.Init();
            }
            // A PC scale that reports IsPCPrinter takes the whole job, and the PosPrinter paths
            // below are skipped.
            if ( isUsePCScale && GDevice.EvmetorBalanceFactory.IsPCPrinter ) {
                //PC秤打印
                List<EVMETORPrintString> listPrtString = new List<EVMETORPrintString>();
                foreach ( PrintString item in listPrtStr ) {
                    EVMETORPrintString printStr = new EVMETORPrintString();
                    printStr.IsBigSize = item.IsBigSize;
                    printStr.PrtSrt = item.PrtSrt;
                    listPrtString.Add(printStr);
                }
                // PrintInfo.FootEmptyLine blank lines are added so the receipt feeds past the cut;
                // with 3 the scale gets three extra "\r\n" entries.
                for ( int i = 0; i < PrintInfo.FootEmptyLine; i++ ) {
                    listPrtString.Add(new EVMETORPrintString("\r\n"));
                }
                GDevice.EvmetorBalanceFactory.Print(listPrtString);
                if ( !GParam.IsUseScaleAPI ) {
                    GDevice.EvmetorBalanceFactory.PCScaleClose();
                }
                return true;
            }
            // The scale was opened for this call but does not print, so it is closed before
            // another device is used.
            if ( isUsePCScale && !GParam.IsUseScaleAPI ) {
                GDevice.EvmetorBalanceFactory.PCScaleClose();
            }
            if ( _posPrinter != null ) {
                // The four names tested here each get their own device branch below, and every
                // other name uses the general PosPrint driver.
                if ( PrinterName != "托利多ISMART/FreshWay" && PrinterName != "寺冈RM-5800/RM-5801" && PrinterName != "碧彩XC100" && PrinterName != "迪宝CS1100") {
                    // The footer lines are added to the caller's list itself, so it has grown
                    // after this call returns.
                    for ( int i = 0; i < PrintInfo.FootEmptyLine; i++ ) {
                        listPrtStr.Add(new PrintString("\r\n"));
                    }
                    _posPrinter.IsWindowPrinter = _isWindowPrinter;
                    // The open, print, cut and close steps run in this order for each receipt, so
                    // the port is held only during one print.
                    _posPrinter.OpenPrinter(_printerName, _model,_printerPort);
                    _posPrinter.PrintOut(listPrtStr);
                    _posPrinter.PrintCut();
                    _posPrinter.ClosePrinter();
                    return true;
                }
                else if ( PrinterName == "托利多ISMART/FreshWay") {
                    TLDISMART.OpenPrinter_stdcall();
                    foreach ( PrintString item in listPrtStr ) {
                        // Each receipt line is sent as its own call with a trailing newline, and
                        // the footer is sent afterwards as a single string.
                        string str = item.PrtSrt + "\n";
                        TLDISMART.PrintText_stdcall(new StringBuilder(str), 24);
                    }
                    string sSpace = "";
                    for ( int i = 0; i < PrintInfo.FootEmptyLine; i++ ) {
                        sSpace += "  \n";
                    }
                    TLDISMART.PrintText_stdcall(new StringBuilder(sSpace), 24);
                    //切刀
                    SYSSystemBll sysBll = new SYSSystemBll();
                    string posId = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
                    // The pos_pc_isFreshWay parameter chooses between two BeginPrint calls (0 then
                    // 8) and the call with no argument.
                    if ( GCommonBll.GetSysParm(posId, "pos_pc_isFreshWay", "0") == "1" ) {
                        TLDISMART.BeginPrint_stdcall(0);
                        TLDISMART.BeginPrint_stdcall(8);
                    }
                    else {
                        TLDISMART.BeginPrint_stdcall();
                    }
                    TLDISMART.ClosePrinterEx_stdcall();
                    return true;
                }
                else if ( PrinterName == "寺冈RM-5800/RM-5801" ) {
                    DIGI5800.OpenPrinter();
                    foreach ( PrintString item in listPrtStr ) {
                        string str = item.PrtSrt + "\n";
                        // As in the branch above, each line gets a newline, and the footer blank
                        // lines are sent one call at a time before CutPaper.
                        DIGI5800.PrintText(str, 8);
                    }
                    for ( int i = 0; i < PrintInfo.FootEmptyLine; i++ ) {
                        DIGI5800.PrintText("  \n", 8);
                    }
                    DIGI5800.CutPaper();
                    DIGI5800.ClosePrinterEx();
                    return true;
                }
                else if(PrinterName=="碧彩XC100"){
                    // Nothing is printed when the XC100 is not initialised, and the method then
                    // reports failure.
                    if(BizerXC100Printer.IsInit){
                        // The buffer is cleared first so that lines from an earlier job are not
                        // printed again. No footer blank lines are added on this path.
                        BizerXC100Printer.ClearPrePrintBuffer();
                        foreach(PrintString item in listPrtStr){
                            BizerXC100Printer.PrePrintText(item.PrtSrt,41);
                        }
                        BizerXC100Printer.BeginPrint(0);
                        return true;
                    }
                    return false;
                }
                else if(PrinterName=="迪宝CS1100"){
                    string sendMsg="";
                    // The open command's reply goes into sendMsg and is not checked before
                    // printing.
                    DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices,ref sendMsg);
                    string receiveMsg="",filePath="";
                    // The receipt is first written to a file by GLog, which returns its path. If
                    // that write fails, nothing is sent and the method returns false.
                    if(GLog.WritePrintBillInfo(listPrtStr,ref filePath)){
                        // The literal FILE in the label command is replaced by the written file's
                        // path.
                        string cmd=DIBALCS1100N.PrintBmpLabeler.Replace("FILE",filePath);
                        DIBALCS1100N.SendMessage(cmd,ref receiveMsg);
                        // Success is reported as soon as the command is sent, and receiveMsg is
                        // not checked.
                        return true;
                    }
                    return false;
                }
                return false;
            }
            else {
                MsgBox.Show("还未初始化打印机参数！");
                return false;
            }
        }

        /// <summary>
        /// 得到小票头格式信息
        /// </summary>
        public static List<PrintString> GetPosTitle() {
            SYSSystemBll sysBll = new SYSSystemBll();
            string posCode = sysBll.GetMachinePosId(SysEnvironment.ComputerName);

            // The defaults describe a 40-character line: an 18-character item column and 6, 8 and
            // 8 characters for quantity, price and amount. Each of those three columns can be
            // switched on or off.
            Hashtable hashTable = new Hashtable();
            hashTable.Add("xp_prt_len", "40");
            hashTable.Add("xp_item_len", "18");
            hashTable.Add("xp_qty_print", "1");
            hashTable.Add("xp_qty_len", "6");
            hashTable.Add("xp_prc_print", "1");
            hashTable.Add("xp_prc_len", "8");
            hashTable.Add("xp_cnt_print", "1");
            hashTable.Add("xp_cnt_len", "8");
            hashTable.Add("pos_prn_headerline", "0");
            hashTable.Add("pos_prn_title", "");
            hashTable.Add("pos_prn_title_big", "0");
            hashTable.Add("pos_prn_title1", "");
            hashTable.Add("pos_prn_title2", "");
            hashTable.Add("pos_prn_title3", "");
            hashTable.Add("pos_prn_title4", "");
            GCommonBll.GetSysParm(posCode, hashTable);
            //公共字段
            PrintInfo.HeadEmptyLine = hashTable["pos_prn_headerline"].TryInt();
            PrintInfo.Title = hashTable["pos_prn_title"].TryStr();
            // When LockInfo.IsPrintUerNo is set, the user number replaces the configured title.
            if ( LockInfo.IsPrintUerNo ) {
                PrintInfo.Title = LockInfo.UserNo;
            }
            PrintInfo.PrtBigFont = ( hashTable["pos_prn_title_big"].TryStr() == "1" );
            PrintInfo.TitleAlpha1 = hashTable["pos_prn_title1"].TryStr();
            PrintInfo.TitleAlpha2 = hashTable["pos_prn_title2"].TryStr();
            PrintInfo.TitleAlpha3 = hashTable["pos_prn_title3"].TryStr();
            PrintInfo.TitleAlpha4 = hashTable["pos_prn_title4"].TryStr();
            //明细字段
            PrintInfo.PrtLen = hashTable["xp_prt_len"].TryInt(40);
            PrintInfo.IsStudyFlag = false;
            PrintInfo.ItemLen = hashTable["xp_item_len"].TryInt(18);
            // A switch other than "1" sets the column width to 0, which removes that column from
            // the layout.
            if ( hashTable["xp_qty_print"].TryStr() == "1" ) {
                PrintInfo.QtyLen = hashTable["xp_qty_len"].TryInt(6);
            }
            else {
                PrintInfo.QtyLen = 0;
            }
            if ( hashTable["xp_prc_print"].TryStr() == "1" ) {
                PrintInfo.PrcLen = hashTable["xp_prc_len"].TryInt(8);
            }
            else {
                PrintInfo.PrcLen = 0;
            }
            if ( hashTable["xp_cnt_print"].TryStr() == "1" ) {
                PrintInfo.CntLen = hashTable["xp_cnt_len"].TryInt(8);
            }
            else {
                PrintInfo.CntLen = 0;
            }
            // Price and amount widths are added into the item column and then set to 0. With the
            // defaults this gives an item width of 18+8+8 = 34 and a quantity width of 6, which
            // fills the 40 line. With price printing off it gives 18+0+8 = 26.
            PrintInfo.ItemLen = PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.CntLen;
            PrintInfo.PrcLen = 0;
            PrintInfo.CntLen = 0;

            // The header is built from the PrintInfo values set above, so they must be loaded
            // before this call.
            PrintPaper posPaper = new PrintPaper(_posPrinter);
            return posPaper.PrintTitle((int)EVMETOR.FOOD.Client.Pos.GParam.DefaultScalesType);
        }

        /// <summary>
        /// 得到明细小票表头信息
        /// </summary>
        public static void GetDetailTitle(List<PrintString> listAllStr) {
            // A dashed rule the full PrtLen wide, for example 40 dashes, opens the detail section.
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string itemStr = string.Empty;
            string is_shop = "0";
            try {
                // The parameter is read under POS code "000". If the read fails, is_shop stays "0"
                // and the self-code label is used.
                is_shop = GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            } catch (Exception) {
            }
            string goodsMsg = "货号/品名";
            if( is_shop == "0" )
	            goodsMsg = "自编码/品名";
            // The columns are built from the current PrintInfo widths. After GetPosTitle has run,
            // price and amount have width 0, so only the item and quantity headings take up space.
            itemStr = PrintString.PrintStrAlign(goodsMsg, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            itemStr += PrintString.PrintStrAlign("价格", PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            itemStr += PrintString.PrintStrAlign("数量", PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            itemStr += PrintString.PrintStrAlign("金额", PrintInfo.CntLen, ContentAlignment.MiddleRight);
            listAllStr.Add(new PrintString(itemStr));
        }

        /// <summary>
        /// 是否安装了打印机
        /// </summary>

        public static bool IsInstalledPrintersAvailable() {
            try {
                // The count is read only to force the printer list to be enumerated, and the value
                // is not used.
                int count = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;
            }
            catch ( System.ComponentModel.Win32Exception ) {
                return false;
            }
            // Only a Win32Exception counts as unavailable, and any other exception reaches the
            // caller. A count of zero still returns true.
            return true;
        }
    }
}
