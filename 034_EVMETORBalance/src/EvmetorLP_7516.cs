/*
 * Reads a scale directly over the base class's serial port _portCom using one-character commands.
 * Init opens PortName at BitRate with no parity, 8 data bits and 1 stop bit. GetPCScaleWeight
 * sends 'R', waits SleepInterval, reads whatever bytes are buffered and parses fixed columns from
 * the longest CRLF-separated line. SetZero and SetTare clear both buffers and send 'Z' or 'T'.
 * Printing, display and card-reader members do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Data;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance
{
    class EvmetorLP_7516 : EvmetorBalanceBase
    {
        public EvmetorLP_7516()
        {
            SleepInterval = GetSleepInterval(100);
        }
        #region 电子秤
        public override string GetName() { return "朗科LP7516"; }
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData wd = new EVMETORWeightData();
            wd._isSuecess = true;

            this._portCom.Write(new[] { 'R' }, 0, 1);//发送称重
            Thread.Sleep(SleepInterval);
            string data = string.Empty;
            // Only bytes already buffered after the sleep are read; a reply still arriving stays
            // in the buffer for a later call.
            var size = this._portCom.BytesToRead;
            var ary = new byte[size];
            _portCom.Read(ary, 0, size);
            data = Encoding.Default.GetString(ary, 0, size);
            if (string.IsNullOrWhiteSpace(data))
            {
                wd._isSuecess = false;
                wd.strLong = string.Format("data:{0}", data);
                wd._msg = "超时,未取到数据！";
                return wd;
            }
            if (data.Length < 10)
            {
                wd._isSuecess = false;
                wd.strLong = string.Format("data:{0}", data);
                wd._msg = "数据格式不正确！";
                return wd;
            }
            // Several frames can arrive in one read, so the longest line is chosen.
            // OrderByDescending is stable, so the earliest of equally long lines wins.
            var max = data.Split(new[] { "\r\n" }, StringSplitOptions.None).OrderByDescending(s => s.Length).First();
            // At most two leading digits are skipped, and the last character read is at index+13,
            // so 16 characters cover the worst case of index 2.
            if (max.Length < 16)
            {
                wd._isSuecess = false;
                return wd;
            }
            // index skips one or two leading digits: "1S..." gives 1, "12..." gives 2, and a
            // non-digit first character gives 0.
            int index = 0;
            string num = max.Substring(0, 1);
            int chk = 0;
            if (int.TryParse(num, out chk))
            {
                index = 1;
                if (int.TryParse(max.Substring(0, 2), out chk))
                {
                    index = 2;
                }
            }
            if (max.Substring(index, 2).ToUpper() == "ST") wd._isWD = true; //稳定
            string mode = max.Substring(index + 3, 2);
            // The weight is the sign character at index+6 followed by the next seven characters,
            // trimmed. For "ST,GS,+  1.250kg", index is 0, _isWD becomes true and wt is "+1.250",
            // which parses to 1.250.
            string wt = max.Substring(index + 6, 1) + max.Substring(index + 7, 7).Trim();
            decimal netLoadWeight;
            netLoadWeight = 0;
            if (!decimal.TryParse(wt, out netLoadWeight)) wd._isSuecess = false;
            wd._net = netLoadWeight;
            wd._netStr = wd._net.ToString();
            wd._traeStr = wd._trae.ToString();
            wd.strLong = string.Format("data:{0},净重：{1},稳定：{2}", max, wd._net, wd._isWD);
            return wd;
        }
        public override int SetZero()
        {
            int val = 0;
            try
            {
                if (this._portCom != null)
                {
                    // Discarding input drops any unread reply, so the next 'R' poll reads only
                    // newer data. When _portCom is null nothing is sent but 0 is still returned; 1
                    // comes only from an exception.
                    this._portCom.DiscardInBuffer();
                    this._portCom.DiscardOutBuffer();
                    this._portCom.Write(new[] { 'Z' }, 0, 1);//发送归零 
                }
                val = 0;
            }
            catch
            {
                val = 1;
            }
            return val;
        }
        public override int SetTare()
        {
            int val = 0;
            try
            {
                if (this._portCom != null)
                {
                    this._portCom.DiscardInBuffer();
                    this._portCom.DiscardOutBuffer();
                    this._portCom.Write(new[] { 'T' }, 0, 1);//发送去皮 
                }
                val = 0;
            }
            catch
            {
                val = 1;
            }
            return val;
        }
        public override int ClearTare()
        {
            return 2;
        }

        #endregion
        #region 收据打印

        public override void Print(List<EVMETORPrintString> listPrt)
        {

        }
        public override void CutPage()
        {

        }
        public override void OpenCashBox()
        {

        }
        public override void Init()
        {
            base.Open(PortName, BitRate, 'N', 8, 1);
        }
        #endregion

        #region 顾客显示屏
        public override void InitCustDisplay()
        {

        }
        public override void ClearCustDisplay()
        {

        }
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }
        #endregion

        #region 读卡器
        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
        #endregion

    }
}
