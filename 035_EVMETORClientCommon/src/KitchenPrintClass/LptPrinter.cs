using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Hardware.Device;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;
using EVMETOR.Middleware;
using static EVMETOR.Hardware.Printer.PosPrint;
namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// Prints to a local port named like "COM1" or "LPT1". Open, Close, IsOpen and Print use the
    /// serial port object for a "COM" name and the LPT port object otherwise.
    /// </summary>
    public class LptPrinter:Printer
    {
        private byte[] _CutCmd = null;
        private PortCom _com = null;
        private PortLpt _lpt = null;
        private string _sPort = null;
        private DevPortType _devPortType = DevPortType.Com;
        public LptPrinter(string cut,string port, string FileName, string projectid,int printspeed)
            : base(0, printspeed, projectid)
        {
            _sPort = port;
            // Ports that match neither prefix leave both port objects null.
            if (port.StartsWith("COM"))
            {
                _com = new PortCom();
                _devPortType = DevPortType.Com;
            }
            else if (port.StartsWith("LPT"))
            {
                _lpt = new PortLpt();
                _devPortType = DevPortType.Lpt;
            }
            string GuidPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\PrintCommand\\";
            string _printFile = "", _printStateFile = "";
            _printFile = GuidPath + FileName + ".xml";
            _printStateFile = GuidPath + FileName+"State.xml";

            // Uses the same command and state file lookup as the network printer, with fallback to
            // PrinterCommand.xml and PrinterState.xml.
            if (!System.IO.File.Exists(_printFile))
                _printFile = GuidPath + "PrinterCommand.xml";
            if (!System.IO.File.Exists(_printStateFile))
                _printStateFile = GuidPath + "PrinterState.xml";
            InitXmlFiles(_printStateFile, _printFile);

            if (!string.IsNullOrEmpty(cut))
            {
                // The cut command is a comma-separated list of decimal byte values, for example
                // "29,86,0" becomes three bytes. A value outside 0 to 255 makes Convert.ToByte
                // throw, which aborts the constructor.
                string[] carr = cut.Split(',');
                if (carr.Length > 0)
                {
                    _CutCmd = new byte[carr.Length];
                    for (int i = 0; i < carr.Length; i++)
                    {
                        _CutCmd[i] = Convert.ToByte(Convert.ToInt16(carr[i].Trim()));
                    }
                }
            }
        }
        public override void Open()
        {
            // A failed open is ignored here; the failure only shows when Write returns false.
            if (_com != null ? !_com.Open(Convert.ToInt32(_sPort.Substring(3))) : !_lpt.Open(_sPort)) return;
        }

        public override void Close()
        {
            if (_com != null) _com.Close(); else _lpt.Close();
        }
        public override bool IsOpen()
        {
            return _com != null ? _com.Opened : _lpt.PrintOpened;
        }
        /// <summary>
        /// A parallel port gives no status, so the printer is always treated as ready.
        /// </summary>
        public override bool IsPrint()
        {
            return true;
        }


        #region BeginPrint
        public override bool Print(List<PirntCommands> Content)
        {
            try
            {
                List<byte> byteArr = new List<byte>();
                int contentLen = 0;
                string endCmd = 当前打印机指令.获取打印指令("打印结束符");
                if ((endCmd ?? "").Trim().Length == 0)
                    endCmd = "0A";
                int queryCount = 0, contentCount = 0;
                foreach (var item in Content)
                {
                    queryCount++;
                    if (item.IsContent)
                    {//依次判断是否为打印条码或特殊字符(;;;)开头
                        contentCount++;
                        if (item.CommandDesc == "条形码")
                        {
                            string cmd = 当前打印机指令.获取打印指令("条形码高度");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            cmd = 当前打印机指令.获取打印指令("条形码字符位置");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            cmd = 当前打印机指令.获取打印指令("条形码字符型号");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));
                            cmd = 当前打印机指令.获取打印指令("条形码");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));

                            #region 条码转为Gbk编码  汉字传参出现乱码

                            // Unlike the network printer, the barcode text is not trimmed.
                            byte[] encbytes1 = Encoding.Default.GetBytes(item.Command ?? "");
                            char[] asd1 = Encoding.GetEncoding("GB18030").GetChars(encbytes1);
                            var gb18030 = Encoding.GetEncoding("GB18030").GetBytes(asd1);
                            byteArr.AddRange(gb18030);

                            #endregion



                            cmd = 当前打印机指令.获取打印指令("条形码结束");
                            byteArr.AddRange(HexBytes.HexToByte(cmd));

                            #region 特殊字符 汉字打印乱码

                            byte[] encbytes = Encoding.Default.GetBytes(item.Command ?? "");
                            char[] asd = Encoding.GetEncoding("GB18030").GetChars(encbytes);
                            var hanzi = Encoding.GetEncoding("GB18030").GetBytes(asd);
                            byteArr.AddRange(hanzi);

                            #endregion
                        }
                        else if (item.CommandDesc.IndexOf(";;;") == 0)
                        {//特殊字符，需要将";;;"分割的内容加上样式进行打印，
                            //CommandDesc属性存储某个字符前的样式，CommandStyle存储要打印的字符。
                            string[] splitSpecailChar = (item.CommandStyle ?? "").Split(new string[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var splitchar in splitSpecailChar)
                            {
                                string praseValue = 当前打印机指令.获取打印指令(splitchar);
                                if ((praseValue ?? "").Trim().Length > 0)
                                {
                                    byteArr.AddRange(HexBytes.HexToByte(praseValue));
                                    SendCurrentState(praseValue, splitchar, "", DateTime.Now, PrintMsgType.SendContent);
                                }
                                else
                                {
                                    if ((splitchar ?? "").Length == 0)
                                        continue;
                                    byte[] encbytes2 = Encoding.Default.GetBytes(splitchar);
                                    char[] asd2 = Encoding.GetEncoding("GB18030").GetChars(encbytes2);
                                    byteArr.AddRange(Encoding.GetEncoding("GB18030").GetBytes(asd2));
                                    SendCurrentState("", splitchar, "打印", DateTime.Now, PrintMsgType.SendContent);
                                }
                            }
                            byteArr.AddRange(HexBytes.HexToByte(endCmd));
                        }
                        else
                        {
                            #region 协助汉字传参

                            byte[] encbytes1 = Encoding.Default.GetBytes(item.Command);
                            char[] asd1 = Encoding.GetEncoding("GB18030").GetChars(encbytes1);
                            var gb18030 = Encoding.GetEncoding("GB18030").GetBytes(asd1);
                            byteArr.AddRange(gb18030);

                            #endregion
                            SendCurrentState(endCmd, item.Command, "打印", DateTime.Now, PrintMsgType.SendContent);
                            byteArr.AddRange(HexBytes.HexToByte(endCmd));
                            contentLen += item.Command.Length;
                        }
                    }
                    else
                    {
                        int error = 0;
                        var HexArr = PrintSetuptoByte(item.Command, item.CommandDesc, out error);
                        if (HexArr == null)
                            continue;
                        byteArr.AddRange(HexArr);
                        if (item.Command == "进纸N行")
                        {
                            int hts = 0;
                            Int32.TryParse(item.CommandDesc, out hts);
                            byteArr.Add((byte)hts);
                        }
                        contentLen = contentLen;
                    }

                    // Each command item is written to the port as soon as it is built, not
                    // batched. On any failed write the port is closed and the job stops, leaving a
                    // partial print.
                    var var = _com != null ? _com.Write(byteArr.ToArray()) > 0 : _lpt.Write(byteArr.ToArray());
                    if (!var)
                    {
                        Close();
                        Logger.WriteKitchenPrintLogs(string.Format("时间：{0}，打印指令发送失败", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                        return false;
                    }
                    contentCount = 0;
                    queryCount = 0;
                    byteArr.Clear();
                }
                // A short pause before closing, after the last write, then the port is closed at
                // the end of every job; the next job must call Open again.
                if (_CutCmd != null)
                    if (_com != null) _com.Write(_CutCmd); else _lpt.Write(_CutCmd);
                System.Threading.Thread.Sleep(200);
                Close();
            }
            catch (Exception)
            {
                // Unlike the network printer, exceptions are rethrown to the caller instead of
                // being turned into a false return.
                Close();
                throw;
            }
            return true;
        }
        #endregion

        public override void 打印中的自检()
        {
        }
    }
}
