/*
 * Prints a kitchen dish ticket from a list of dish records, using the store's output-printer
 * settings. PrintData loads those settings for the current tenant and branch, stores the device
 * setting, font sizes and font name in fields, opens a printer driver built from them, prints the
 * title, header and body, then cuts and closes. The header and body helpers read those fields, so
 * they only work after PrintData has filled them. The sheet name "加热单" selects a shorter layout
 * with a different header and no dish lines. Failures are reported in the returned result's
 * ErrMessage, not thrown.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut.PrintModel
{
    /// <summary>
    /// 出品模板打印
    /// </summary>
    public class MakeOutPrintTemplate
    {
        private long m_tenantId;
        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        private long m_branchId;
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// Shared state filled by PrintData; _contentFont stays null until then, so the content
        /// helpers depend on PrintData running first.
        /// </summary>
        private readonly SettingProxy _settingProxy = new SettingProxy();
        private DeviceSetting _deviceSetting = new DeviceSetting();
        private int[] _contentFont = null;
        private string _fontFamily = "宋体";

        /// <summary>
        /// The two ids are used only when the settings are fetched in PrintData, so setting
        /// TenantId or BranchId afterwards changes which store's printer is used.
        /// </summary>
        public MakeOutPrintTemplate(long tenantId, long branchId)
        {
            m_tenantId = tenantId;
            m_branchId = branchId;
        }

        #region ==打印方法==

        /// <summary>
        /// 打印 出品小票
        /// </summary>
        /// <returns></returns>
        public SQLResult<string> PrintData(List<BaseOutData> ListDish, string sheetName)
        {
            var result = new SQLResult<string>();
            IPrinterDriver printerDriver = null;
            try
            {
                //先复制列表，若无数据直接返回
                List<BaseOutData> templist = Serial.Copy(ListDish) as List<BaseOutData>;

                // The result of the as cast is null when Serial.Copy returns anything other than a
                // List<BaseOutData>, so that case also ends with the empty-order message.
                if (templist == null || templist.Count <= 0)
                {
                    result.ErrMessage = string.Format("空订单不打印小票");
                    return result;
                }

                //获取当前门店的出品机设置
                var resultDevice = _settingProxy.GetSetting<DeviceSetting>(TenantId, BranchId);
                // A non-blank ErrMessage from the settings lookup is passed through unchanged, and
                // nothing is opened.
                if (!string.IsNullOrWhiteSpace(resultDevice.ErrMessage))
                {
                    result.ErrMessage =  resultDevice.ErrMessage ;
                    return result;
                }
                // This must come before the font lookups and MakeOutInitParam, because both read
                // _deviceSetting.
                _deviceSetting = resultDevice.Data;

                //获取打印内容字体设置
                _contentFont = ToFontSize(_deviceSetting.PrintFontSize);

                //获取打印内容字体名称 v7.5.0.2 2019-10-09
                {
                    _fontFamily = _deviceSetting.WinPrintFontName;
                    // The chosen font is also written to SysEnvironment.ReceiptFont, so that value
                    // changes every time a ticket prints.
                    SysEnvironment.ReceiptFont = _fontFamily;
                }

                printerDriver= new PrinterDriver(MakeOutInitParam(),
                    _deviceSetting.PrintPaperWidth);
                printerDriver.OpenPrinter();

                //打印单据名称
                printerDriver.ColumnPrint(sheetName,_fontFamily, 2, 2, true, _deviceSetting.PrintPaperWidth, 0, true);
                // The first record alone supplies the header, because all items are assumed to
                // share one bill. For "加热单" only the title and header are printed; other sheets
                // print title, header, divider, column titles, divider, dish rows, and a closing
                // divider.
                if (sheetName != "加热单")
                    PrintContentHead(printerDriver, templist.FirstOrDefault());
                else
                    PrintContentHeadingHead(printerDriver, templist.FirstOrDefault());
                if (sheetName != "加热单")
                    printerDriver.PrintDivisionString();
                //打印正文
                if (sheetName != "加热单")
                {
                    PrintContent(printerDriver, templist);
                    printerDriver.PrintDivisionString();
                }
                //打印内容后空几行再切纸
                printerDriver.Print(" ");
                printerDriver.Print(" ");
                printerDriver.Print(" ");
                printerDriver.Print(" ");
                printerDriver.CutPaper();
                // ClosePrinter is reached here on success; if anything above throws, the catch
                // block logs, closes the printer and returns.
                printerDriver.ClosePrinter();
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                GLog.Instance.WriteLog("出品打印报错:" + ex.Message);
                if (printerDriver != null)
                {
                    // Errors from closing are swallowed, so the returned message is always the
                    // original exception's.
                    try { printerDriver.ClosePrinter(); } catch { }
                }
                return result;
            }
        }

        #endregion

        #region ==打印机相关==

        //获取连接打印机所需的初始化参数
        private ChannelInitParam MakeOutInitParam()
        {
            // Builds connection parameters from _deviceSetting according to the resolved printer
            // type. COM needs port and serial framing values, LPT needs the port name, and WINIO
            // needs the Windows printer name. TCP only carries the type and paper width set above.
            ChannelInitParam param = new ChannelInitParam();
            param.PrinterType = ToPrinterType(_deviceSetting);
            param.PaperWidth = _deviceSetting.PrintPaperWidth;
            switch (param.PrinterType)
            {
                case PrinterTypeEnum.COM:
                    {
                        // Takes the characters after the "COM" prefix as the port number, so
                        // a setting like "COM3" gives 3 and "COM12" gives 12.
                        param.PortNum = int.Parse(_deviceSetting.PrintPort.Substring(3));
                        param.BaudRate = _deviceSetting.Baudrate;
                        param.Parity = GetParityValue(_deviceSetting.Parity);
                        // Data and stop bits are narrowed to byte, so only values up to 255 keep
                        // their meaning.
                        param.ByteSize = (byte)_deviceSetting.Databit;
                        param.StopBits = (byte)_deviceSetting.Stopbit;
                    }
                    break;
                case PrinterTypeEnum.LPT:
                    {
                        param.LptName = _deviceSetting.PrintPort;
                    }
                    break;
                case PrinterTypeEnum.WINIO:
                    {
                        //win驱动
                        param.PrinterName = _deviceSetting.WinPrintName;
                        param.PrinterNew = true;
                        //windows只支持样式打印
                        param.WinPrintType = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel.Style;
                    }
                    break;
                case PrinterTypeEnum.TCP://局域网端口打印通道建立
                    {
                    }
                    break;
                default:
                    param = null;
                    break;
            }
            return param;
        }

        //查询奇偶校验方式
        public char GetParityValue(string ParityName)
        {
            // Returns the first character in upper case, so "even" gives 'E' and "odd" gives 'O'.
            // Leading spaces are not trimmed, so " odd" yields a space. A null, empty or blank
            // name gives 'N'.
            if (!string.IsNullOrWhiteSpace(ParityName))
            { return ParityName.ToUpper().ToCharArray()[0]; }
            else
            { return 'N'; }
        }

        //将Setting的信息转换为 打印机类型 v6.2.1.76 2020-08-12
        private PrinterTypeEnum ToPrinterType(DeviceSetting setting)
        {
            // The Windows-printer flag wins over PortType. With the flag off, any unrecognised or
            // null PortType also falls back to WINIO.
            if (setting.SelectWinPrint)
            {
                return PrinterTypeEnum.WINIO;
            }
            else
            {
                switch (setting.PortType)
                {
                    case "COM":
                        return PrinterTypeEnum.COM;
                    case "LPT":
                        return PrinterTypeEnum.LPT;
                    case "TCP":
                        return PrinterTypeEnum.TCP;
                    default:
                        return PrinterTypeEnum.WINIO;
                }
            }
        }

        //解析用户选择的字体组合 v1.1.8.2 2019-10-23
        private int[] ToFontSize(string _name)
        {
            // Returns a pair of size multipliers, passed as the two numeric font arguments of
            // every content line. "倍宽" gives {2,1} and "倍高" gives {1,2}, so the first entry scales
            // width and the second height. "大号" gives {3,1}. Any unlisted name, including null,
            // gives {1,1}.
            switch (_name)
            {
                case "小":
                    return new int[] { 1, 1 };
                case "大":
                    return new int[] { 2, 2 };
                case "倍宽":
                    return new int[] { 2, 1 };
                case "倍高":
                    return new int[] { 1, 2 };
                case "小号":
                    return new int[] { 1, 1 };
                case "大号":
                    return new int[] { 3, 1 };
                case "中号":
                    return new int[] { 2, 1 };
                default:
                    return new int[] { 1, 1 };
            }
        }

        #endregion

        #region ==具体内容方法==

        #region 打印内容头部

        //正文单上的头部
        private void PrintContentHead(IPrinterDriver _printerDriver, BaseOutData _dish)
        {
            // Casts the item to DishOutData; any other BaseOutData type throws here, and PrintData
            // reports it. An AreaId above zero means a table order, so the table name is printed;
            // zero or less prints the pickup number instead.
            if (((DishOutData)_dish).AreaId > 0)
            {
                _printerDriver.ColumnPrint( "桌台:" + ((DishOutData)_dish).TableName,_fontFamily, 
                    _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
            }
            else
            {
                _printerDriver.ColumnPrint( "取餐号:" + ((DishOutData)_dish).GetfoodNo,_fontFamily,
                    _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
            }
            _printerDriver.ColumnPrint("单号:" + ((DishOutData)_dish).BillNo, _fontFamily,
                _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
            _printerDriver.ColumnPrint("开单时间:" + ((DishOutData)_dish).Operdate,_fontFamily,
                _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
        }

        //加热单上面的头部
        private void PrintContentHeadingHead(IPrinterDriver _printerDriver, BaseOutData _dish)
        {
            // Same lines as the normal header except the time label, which reads "确认时间" instead of
            // "开单时间"; both print Operdate.
            if (((DishOutData)_dish).AreaId > 0)
            {
                _printerDriver.ColumnPrint("桌台:" + ((DishOutData)_dish).TableName, _fontFamily,
                    _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
            }
            else
            {
                _printerDriver.ColumnPrint("取餐号:" + ((DishOutData)_dish).GetfoodNo, _fontFamily,
                    _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
            }
            _printerDriver.ColumnPrint("单号:" + ((DishOutData)_dish).BillNo,_fontFamily,
                _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
            _printerDriver.ColumnPrint("确认时间:" + ((DishOutData)_dish).Operdate,_fontFamily,
                _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
        }

        #endregion

        //打印内容详情
        private void PrintContent(IPrinterDriver _printerDriver, List<BaseOutData> _dishList)
        {
            PrintContentDetailTitle(_printerDriver);
            _printerDriver.PrintDivisionString();
            foreach (var item in _dishList)
            {
                // Spec is appended in parentheses only when it isn't blank, e.g. DishName
                // "Noodles" with Spec "Large" prints "Noodles(Large)", and an empty Spec prints
                // just "Noodles".
                var name = ((DishOutData)item).DishName 
                    + (string.IsNullOrWhiteSpace(((DishOutData)item).Spec) ? "" : string.Format("({0})",((DishOutData)item).Spec));
                var num = item.CheckNum.ToString();
                PrintContentDetailRow(_printerDriver, name, num);
                // A cooking-note line follows the dish only when PrintMemo has text, and it spans
                // the full paper width.
                if (!string.IsNullOrWhiteSpace(((DishOutData)item).PrintMemo))
                {
                    _printerDriver.ColumnPrint("做法:" + ((DishOutData)item).PrintMemo,_fontFamily,
                        _contentFont[0], _contentFont[1], false, _deviceSetting.PrintPaperWidth, -1, true);
                }
            }
        }

        //打印内容标题
        private void PrintContentDetailTitle(IPrinterDriver printerDriver)
        {
            bool isDouble = false;
            // The item column is 18 wide and the quantity column 6, the same widths
            // PrintContentDetailRow uses, so the values line up under "品项" and "数量".
            printerDriver.ColumnPrint("品项", _fontFamily,
                _contentFont[0], _contentFont[1], isDouble, 18);
            printerDriver.ColumnPrint("数量", _fontFamily,
                _contentFont[0], _contentFont[1], isDouble, 6, 1, true);
        }

        //打印内容详情每行
        private void PrintContentDetailRow(IPrinterDriver printerDriver, string _itemName, string _num)
        {
            bool isDouble = false;
            // The name call passes two extra flags (-1, false, true) that the title's name column
            // omits, while the quantity call matches the title's quantity call exactly.
            printerDriver.ColumnPrint(_itemName,_fontFamily,
                _contentFont[0], _contentFont[1], isDouble, 18,-1,false,true);
            printerDriver.ColumnPrint(_num, _fontFamily,
                _contentFont[0], _contentFont[1], isDouble, 6, 1, true);
        }

        #endregion
    }
}
