using System;
using System.IO.Ports;
using System.Threading;
namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 托利多 ACS-JJ（VIVA）
    /// 通讯方式   1：独立模式
    //2：无数据连续通讯
    //3：有数据连续通讯
    //默认 1：独立模式
    /// </summary>
    public class ACSJJ : BalanceBase
    {

        public override string GetName()
        {
            return "托利多ACS-JJ(VIVA)";
        }

        /// <summary>
        /// 置零
        /// </summary>
        public override bool SetWeight()
        {
            // Five fixed bytes make up the zero command; it is reported as successful without
            // waiting for any reply.
            byte[] outbyte = new byte[] { (byte)0x3C, (byte)0x54, (byte)0x4B, (byte)0x3E, (byte)0x09 };
            _portCom.Write(outbyte, 0, outbyte.Length);
            return true;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string readValue = "";

            //写取重量命令
            byte[] outbyte = new byte[] { (byte)0x57 };//w
            _portCom.Write(outbyte, 0, outbyte.Length);

            _portCom.DtrEnable = true;
            Thread.Sleep(300);
            readValue = _portCom.ReadExisting();
            // A short reply that ends with a carriage return returns true and keeps decValue at 0,
            // treating the scale as empty.
            if (readValue.Length < 8 && readValue.IndexOf('\r') > 0)
            {
                readValue = "0.00";
                return true;
            }
            if (readValue.Length >= 8 && readValue.IndexOf('\r') > 0)
            {
                // The seven characters after the first are taken, then the first two of those are
                // dropped, so five characters are parsed.
                readValue = readValue.Substring(1, 7);//去除单位   去除最后换行符
                if (!decimal.TryParse(readValue.Substring(2), out decValue))
                {
                    retmsg = "未知数据！" + readValue;
                    return false;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
