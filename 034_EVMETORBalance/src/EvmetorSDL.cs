/*
 * Talks to a serial scale through the shared _portCom. It sends one-byte weight requests, scans
 * each reply for a frame that starts with 0x01, and decodes status bits, net weight, tare and unit
 * from fixed offsets into an EVMETORWeightData. Init creates and opens _portCom at BitRate, and it
 * has to run before GetPCScaleWeight, SetZero, SetTare and OpenCashBox, which all write to that
 * port. Print and GetCardID open ports of their own and close them once their writes and reads
 * finish. Zero and tare return 0 or 1 from the reply read after a fixed wait, and ClearTare
 * returns 2.
 */
using EVMETOR.Hardware.Device;
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 耐克斯秤 类
    /// </summary>
    class EvmetorSDL : EvmetorBalanceBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EvmetorSDL()
        {
            // Init reads this rate when it opens _portCom, so it has to be set before Init runs.
            BitRate = 4800;
            // GetPCScaleWeight sleeps for this interval between sending the request byte and
            // reading. A reply that arrives later than that is not parsed in that call.
            SleepInterval = GetSleepInterval(300);
        }

        /// <summary>
        /// 获取电子秤型号名
        /// </summary>
        /// <returns>型号名</returns>
        public override string GetName()
        {
            return "耐克斯ADS-P";
        }

        /// <summary>
        /// 从串口获取重量
        /// </summary>
        /// <returns>重量信息</returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            // Each branch below fills only some fields. Any field a branch leaves alone keeps the
            // value the EVMETORWeightData constructor gave it.
            EVMETORWeightData _scaleWeight = new EVMETORWeightData();

            try
            {
                decimal _net = 0.0M;
                decimal _tare = 0.0M;
                byte[] szCommand = new byte[] { 0x13 };
                // This return is inside the try, so it skips the string fields set at the end.
                // Callers must handle a null result when Init has not created the port.
                if (_portCom == null) return null;

                // One request byte is sent. The method then waits SleepInterval and reads only
                // what has arrived by then.
                _portCom.Write(szCommand, 0, 1);
                Thread.Sleep(SleepInterval);

                // BytesToRead may be 0, which gives an empty array. The loop then does nothing,
                // and the result keeps its constructed values apart from the two string fields.
                int iCommBytesRead = _portCom.BytesToRead;
                byte[] receiveBytes = new byte[iCommBytesRead];
                _portCom.Read(receiveBytes, 0, iCommBytesRead);

                #region 读取重量成功
                //如果超载的话返回0x08+0x01,否则返回0x01,后面接13位重量（含小数点）加一个字节状态。

                //处理数据
                for (int i = 0; i < receiveBytes.Length; i++)
                {
                    // A frame is accepted only when the 0x01 byte has at least 26 bytes counted
                    // from it, because the farthest byte read below is at i+25. With an overload
                    // prefix, the scan moves past the 0x08 and stops at the 0x01.
                    if (receiveBytes[i] == 0x01 && receiveBytes.Length - i >= 26)
                    {
                        //取状态
                        string st = Convert.ToString(receiveBytes[i + 13], 2).PadLeft(8, '0');
                        // Convert.ToString(b, 2) drops leading zeros, so the status string is
                        // padded back to 8 characters. Index 0 is the top bit, so index 7 is the
                        // lowest bit.
                        if (st.Length >= 8 && st.Substring(7, 1) == "1")
                        {
                            // Status bits as read through st: bit 0 (index 7) sets _isWD, bit 3
                            // (index 4) sets _isPZ and bit 4 (index 3) sets _isLW. For status
                            // 0x09, st is "00001001", so _isWD and _isPZ are true and _isLW is
                            // false.
                            _scaleWeight._isWD = true;
                        }
                        else
                        {
                            _scaleWeight._isWD = false;
                        }
                        if (st.Length >= 8 && st.Substring(4, 1) == "1")
                        {
                            _scaleWeight._isPZ = true;
                        }
                        else
                        {
                            _scaleWeight._isPZ = false;
                        }
                        if (st.Length >= 8 && st.Substring(3, 1) == "1")
                        {
                            _scaleWeight._isLW = true;
                        }
                        else
                        {
                            _scaleWeight._isLW = false;
                        }

                        //取重量
                        if (decimal.TryParse(Encoding.Default.GetString(receiveBytes, i + 15, 6), out _net))
                        {
                            // The sign comes from status bit 2 (index 5) and is applied after the
                            // six characters at i+15 parse. A set bit turns 1.250 into -1.250.
                            if (st.Length >= 8 && st.Substring(5, 1) == "1")//是否为负重量
                            {
                                _net = _net * decimal.MinusOne;
                            }
                            _scaleWeight._net = _net;
                            _scaleWeight._isSuecess = true;
                        }
                        else
                        {
                            // If those six characters do not parse, the read counts as failed and
                            // the raw text goes into _msg. _net is then set from _tare, which is 0
                            // at this point.
                            _scaleWeight._isSuecess = false;
                            _scaleWeight._msg = "未知数据！" + Encoding.Default.GetString(receiveBytes, i + 15, 6);
                            _scaleWeight._net = _tare;
                        }

                        //取皮重
                        _net = 0.0M;
                        // The tare is the eight characters starting at i+2. It is kept only when
                        // status bit 3 (_isPZ) is set; otherwise, or when the text does not parse,
                        // the tare is 0.
                        if (decimal.TryParse(Encoding.Default.GetString(receiveBytes, i + 2, 8), out _net))
                        {
                            if (_scaleWeight._isPZ)
                            {
                                _scaleWeight._trae = _net;
                            }
                            else
                            {
                                _scaleWeight._trae = _tare;
                            }
                        }
                        else
                        {
                            _scaleWeight._trae = _tare;
                        }

                        //判断单位是不是G
                        if (Encoding.Default.GetString(receiveBytes, i + 1, 25).Substring(19, 2).Trim() == "G")
                        {
                            // The unit is taken from bytes i+20 and i+21, which are offset 19 of
                            // the 25-character string starting at i+1 when each character is one
                            // byte. When they trim to "G", both values are divided by 1000, so
                            // 1250 becomes 1.25.
                            _scaleWeight._net = _scaleWeight._net / 1000;
                            _scaleWeight._trae = _scaleWeight._trae / 1000;
                        }

                        // Only the first qualifying frame is decoded, and any bytes after it in
                        // the buffer are ignored.
                        break;
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception while writing, reading or decoding yields a failed result with
                // both weights set to 0.
                _scaleWeight._isSuecess = false;
                _scaleWeight._net = 0.0M;
                _scaleWeight._trae = 0.0M;
            }
            // The string forms are built from the decimals last, so every non-null result has them
            // matching _net and _trae.
            _scaleWeight._netStr = _scaleWeight._net.ToString();
            _scaleWeight._traeStr = _scaleWeight._trae.ToString();
            return _scaleWeight;
        }

        /// <summary>
        /// 置零
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetZero()
        {
            int i = 0;
            try
            {
                // Sends a five-byte command with DTR raised and waits a fixed 500 ms. A reply of
                // at least six bytes whose byte 3 is 0 gives 0. Anything else gives 1, including a
                // short reply, no reply, or an exception such as one from a null _portCom.
                byte[] szCommand = new byte[] { 0x7e, 0x00, 0xe4, 0x9a, 0x7f };
                _portCom.DtrEnable = true;
                _portCom.Write(szCommand, 0, szCommand.Length);
                Thread.Sleep(500);

                int iCommBytesRead = _portCom.BytesToRead;
                byte[] receiveBytes = new byte[iCommBytesRead];
                _portCom.Read(receiveBytes, 0, iCommBytesRead);

                if (receiveBytes.Length >= 6)
                {
                    if (receiveBytes[3] == 0)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                }
                else
                {
                    i = 1;
                }
            }
            catch (Exception)
            {
                i = 1;
            }
            return i;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetTare()
        {
            int i = 0;
            try
            {
                // Same exchange as SetZero, differing only in the third and fourth command bytes.
                // The reply is judged by the same rule: at least six bytes with byte 3 equal to 0.
                byte[] szCommand = new byte[] { 0x7e, 0x00, 0xe5, 0x9b, 0x7f };
                _portCom.DtrEnable = true;
                _portCom.Write(szCommand, 0, szCommand.Length);
                Thread.Sleep(500);

                int iCommBytesRead = _portCom.BytesToRead;
                byte[] receiveBytes = new byte[iCommBytesRead];
                _portCom.Read(receiveBytes, 0, iCommBytesRead);

                if (receiveBytes.Length >= 6)
                {
                    if (receiveBytes[3] == 0)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                }
                else
                {
                    i = 1;
                }
            }
            catch (Exception)
            {
                i = 1;
            }
            return i;
        }

        /// <summary>
        /// 清皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int ClearTare()
        {
            // Returns 2 without touching the device, a value outside the 0 and 1 listed in the
            // summary.
            return 2;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="listPrt">待打印列表</param>
        public override void Print(System.Collections.Generic.List<EVMETORPrintString> listPrt)
        {
            // Printing goes through its own PortCom opened with fixed settings, not through
            // _portCom. If Open returns false, the whole list is skipped without any error.
            PortCom com = new PortCom();
            if (!com.Open(3, 9600, 'N', 8, 1))
            {
                return;
            }

            foreach (EVMETORPrintString psr in listPrt)
            {
                #region 打印
                // Normal lines are written as given, with "\n" appended.
                string strPrintLine = psr.PrtSrt + "\n";

                if (psr.IsBigSize)
                {
                    // Large lines are trimmed and written between control sequences. The two
                    // three-byte sequences after the text repeat the first two bytes of the
                    // leading ones, with 0x00 as the last byte.
                    com.Write(new byte[] { 0x1b, 0x61, 0x01 });
                    com.Write(new byte[] { 0x1B, 0x21, 0x38 });
                    // Encoding.Default makes the bytes depend on the machine's code page.
                    com.Write(Encoding.Default.GetBytes(psr.PrtSrt.Trim() + "\n"));
                    com.Write(new byte[] { 0x1b, 0x61, 0x00 });
                    com.Write(new byte[] { 0x1B, 0x21, 0x00 });
                }
                else
                {
                    com.Write(Encoding.Default.GetBytes(strPrintLine));
                }
                #endregion
            }

            // The port is closed only after every line has been written.
            com.Close();
        }

        /// <summary>
        /// 切纸
        /// </summary>
        public override void CutPage()
        {
        }

        /// <summary>
        /// 收银机开钱箱
        /// </summary>
        public override void OpenCashBox()
        {
            // The command goes out on _portCom with DTR and RTS cleared. A null port makes the
            // method return without sending anything.
            byte[] bytes = { 0x7e, 0x00, 0xe8, 0x96, 0x7f };
            if (_portCom == null) return;
            _portCom.DtrEnable = false;
            _portCom.RtsEnable = false;
            _portCom.Write(bytes, 0, bytes.Length);

            // The read follows the write with no wait, so it takes only the bytes already in the
            // receive buffer.
            int iCommBytesRead = _portCom.BytesToRead;
            byte[] receiveBytes = new byte[iCommBytesRead];
            _portCom.Read(receiveBytes, 0, iCommBytesRead);
        }

        /// <summary>
        /// 初始化电子秤
        /// </summary>
        public override void Init()
        {
            try
            {
                // Opens _portCom from PortName and BitRate with DTR and RTS off, then sends one
                // byte and reads whatever arrives within 100 ms. Every exception is swallowed, so
                // Init never reports a failure. If Open throws, _portCom is already assigned but
                // closed, and later calls throw when they write to it.
                _portCom = new SerialPort(PortName, BitRate);
                _portCom.DtrEnable = false;
                _portCom.RtsEnable = false;
                _portCom.Open();

                byte[] szCommand = new byte[] { 0x05 };

                _portCom.Write(szCommand, 0, szCommand.Length);
                Thread.Sleep(100);

                int iCommBytesRead = _portCom.BytesToRead;
                byte[] receiveBytes = new byte[iCommBytesRead];
                _portCom.Read(receiveBytes, 0, iCommBytesRead);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 初始化客显屏
        /// </summary>
        public override void InitCustDisplay()
        {

        }

        /// <summary>
        /// 清除客显屏
        /// </summary>
        public override void ClearCustDisplay()
        {

        }

        /// <summary>
        /// 写字符串到客显屏
        /// </summary>
        /// <param name="displayType">显示类型</param>
        /// <param name="custDisplayData">客显数据</param>
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }

        public override string GetCardID(string passWord)
        {
            string CardID = string.Empty;
            // The ID is read through a separate port with a fixed name and speed, opened with DTR
            // and RTS raised.
            SerialPort _portReader = new SerialPort("COM4", 9600);
            _portReader.DtrEnable = true;
            _portReader.RtsEnable = true;
            _portReader.Open();
            byte[] bytes1 = new byte[] {
                0x01, 0x0F,

                0x12, 0x00, 0x13, 0x00,
                0x14, 0x43, 0x15, 0x40, 0x16, 0x10, 0x17, 0x84, 0x18, 0x55, 0x19, 0x4D,

                0x24, 0x26, 0x26, 0x40, 0x27, 0xF4, 0x28, 0x3F, 0x29, 0x11,

                0x01, 0x0C,

                0x0A, 0x80,
                0x09, 0x26, 0x8A,
                0x0D, 0x87,
                0x86, 0x8A,
                0x89, 0x89,
                0x0A, 0x80, 0x09, 0x93,

                0x09, 0x20,
                0x0D, 0x80,
                0x86, 0x8A,
                0x89, 0x89,
                0x89, 0x89, 0x89
            };
            // The whole byte sequence is sent in one write, followed by a 100 ms wait.
            _portReader.Write(bytes1, 0, bytes1.Length);
            Thread.Sleep(100);

            int iCommBytesRead = _portReader.BytesToRead;
            byte[] receiveBytes = new byte[iCommBytesRead];
            _portReader.Read(receiveBytes, 0, iCommBytesRead);

            // Only a reply of exactly 34 bytes is decoded; any other length returns an empty
            // string.
            if (receiveBytes.Length == 34)
            {
                // Bytes 29 to 32 are combined low byte first, each place worth 256 times the one
                // below (16*16). Bytes 0x01, 0x02, 0x03, 0x04 give 4*16777216 + 3*65536 + 2*256 +
                // 1 = 67305985, returned as decimal text.
                CardID = (Convert.ToInt32(receiveBytes[32].ToString()) * 16 * 16 * 16 * 16 * 16 * 16 + Convert.ToInt32(receiveBytes[31].ToString()) * 16 * 16 * 16 * 16 + Convert.ToInt32(receiveBytes[30].ToString()) * 16 * 16 + Convert.ToInt32(receiveBytes[29].ToString())).ToString();
            }
            _portReader.Close();
            return CardID;
        }
    }
}
