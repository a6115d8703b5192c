/*
 * Talks to a touch-screen scale over the base class's serial port using text commands: one command
 * tares, and another requests a reading whose 21-character reply carries the weight at a fixed
 * position.
 */
namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 鸿宝丰触摸屏电子称
    /// </summary>
    public class HBFH : BalanceBase
    {
        public override string GetName()
        {
            return "鸿宝丰触摸秤";
        }

        public override bool SetWeight()
        {
            //去除皮重
            _portCom.Write("\nTtH\r\nTtH\r");
            return true;
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // The outputs are reset first, so a failed read leaves 0 in decValue together with a
            // message.
            decValue = 0;
            retmsg = "";
            string weightValue = "";

            // Reads until 21 characters arrive or the port's read timeout passes; a reply of
            // another length is reported as a timeout.
            _portCom.Write("\nKk6\r\nKk6\r");
            try
            {
                while (weightValue.Length < 21)
                {
                    weightValue += (char)_portCom.ReadChar();
                }
            }
            catch (System.TimeoutException)
            {
            }
            if (weightValue.Length == 21)
            {
                // Takes the seven characters at indices 2 to 8; if they are "0012.50" the result
                // is 12.50, and unparseable text returns false with that text in retmsg.
                weightValue = weightValue.Substring(2, 7);
                if (!decimal.TryParse(weightValue, out decValue))
                {
                    retmsg = "未知数据！" + weightValue;
                    return false;
                }

                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
