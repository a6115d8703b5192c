/*
 * Drives a serial balance: it opens and primes the port, polls weight frames and decodes them,
 * sends zero and tare commands, and opens a cash box. It also prints to a receipt printer and
 * reads a card ID, each over a separately opened port. Init must run first, because the weighing,
 * zero, tare and cash box calls all use the _portCom it creates. GetPCScaleWeight decodes a status
 * byte, ASCII net and tare fields and a unit field into one EVMETORWeightData. The zero and tare
 * calls report 0 for an accepted command and 1 otherwise.
 */
using EVMETOR.Hardware.Device;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace EVMETOR.Balance
{
    public class EvmetorADS_A : EvmetorBalanceBase
    {
        public EvmetorADS_A()
        {
            // The base helper is given 300, and its result is the pause GetPCScaleWeight takes
            // between its request byte and its read; if the pause is too short, no complete
            // 26-byte frame is found.
            SleepInterval = GetSleepInterval(300);
        }

        public override string GetName()
        {
            return "耐克斯ADS-A";
        }

        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData scalData = new EVMETORWeightData();
            try
            {
                decimal weight;
                decimal zero;
                weight = default(decimal);
                zero = default(decimal);
                byte[] sendBytes = new byte[1] { 19 };
                // A null port returns null rather than a result object, so callers must handle
                // both null and a result whose _isSuecess is false.
                if (this._portCom == null)
                {
                    return null;
                }
                this._portCom.Write(sendBytes, 0, 1);
                // Everything received during the pause is read at once, so the buffer may hold
                // partial frames or several frames, which the loop scans.
                System.Threading.Thread.Sleep(SleepInterval);
                int len = this._portCom.BytesToRead;
                byte[] bufRead = new byte[len];
                this._portCom.Read(bufRead, 0, len);
                for (int i = 0; i < bufRead.Length; i++)
                {
                    // A frame starts at a byte equal to 1 and needs 26 bytes from there, since
                    // every offset below is relative to i. If no start qualifies, the result keeps
                    // the values of a freshly constructed object.
                    if (bufRead[i] != 1 || bufRead.Length - i < 26)
                    {
                        continue;
                    }
                    //判断稳定
                    string str = Convert.ToString(bufRead[i + 13], 2).PadLeft(8, '0');

                    // The status byte at i+13 becomes eight binary digits, most significant first.
                    // So index 7 is bit 0 (stable), 5 is bit 2 (minus sign), 4 is bit 3 (tare) and
                    // 3 is bit 4 (zero). For example, 0x09 gives "00001001": stable, tared, not at
                    // zero, positive.
                    if (str.Length >= 8 && str.Substring(7, 1) == "1")
                    {
                        scalData._isWD = true;
                    }
                    else
                    {
                        scalData._isWD = false;
                    }

                    //判断皮重
                    if (str.Length >= 8 && str.Substring(4, 1) == "1")
                    {
                        scalData._isPZ = true;
                    }
                    else
                    {
                        scalData._isPZ = false;
                    }
                    //判断零位
                    if (str.Length >= 8 && str.Substring(3, 1) == "1")
                    {
                        scalData._isLW = true;
                    }
                    else
                    {
                        scalData._isLW = false;
                    }
                    //读取重量
                    if (!decimal.TryParse(Encoding.Default.GetString(bufRead, i + 15, 6), out weight))
                    {
                        // The six ASCII bytes from i+15 did not parse, so net is zero and the raw
                        // text goes into the message.
                        scalData._isSuecess = false;
                        scalData._msg = "未知数据！" + Encoding.Default.GetString(bufRead, i + 15, 6);
                        scalData._net = zero;
                    }
                    else
                    {
                        // The sign comes only from bit 2 of the status byte: "012.50" with that
                        // bit set gives -12.50.
                        if (str.Length >= 8 && str.Substring(5, 1) == "1")
                        {
                            weight = weight * decimal.MinusOne;
                        }
                        scalData._net = weight;
                        scalData._isSuecess = true;
                    }
                    //读取皮重
                    weight = default(decimal);

                    // Tare is parsed from bytes 2..9 of the frame but kept only when the tare flag is set;
                    // otherwise it is zero even if those bytes parse.
                    if (!decimal.TryParse(Encoding.Default.GetString(bufRead, i + 2, 8), out weight) || !scalData._isPZ)
                    {
                        scalData._trae = zero;
                    }
                    else
                    {
                        scalData._trae = weight;
                    }

                    // The unit, like the status byte and the weight fields, is read relative to
                    // the frame start i. When the unit field trims to "G", both net and tare are
                    // divided by 1000, so 1250 becomes 1.25.
                    if (Encoding.Default.GetString(bufRead, i + 1, 25).Substring(19, 2).Trim() == "G")
                    {
                        scalData._net = scalData._net / 1000;
                        scalData._trae = scalData._trae / 1000;
                    }
                    // Only the first complete frame is decoded; later frames in the same read are
                    // dropped.
                    break;
                }
            }
            catch (Exception)
            {
                // Any exception ends here, for example writing to a port left unopened by a failed
                // Init. The stable, tare and zero flags keep whatever the loop had already set.
                scalData._isSuecess = false;
                scalData._net = 0;
                scalData._trae = 0;
            }
            // Both string fields are filled on every non-null path, failures included, so they
            // always match the final decimal values.
            scalData._netStr = scalData._net.ToString();
            scalData._traeStr = scalData._trae.ToString();
            return scalData;
        }

        public override int SetZero()
        {
            int res = 0;
            try
            {
                //置零
                byte[] setZero = new byte[5] { 0x7E, 0x00, 0xE4, 0x9A, 0x7F };
                this._portCom.DtrEnable = true;
                this._portCom.Write(setZero, 0, 5);
                // The fixed 500 ms wait is the only synchronisation, so reply bytes that arrive
                // after it are not read here.
                System.Threading.Thread.Sleep(500);
                int len = this._portCom.BytesToRead;
                byte[] bufRead = new byte[len];
                this._portCom.Read(bufRead, 0, len);
                // The result is 0 only when the reply has at least six bytes and its fourth byte
                // is 0. A short or empty reply, a nonzero fourth byte, or any exception (a null
                // port included) gives 1.
                if (bufRead.Length >= 6)
                {
                    if (bufRead[3] == 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        res = 1;
                    }
                }
                else
                {
                    res = 1;
                }
            }
            catch (Exception)
            {
                res = 1;
            }
            return res;
        }

        public override int SetTare()
        {
            int res = 0;
            try
            {
                //去皮
                byte[] setTare = new byte[5] { 0x7E, 0x00, 0xE5, 0x9B, 0x7F };
                this._portCom.DtrEnable = true;
                this._portCom.Write(setTare, 0, 5);
                System.Threading.Thread.Sleep(500);
                int len = this._portCom.BytesToRead;
                byte[] bufRead = new byte[len];
                this._portCom.Read(bufRead, 0, len);
                // This uses the same wait and reply check as SetZero and differs only in the
                // command bytes, so 0 and 1 mean the same here.
                if (bufRead.Length >= 6)
                {
                    if (bufRead[3] == 0)
                    {
                        res = 0;
                    }
                    else
                    {
                        res = 1;
                    }
                }
                else
                {
                    res = 1;
                }
            }
            catch (Exception)
            {
                res = 1;
            }
            return res;
        }

        public override int ClearTare()
        {
            // Returns 2, a value neither SetZero nor SetTare produces, without using the port.
            return 2;
        }

        public override void Print(List<EVMETORPrintString> listPrt)
        {
            PortCom portCom = new PortCom();
            // PortCom is a connection separate from _portCom, opened on each call with these
            // settings and closed at the end. If it fails to open, nothing is printed.
            if (!portCom.Open(3, 9600, 'N', 8, 1))
            {
                return;
            }

            foreach (EVMETORPrintString sB in listPrt)
            {
                string curStr = sB.PrtSrt + "\n";
                // Big lines are trimmed before printing, while normal lines are sent untrimmed
                // through curStr.
                if (sB.IsBigSize)
                {
                    //居中
                    portCom.Write(new byte[] { 0x1B, 0x61, 0x01 });
                    //四倍字号
                    portCom.Write(new byte[] { 0x1B, 0x21, 0x38 });

                    portCom.Write(System.Text.Encoding.Default.GetBytes(sB.PrtSrt.Trim() + "\n"));

                    // Alignment and character mode are reset after each big line so the lines that
                    // follow print left-aligned at normal size.
                    portCom.Write(new byte[] { 0x1B, 0x61, 0x00 });
                    portCom.Write(new byte[] { 0x1B, 0x21, 0x00 });
                }
                else
                {
                    portCom.Write(System.Text.Encoding.Default.GetBytes(curStr));
                }

            }
            portCom.Close();
        }

        public override void CutPage()
        {
        }

        public override void OpenCashBox()
        {
            //开钱箱
            byte[] openBox = new byte[5] { 0x7E, 0x00, 0xE8, 0x96, 0x7F };
            if (this._portCom == null)
            {
                return;
            }
            // DTR and RTS are cleared here, although the zero and tare calls leave DTR raised.
            this._portCom.DtrEnable = false;
            this._portCom.RtsEnable = false;
            this._portCom.Write(openBox, 0, 5);
            // There is no pause after the write, so the read takes only bytes already waiting and
            // may get an empty array.
            int len = this._portCom.BytesToRead;
            byte[] bufRead = new byte[len];
            this._portCom.Read(bufRead, 0, len);
        }

        public override void Init()
        {
            try
            {
                // Failures are swallowed. If the constructor throws, _portCom keeps its previous
                // value; if Open throws, it holds an unopened port, and later writes raise
                // exceptions that the weighing, zero and tare calls catch but OpenCashBox does
                // not.
                this._portCom = new SerialPort(this.PortName, this.BitRate);
                this._portCom.DtrEnable = false;
                this._portCom.RtsEnable = false;
                this._portCom.Open();
                // The reply to this one-byte request is read after 100 ms and discarded, which
                // empties what has arrived before the first weight poll.
                byte[] buffer = new byte[1] { 5 };
                this._portCom.Write(buffer, 0, 1);
                System.Threading.Thread.Sleep(100);
                int len = this._portCom.BytesToRead;
                byte[] bufRead = new byte[len];
                this._portCom.Read(bufRead, 0, len);
            }
            catch (Exception)
            {
            }
        }

        public override void InitCustDisplay()
        {
            //客显屏未集成
        }

        public override void ClearCustDisplay()
        {
            //客显屏未集成
        }

        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }

        public override string GetCardID(string passWord)
        {
            string cardId = String.Empty;
            // This uses its own fixed port and rate, independent of PortName and _portCom, with
            // DTR and RTS raised, and closes the port before returning.
            SerialPort port = new System.IO.Ports.SerialPort("COM4", 9600);
            port.DtrEnable = true;
            port.RtsEnable = true;
            port.Open();

            var cmd = new byte[]{   
                1, 15, 18, 0, 19, 0, 20, 67, 21, 64, 22, 16, 23, 132, 24, 85, 25, 77, 36,38, 38, 64, 39, 244, 40, 63, 41,17, 1, 12, 10, 128, 9, 38, 138, 13, 135, 134, 138, 137, 137, 10, 128, 9, 147, 9, 32, 13, 128, 134, 138, 137, 137, 137, 137, 137
            };
            port.Write(cmd, 0, cmd.Length);
            System.Threading.Thread.Sleep(100);
            int len = port.BytesToRead;
            byte[] bufRead = new byte[len];
            port.Read(bufRead, 0, len);

            // Only a reply of exactly 34 bytes yields an ID; any other length returns the empty
            // string.
            if (bufRead.Length == 34)
            {
                // Each 16 * 16 is 256, so bytes 32, 31, 30 and 29 form a big-endian 32-bit value
                // written in decimal. For example, bytes 1, 2, 3, 4 give 16777216 + 131072 + 768 +
                // 4 = 16909060. The Int64 on byte 32 keeps values of 128 or more from overflowing
                // int.
                cardId = (Convert.ToInt64(bufRead[32].ToString()) * 16 * 16 * 16 * 16 * 16 * 16 +
                             Convert.ToInt32(bufRead[31].ToString()) * 16 * 16 * 16 * 16 +
                             Convert.ToInt32(bufRead[30].ToString()) * 16 * 16 +
                             Convert.ToInt32(bufRead[29].ToString())).ToString();
            }
            port.Close();
            return cardId;
        }
    }

}
