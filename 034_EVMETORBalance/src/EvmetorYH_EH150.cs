/*
 * Reads weights from an EH150 PC scale over a serial port and drives a receipt printer and cash
 * drawer on LPT1. Init calls Open with the port settings, and GetPCScaleWeight reads from
 * _portCom: it waits, takes whatever bytes are buffered, and parses a fixed slice as a number
 * divided by 1000. SetZero and SetTare each write one command character to _portCom. Print and
 * OpenCashBox each open LPT1, write raw bytes and close it again. Cutting, tare clearing, the
 * customer display and card reading do nothing or return fixed values.
 */
using EVMETOR.Hardware.Device;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.Balance
{
    class EvmetorYH_EH150 : EvmetorBalanceBase
    {
        /// <summary>
        /// 易衡EH150
        /// </summary>
        public EvmetorYH_EH150()
        {
            SleepInterval = GetSleepInterval(500);//设置休眠时间，一台电脑读取不出现问题，但是换到另一台电脑上就报，没有取到值，故设置休眠时间，等待读值
        }

        public override string GetName()
        {
            return "易衡EH150 PC称";
        }

        /// <summary>
        /// 连续发送（这种方式最简单，使用最为广泛）
        /// 秤在收到上位机请求后，连续向上位机发送数据。当上位机收到退出命令后停止发送。
        /// 上位机格式（COM1，COM2，9600，无校验，8位数据位,1位停止位）
        ///秤格式
        /// 低-------->高   ASCII
        /// ST,GS       ,+    0.033kg          <cr><lf>
        /// 0            1   2      4          10  14 15
        /// 实际是第三位到第七位为重量
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData wt = new EVMETORWeightData();
            decimal wet = 0.000M;
            string strKgWe = "";
            System.Threading.Thread.Sleep(SleepInterval);//延迟一下，不然取值不对
            // Nothing here blocks waiting for data: only bytes that arrived during the sleep are
            // read, and an empty buffer falls through to the timeout branch.
            int bytes = _portCom.BytesToRead;
            byte[] buffer = new byte[bytes];
            _portCom.Read(buffer, 0, bytes);
            strKgWe = System.Text.Encoding.Default.GetString(buffer, 0, bytes);

            // Both checks must pass: at least 7 characters, so that Substring(2, 5) cannot
            // overrun, and a carriage return somewhere after the first character.
            if (strKgWe.Length >= 7 && strKgWe.IndexOf('\r') > 0)
            {
                // Takes the characters at positions 2 to 6. For example, "00033" there gives wet =
                // 33 and _net = 0.033.
                strKgWe = strKgWe.Substring(2, 5);
                if (!decimal.TryParse(strKgWe, out wet))
                {
                    // TryParse leaves wet at 0 on failure, so _net below is always 0 in this
                    // branch, and _isWD keeps its default.
                    wt._isSuecess = false;
                    wt._msg = "未知数据！" + strKgWe;
                    wt._net = wet / 1000;
                    wt._trae = 0.0M;
                }
                else
                {
                    wt._net = wet / 1000;
                    wt._trae = 0.0M;
                    wt._isSuecess = true;
                    wt._isWD = true;
                }
            }
            else
            {
                wt._isSuecess = false;
                wt._net = 0.0M;
                wt._trae = 0.0M;
                wt._msg = "超时,未取到数据！";
            }
            // The string forms are filled on every path, including failures, so callers can always
            // display them.
            wt._netStr = wt._net.ToString();
            wt._traeStr = wt._trae.ToString();
            return wt;
        }

        /// <summary>
        /// 命令模式
        /// 上位机发送‘Z’字节清零秤显示重量。
        /// </summary>
        /// <returns></returns>
        public override int SetZero()
        {
            int intFlag = 0;
            try
            {
                if (_portCom != null)
                {
                    char[] cArr = { 'Z' };
                    _portCom.Write(cArr, 0, 1);
                }
                // 0 is also returned when _portCom is null, because nothing is written. Only an
                // exception from Write yields 1.
                intFlag = 0;//成功
            }
            catch
            {
                intFlag = 1;//发送失败
            }
            return intFlag;
        }

        /// <summary>
        /// 命令模式
        /// 上位机发送‘T’字节置去皮点。
        /// </summary>
        /// <returns></returns>

        public override int SetTare()
        {
            int intFlag = 0;
            try
            {
                if (_portCom != null)
                {
                    char[] cArr = { 'T' };
                    _portCom.Write(cArr, 0, 1);
                }
                intFlag = 0;//成功
            }
            catch
            {
                intFlag = 1;//发送失败
            }
            return intFlag;
        }

        /// <summary>
        /// EH150没有请皮功能
        /// </summary>
        /// <returns></returns>
        public override int ClearTare()
        {
            // Always 2, a value distinct from the 0 and 1 that SetZero and SetTare return.
            return 2;
        }

        /// <summary>
        /// 小票打印
        /// </summary>
        /// <param name="listPrt"></param>
        public override void Print(List<EVMETORPrintString> listPrt)
        {
            PortLpt lpt = new PortLpt();
            // If LPT1 cannot be opened, the receipt is dropped silently, whereas OpenCashBox
            // throws in the same case.
            if (!lpt.Open("LPT1")) return;
            try
            {
            foreach (EVMETORPrintString prt in listPrt)
            {
                string printStr = prt.PrtSrt + "\n";
                // Large lines are trimmed, and the normal size and alignment are restored after
                // each one, so the next line prints in default style. Normal lines are sent
                // untrimmed.
                if (prt.IsBigSize)
                {
                    lpt.Write(new byte[] { 0x1d, 0x21, 0x10 });  //放大
                    lpt.Write(new byte[] { 0x1B, 0x61, 49 });    //居中
                    lpt.Write(System.Text.Encoding.Default.GetBytes(prt.PrtSrt.Trim() + "\n"));
                    lpt.Write(new byte[] { 0x1d, 0x21, 0x00 });  //默认                
                    lpt.Write(new byte[] { 0x1B, 0x61, 48 });    //恢复默认     
                }
                else
                {
                    lpt.Write(System.Text.Encoding.Default.GetBytes(printStr));
                }
            }
            }
            finally
            {
                // The port is closed even if a write throws, and the exception still reaches the
                // caller.
                lpt.Close();
            }
        }
        /// <summary>
        /// 切纸
        /// </summary>
        public override void CutPage()
        {
            //压根没有切纸动作
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        public override void OpenCashBox()
        {
            byte[] cmdopenbox = null;
            cmdopenbox = new byte[] { 0x1B, 0x70, 0x00, 0x50, 0xF0 };

            PortLpt lpt = new PortLpt();
            if (!lpt.Open("LPT1")) 
                throw new Exception("开钱箱失败！"); 

            try
            {
                lpt.Write(cmdopenbox);
            }
            finally
            {
                lpt.Close();
            }
        }

        public override void Init()
        {
            // Passes 'N', 8 and 1, matching the no-parity, 8 data bit, 1 stop bit format given in
            // the GetPCScaleWeight summary. Init must run before any reads or commands.
            Open(PortName, BitRate, 'N', 8, 1);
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
            // No card reader is supported; callers always receive an empty string.
            return string.Empty;
        }
    }
}
