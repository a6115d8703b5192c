/*
 * Loads the receipt-printer settings for this machine's POS number and prints lists of PrintString
 * lines through one shared PosPrint object. Init must run first. It resolves the POS number from
 * the computer name and reads the device parameters. It then either marks a Windows printer by
 * name or copies the printer model's command settings into _model, and PrintStrings refuses to
 * print until one of those two states exists. GetPosTitle reads the receipt layout parameters into
 * PrintInfo and builds the header lines. GetDetailTitle then appends the column header using the
 * widths GetPosTitle left in PrintInfo, so it belongs after GetPosTitle.
 */
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Util;
using System;
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using GWinFont = EVMETOR.Hardware.Printer.Driver.GWinFont;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.BLL;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// All state is static, so every caller in the process shares one printer configuration and one
    /// PosPrint object, and each later Init overwrites what an earlier one set.
    /// </summary>
    public static class GPrinter
    {
        // 常用的打印设置存放在该类中, 打印小票的设置需要特殊处理, 打印指令等设置存放在pos机打印设置类中
        private static Model.t_sys_pos_printer _model;            // 打印机指令(不带END,因为打印时呈现字符串还未加入END)

        #region 打印机设置信息和操作类
        /// <summary>
        /// After Init this holds the model name used to look up command settings, or the Windows
        /// printer name taken from device_win_printer when a Windows printer is selected;
        /// OpenPrinter receives it in both cases.
        /// </summary>
        private static string _printerName = string.Empty;     // 打印机型ID
        /// <summary>
        /// Stays empty until Init reads device_PrinterPort, then goes unchanged to OpenPrinter.
        /// </summary>
        private static string _printerPort = string.Empty;     // 打印端口
        /// <summary>
        /// True only when device_select_win_print is "1"; this lets PrintStrings run without a
        /// command model.
        /// </summary>
        private static bool _isWindowPrinter = false;           // 是否Windows打印机
        /// <summary>
        /// Created once when the type is initialized and never replaced in this class; PrintStrings
        /// opens and closes it for each job, and GetPosTitle hands it to PrintPaper.
        /// </summary>
        private static PosPrint _posPrinter = new PosPrint();   // 打印机对象
        public static PosPrint PosPrinter
        {
            get { return _posPrinter; }
        }
        public static string PrinterName
        {
            get { return _printerName; }
        }
        #endregion

        #region 汉字打印模式
        /// <summary>
        /// Starts as "1" and is overwritten by Init from device_HZPrinter; Init also copies it into
        /// the command model as printer_hz.
        /// </summary>
        private static string _hZPrinter = "1";        // 打印机打印汉字模式
        public static string HZPrinter
        {
            get { return _hZPrinter; }
        }
        #endregion

        #region 初始化

        /// <summary>
        /// 初始化打印机数据
        /// </summary>
        /// <returns></returns>
        public static bool Init(bool isShowMsg)
        {
            // An empty POS number means this computer is not registered, and Init returns before
            // it changes any printer state.
            string posNo = new  SYSSystemBll().GetMachinePosId(SysEnvironment.ComputerName);

            if (posNo == string.Empty)
            {
                if (isShowMsg)
                MsgBox.Show("本机[" + SysEnvironment.ComputerName + "]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。");
                return false;
            }

            // 取打印机参数设置
            Hashtable data = new Hashtable();

            // Each key is built by GetFullName, so ("device", "PrinterName") gives
            // "device_PrinterName". Every key is seeded with a default before the whole table goes
            // to GetSysParm with this POS number, and the reads below take whatever the table
            // holds afterwards.
            data.Add(GetFullName("device", "PrinterName"), "NONE");
            data.Add(GetFullName("device", "PrinterPort"), "NONE");
            data.Add(GetFullName("device", "select_win_print"), "0");   // 1:Windows打印机 0:票据打印机
            data.Add(GetFullName("device", "win_printer"), "NONE");

            data.Add(GetFullName("device", "print_fontname"), "宋体");
            data.Add(GetFullName("device", "print_fontsize"), "9");

            data.Add(GetFullName("device", "HZPrinter"), "1");

            GCommonBll.GetSysParm(posNo, data);

            _printerName = data[GetFullName("device", "PrinterName")].TryStr();      // 型号名称
            _printerPort = data[GetFullName("device", "PrinterPort")].TryStr();
            _isWindowPrinter = data[GetFullName("device", "select_win_print")].TryStr() == "1";

            // The font settings are written to GWinFont's static properties whichever printer type
            // is selected.
            GWinFont.FontName = data[GetFullName("device", "print_fontname")].TryStr();     // WIN打印机字体
            int fontSize = data[GetFullName("device", "print_fontsize")].TryInt(9);
            // TryInt(9) covers text that will not convert, and this guard covers zero or negative
            // values, so "abc", "0" and "-3" all end as size 9.
            if (fontSize <= 0) fontSize = 9;
            GWinFont.FontSize = fontSize;

            _hZPrinter = data[GetFullName("device", "HZPrinter")].TryStr();

            // In the Windows branch _printerName is replaced by the Windows printer name and Init
            // returns without building _model, so no command settings are loaded.
            if (_isWindowPrinter == true)
            {// Windows 打印机
                _printerName = data["device_win_printer"].TryStr();
                return true;
            }

            // 取具体打印机的打印指令
            var PrintInfo = new SYSPosPrinterBll().GetPosPrinter(_printerName);
            // When no command record exists for the model name, Init returns false, but _model
            // keeps whatever an earlier successful Init stored.
            if (PrintInfo == null)
            {
                if (isShowMsg)
                    MsgBox.Show(string.Format("打印机[{0}]指令信息不存在！", _printerName));
                return false;
            }

            // A new model object is built on each successful call. printer_hz comes from the
            // HZPrinter parameter rather than from the command record, and parity falls back to
            // '0' when it cannot convert to a char.
            _model = new Model.t_sys_pos_printer();
            _model.flag_dtr = PrintInfo.flag_dtr.TryShort();
            _model.flag_rts = PrintInfo.flag_rts.TryShort();

            _model.printer_hz = _hZPrinter;
            _model.printer_type = PrintInfo.printer_type;
            _model.printer_delay = PrintInfo.printer_delay;
            _model.printer_init = PrintInfo.printer_init;
            _model.printer_big = PrintInfo.printer_big;
            _model.printer_cut = PrintInfo.printer_cut;
            _model.dev_name = PrintInfo.dev_name;
            _model.dev_std = PrintInfo.dev_std.TryShort();
            _model.port_type = PrintInfo.port_type;
            _model.baudrate = PrintInfo.baudrate.TryInt();
            _model.parity = PrintInfo.parity.TryChar('0');
            _model.databit = PrintInfo.databit.TryShort();
            _model.stopbit = PrintInfo.stopbit.TryShort();

            return true;
        }

        /// <summary>
        /// Joins the prefix and the key with an underscore, or returns the key alone when the
        /// prefix converts to an empty string; ("device", "x") gives "device_x" and ("", "x") gives
        /// "x".
        /// </summary>
        private static string GetFullName(string dic, string value)
        {
            if (dic.TryStr() == string.Empty) return value.TryStr();

            return dic.TryStr() + "_" + value.TryStr();

        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="listPrtStr">打印内容</param>
        /// <returns>true:已打印 false:打印机未初始化</returns>
        public static bool PrintStrings(List<PrintString> listPrtStr)
        {
            // Printing goes ahead for a Windows printer or once _model holds command settings; if
            // neither holds, a message box is shown and false is returned.
            if (_posPrinter != null && (_isWindowPrinter || _model != null))
            {
                _posPrinter.IsWindowPrinter = _isWindowPrinter;
                // OpenPrinter sits outside the try, so the finally calls ClosePrinter only once
                // opening has returned; an exception from PrintOut still propagates after the
                // close.
                _posPrinter.OpenPrinter(_printerName, _model, _printerPort);
                try
                {
                    _posPrinter.PrintOut(listPrtStr);
                }
                finally
                {
                    _posPrinter.ClosePrinter();
                }

                return true;
            }
            else
            {
                MsgBox.Show("还未初始化打印机参数！");
                return false;
            }
        }

        /// <summary>
        /// 取小票单头信息和销售明细开始数据
        /// </summary>
        /// <returns></returns>
        public static List<PrintString> GetPosTitle()
        {
            // The POS number is looked up again here rather than taken from Init.
            string posNo = new SYSSystemBll().GetMachinePosId(SysEnvironment.ComputerName);
            Hashtable data = new Hashtable();

            // These layout keys carry no "device_" prefix, unlike the ones Init reads, and the
            // values are seeded before GetSysParm fills the table.
            data.Add("xp_prt_len", "40");
            data.Add("xp_item_len", "18");
            data.Add("xp_qty_print", "1");
            data.Add("xp_qty_len", "6");
            data.Add("xp_prc_print", "1");
            data.Add("xp_prc_len", "8");
            data.Add("xp_cnt_print", "1");
            data.Add("xp_cnt_len", "8");
            data.Add("pos_prn_headerline", "0");       // 打印机空行
            data.Add("pos_prn_title", "");              // 下柜机标题
            data.Add("pos_prn_title_big", "0");         // 标题是否用大字
            data.Add("pos_prn_title1", "");             // 标题1
            data.Add("pos_prn_title2", "");             // 标高2
            data.Add("pos_prn_title3", "");             // 标题3
            data.Add("pos_prn_title4", "");             // 标题4

            GCommonBll.GetSysParm(posNo, data);

            PrintInfo.HeadEmptyLine = data["pos_prn_headerline"].TryInt();
            PrintInfo.Title = data["pos_prn_title"].TryStr();
            // When LockInfo.IsPrintUerNo is set, LockInfo.UserNo replaces the configured title.
            if (LockInfo.IsPrintUerNo) PrintInfo.Title = LockInfo.UserNo;
            PrintInfo.PrtBigFont = data["pos_prn_title_big"].TryStr() == "1";
            PrintInfo.TitleAlpha1 = data["pos_prn_title1"].TryStr();
            PrintInfo.TitleAlpha2 = data["pos_prn_title2"].TryStr();
            PrintInfo.TitleAlpha3 = data["pos_prn_title3"].TryStr();
            PrintInfo.TitleAlpha4 = data["pos_prn_title4"].TryStr();

            PrintInfo.PrtLen = data["xp_prt_len"].TryInt(40);     // 总长度
            PrintInfo.IsStudyFlag = false;      // 是否演示

            PrintInfo.ItemLen = data["xp_item_len"].TryInt(18);     // 打印货号或品名长度

            // A column's width is taken only when its print flag is "1"; any other value sets the
            // width to 0.
            if (data["xp_qty_print"].TryStr() == "1")
                PrintInfo.QtyLen = data["xp_qty_len"].TryInt(6);        // 打印数量长度
            else
                PrintInfo.QtyLen = 0;                   // 数量不显示

            if (data["xp_prc_print"].TryStr() == "1")
                PrintInfo.PrcLen = data["xp_prc_len"].TryInt(8);        // 打印单价长度
            else
                PrintInfo.PrcLen = 0;                   // 单价不显示

            if (data["xp_cnt_print"].TryStr() == "1")
                PrintInfo.CntLen = data["xp_cnt_len"].TryInt(8);        // 打印合计长度
            else
                PrintInfo.CntLen = 0;                   // 合计不显示

            // The price and amount widths are folded into the item column and then cleared. With
            // the defaults, 18 + 8 + 8 gives an ItemLen of 34, and with QtyLen 6 the columns add
            // up to the default PrtLen of 40. If price printing is off, the same defaults give 18
            // + 0 + 8 = 26.
            PrintInfo.ItemLen = PrintInfo.ItemLen + PrintInfo.PrcLen + PrintInfo.CntLen;
            PrintInfo.PrcLen = 0;
            PrintInfo.CntLen = 0;

            // The header lines come from PrintPaper.PrintTitle on the shared printer object; this
            // method only prepares PrintInfo and returns that list.
            var paper = new PrintPaper(_posPrinter);


            return paper.PrintTitle();
        }

        /// <summary>
        /// Appends a rule of PrtLen dashes and one column-header line to the caller's list, using
        /// the widths PrintInfo currently holds.
        /// </summary>
        public static void GetDetailTitle(List<PrintString> listAllStr)
        {
            listAllStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
            string lineStr = string.Empty;

            string m_flag = "0";
            try
            {
                // The flag is read for POS "000" with a default of "0"; if the call throws, the
                // exception is discarded and m_flag stays "0".
                m_flag = EVMETOR.Renbenor.BLL.GCommonBll.GetSysParm("000", "sheet_posprint", "0");
            }
            catch (Exception es)
            {
                string estr = es.Message;
            }

            string str = "货号/品名";
            // "0" selects the 自编码/品名 label, and any other value keeps 货号/品名.
            if (m_flag == "0")
            {
                str = "自编码/品名";
            }

            // The header cells take the same widths as the detail lines. After GetPosTitle these
            // are ItemLen, 0 for price, QtyLen and 0 for amount, which is 34, 0, 6, 0 with the
            // defaults.
            lineStr = PrintString.PrintStrAlign(str, PrintInfo.ItemLen, ContentAlignment.MiddleLeft);
            lineStr += PrintString.PrintStrAlign("价格", PrintInfo.PrcLen, ContentAlignment.MiddleCenter);
            lineStr += PrintString.PrintStrAlign("数量", PrintInfo.QtyLen, ContentAlignment.MiddleCenter);
            lineStr += PrintString.PrintStrAlign("金额", PrintInfo.CntLen, ContentAlignment.MiddleRight);

            listAllStr.Add(new PrintString(lineStr));
        }

        #endregion
    }
}
