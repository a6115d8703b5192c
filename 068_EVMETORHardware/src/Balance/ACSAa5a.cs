/*
 * Reads one weight in request/response style. GetData writes a one-byte request, waits 900 ms and
 * then loops for up to 5 s on isgetdate. The DataReceived handler sets isgetdate after parsing the
 * reply accumulated in recvbuf. isbusy links the two sides: a chunk that cannot be parsed yet sets
 * it, the handler ignores events while it is set, and GetData logs and clears it so reading
 * resumes.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 大华 ACS-Aa-5a：计价秤串口
    /// </summary>
    public class ACSAa5a : BalanceBase
    {
        string retmsgs = "";
        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华15公斤计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValues = default(decimal);
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            // recvbuf is cleared only here, so leftovers from one call cannot join the next reply.
            recvbuf = "";

            decValue = default(decimal);
            retmsg = "";
            DateTime beginDt = DateTime.Now;
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                byte[] sendhz = new byte[1] { 0x50 };
                // A Write failure is not caught in this method; it reaches the caller after
                // finally detaches the handler.
                _portCom.Write(sendhz, 0, 1);
                Thread.Sleep(900);
                var d = DateTime.Now;
                while ((DateTime.Now - d).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                    // While isbusy is set the handler skips events and the bytes stay in the
                    // port's buffer. The next event after this reset reads them all at once.
                    if (isbusy)
                    {
                        BalanceFatory.WriteBalanceLog(string.Format("【#3.1】超时,未取到数据！"));
                        isbusy = false;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        private decimal decValues;
        private volatile bool isgetdate;
        private bool isbusy;
        private string recvbuf = "";
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (isbusy)
                {
                    return;
                }

                recvbuf += _portCom.ReadExisting();
                string str = recvbuf;
                byte[] sendhz = new byte[2] { 0x0a, 0x0d };
                // The buffer must contain LF CR. The catch handles a substring that runs past the
                // end.
                if (str.Length >= 7 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) >= 0 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) <= str.Length - 3)
                {
                    str = str.Substring(str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) + 2, 5);

                    // Example: recvbuf "AB\n\r01234" gives the slice "01234", which becomes 1.234
                    // after the division.
                    if (!decimal.TryParse(str, out decValues))
                    {
                        retmsgs = "未知数据！" + str;
                        isgetdate = false;
                        return;
                    }
                    decValues /= 1000;
                    isgetdate = true;
                    return;
                }
                else
                {
                    isbusy = true;
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                // The catch zeroes the value and stores the exception text, which GetData returns
                // if no later chunk parses.
                decValues = 0;
                isgetdate = false;
                retmsgs = "称重过程中出现异常：" + ex.Message;
                BalanceFatory.WriteBalanceLog(string.Format("【#3】称重过程中出现异常，异常原因：{0}", ex.Message));
            }
        }




    }
}
