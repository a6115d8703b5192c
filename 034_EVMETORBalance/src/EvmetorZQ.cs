/*
 * Reads a PC scale over the base class serial port by polling. GetPCScaleWeight writes one request
 * byte, waits SleepInterval, reads everything buffered and decodes the last frame that ends in kg.
 * SetZero and SetTare write fixed command bytes to the same port without reading a reply. Init
 * opens the port with PortName and BitRate. The printing, drawer, display and card calls do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO.Ports;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 中崎PC秤 
    /// </summary>
    public class EvmetorZQ : EvmetorBalanceBase
    {
        public EvmetorZQ()
        {
            SleepInterval = GetSleepInterval(200);//必须
        }
        public override string GetName()
        {
            return "中崎PC秤";
        }
        /// <summary>
        /// 称返回格式ASCII码：S003008kg0, 9个字节
        /// ASCII为83为稳定，68为不稳定;003008为3.008公斤,后面kg0为字符结束标志都一样
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData weightData = new EVMETORWeightData();
            try
            {
                decimal resultDecimal;
                resultDecimal = 0.0M;
                string tempStr = "";
                byte[] WNData = new byte[] { 0x11 };

                // With no open port, the newly created object is returned untouched, and its text
                // fields are not filled.
                if (_portCom == null) return weightData;
                _portCom.Write(WNData, 0, WNData.Length);
                // Only what is buffered after SleepInterval is read. Bytes that arrive later stay
                // in the port for the next poll.
                Thread.Sleep(SleepInterval);
                int int32 = _portCom.BytesToRead;
                byte[] ByteArray = new byte[int32];
                _portCom.Read(ByteArray, 0, int32);
                tempStr = Encoding.Default.GetString(ByteArray, 0, int32);

                // A reply of fewer than 15 characters counts as a failed read.
                if (tempStr.Length > 14)
                {
                    // LastIndexOf picks the newest frame when several are buffered. If kg is
                    // absent or has fewer than 7 characters before it, Substring throws and the
                    // catch reports the error.
                    int position = tempStr.LastIndexOf("kg");
                    // The 7 characters before the last "kg" are the status letter followed by the
                    // six digits. For example, "S003008kg0" gives "S003008".
                    tempStr = tempStr.Substring(position - 7, 7);//自右往左去7位
                    // Only S marks the reading as stable. Any other status letter leaves _isWD as
                    // constructed.
                    if (tempStr.Substring(0, 1) == "S")
                    {
                        weightData._isWD = true;
                    }
                    //最后末尾kg还有一位数据,标记该数据是否有效,应该为0
                    string scaleNumberStr = tempStr.Substring(1, 6);
                    // The six digits after the status letter are thousandths of a kilogram, so a
                    // frame like S003008 gives 3.008.
                    if (decimal.TryParse(scaleNumberStr, out resultDecimal))
                    {
                        // A weight of exactly zero sets _isLW, and tare is set to zero on this
                        // path.
                        weightData._net = resultDecimal / 1000M;
                        if (weightData._net == 0.0M)
                        {
                            weightData._isLW = true;//无重量，判断为皮重
                        }
                        weightData._trae = 0.0M;
                    }
                    else
                    {
                        // Digits that do not parse still count as success, with a zero weight.
                        weightData._net = 0.0M; ;
                        weightData._trae = 0.0M;
                    }
                    weightData._isSuecess = true;


                }
                else
                {
                    weightData._isSuecess = false;
                    weightData._net = 0.0M;
                    weightData._trae = 0.0M;
                    weightData._msg = "读取数据失败！";
                }
                weightData._netStr = weightData._net.ToString();
                weightData._traeStr = weightData._trae.ToString();

            }
            catch (Exception ex)
            {
                // _msg carries the exception text, and the weights keep whatever was assigned
                // before the failure.
                weightData._isSuecess = false;
                weightData._msg = ex.Message;
                weightData._netStr = weightData._net.ToString();
                weightData._traeStr = weightData._trae.ToString();
            }
            // On an exception, the returned data is marked unsuccessful and carries the error message.
            return weightData;
        }

        public override int SetZero()
        {
            // Writes the command bytes and returns 0 without reading a reply, so the result does
            // not reflect the scale's answer.
            byte[] WNData = new byte[] { 0x3C, 0x5A, 0x4B, 0x3E, 0x09 };   // <ZK>
            this._portCom.Write(WNData, 0, WNData.Length);
            return 0;
        }

        public override int SetTare()
        {
            // Works the same way as SetZero, but sends the tare command.
            byte[] WNData = new byte[] { 0x3C, 0x54, 0x4B, 0x3E, 0x09 }; // <TK>
            this._portCom.Write(WNData, 0, WNData.Length);
            return 0;
        }

        public override void Init()
        {
            // Opens PortName at BitRate with no parity, 8 data bits and 1 stop bit.
            Open(PortName, BitRate, 'N', 8, 1);
        }

        public override int ClearTare()
        {
            // No clear-tare command is sent to the scale; it returns 2.
            return 2;
        }

        public override void Print(List<EVMETORPrintString> listPrt)
        {
        }

        public override void CutPage()
        {
        }

        public override void OpenCashBox()
        {
        }

        public override void InitCustDisplay()
        {
        }

        public override void ClearCustDisplay()
        {

        }

        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
    }
}
