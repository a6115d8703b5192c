/*
 * Reads one weight from a serial scale by writing a one-byte request and waiting for the port's
 * DataReceived handler to parse the reply. GetData resets the shared fields and attaches the
 * handler. It then writes the request and, after a 900 ms pause, checks isgetdate every 50 ms. The
 * handler appends each chunk to bufs and sets decValues and isgetdate once a complete value is
 * present. The handler is detached in finally, so it only listens during one call.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 大华 ACS-15-Ab
    /// </summary>
    public class ACS15Ab : BalanceBase
    {
        string retmsgs = "";

        public override string GetName()
        {
            return "大华ACS-15A-b";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // These fields are cleared on every call so that a message or partial buffer from an
            // earlier call cannot mix into this reply.
            decValues = default(decimal);
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            bufs = "";

            decValue = default(decimal);
            retmsg = "";
            DateTime beginDt = DateTime.Now;
            byte[] sendhz = new byte[1] { 0x50 };
            // The handler is attached before the request is written, so a quick reply is not
            // missed.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(sendhz, 0, 1);
                // The 900 ms pause plus the 5 s loop mean a call that never gets a value takes
                // about 5.9 s before returning false.
                Thread.Sleep(900);
                var d = DateTime.Now;
                while ((DateTime.Now - d).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                    Thread.Sleep(50);
                }
                // On timeout the caller gets the last message the handler left. That is the
                // timeout text if data arrived but never formed a value, or the unknown-data or
                // parse-error text. It is empty if nothing arrived.
                retmsg = retmsgs;
                return false;
            }
            catch (Exception ex)
            {
                Config.Log(string.Format("ACS15Ab GetData 出错:{0}", ex.ToString()));
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        private decimal decValues;
        private bool isgetdate;
        private bool isbusy;
        private string bufs = "";
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            try
            {
                // bufs grows across events, so a reply split over several chunks is parsed once
                // all of it is there. If a chunk makes the five-character slice run past the end,
                // the catch below handles it and the next chunk tries again.
                bufs += _portCom.ReadExisting();
                string str = bufs;
                Config.Log(string.Format("ACS15Ab ReadExisting 原始数据 :{0}", str));
                byte[] sendhz = new byte[2] { 0x0a, 0x0d };

                if (str.Length >= 7 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz))>=0 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) <= str.Length-3)
                {
                    //重量应该是从 回车换行之后 截取 
                    str = str.Substring(str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) + 2, 5);
                    // On failure decValues becomes 0 and isgetdate stays false, so GetData keeps
                    // waiting and returns this message unless a later event replaces it.
                    if (!decimal.TryParse(str, out decValues))
                    {
                        retmsgs = "未知数据！" + str;
                        isgetdate = false;
                        return;
                    }
                    decValues /= 1000;
                    isgetdate = true;
                    Config.Log(string.Format("ACS15Ab ReadExisting 解析后数据:{0}", decValues.ToString()));
                    return;
                }
                else
                {
                    isbusy = false;
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                Config.Log(string.Format("ACS15Ab DataReceived 出错:{0}", ex.ToString()));
                isbusy = false;
                retmsgs = "数据解析出错！";
            }
        }

    }
}
