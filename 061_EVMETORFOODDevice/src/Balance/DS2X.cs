/*
 * Reads a weight from the DS2X scale by sending a query command and parsing fields at fixed
 * positions in the reply line. SetWeight writes a fixed byte sequence to the port. Both methods
 * need Open to have been called first.
 */
using System.Text;

namespace EVMETOR.FOOD.Device.Balance
{
    public class DS2X : BalanceBase
    {
        public override string GetName()
        {
            return "顶尖(DS2X)";
        }

        public override bool SetWeight()
        {
            byte[] strArray = { 60, 84, 75, 62, 9 };
            _portCom.Write(strArray, 0, strArray.Length);
            return true;
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string strQ = "";

            byte[] x1 = { 1 };
            byte[] x4 = { 4 };

            // ReadLine blocks until the port's NewLine arrives or until the 5000 ms ReadTimeout
            // set in Open expires.
            _portCom.Write("#05\r");
            strQ = _portCom.ReadLine();

            // A reply starting with byte 1 is rejected.
            if (strQ.Length > 0 && strQ.Substring(0, 1) == System.Text.Encoding.ASCII.GetString(x1))
            {
                return false;
            }
            if (strQ.Length >= 10)
            {
                // Only replies longer than 15 characters with byte 4 at index 14 are parsed. All
                // other replies fall through to the timeout message.
                if (strQ.Length > 15 && strQ.Substring(14, 1) == System.Text.Encoding.ASCII.GetString(x4))
                {
                    if (strQ.Substring(0, 1) == "F")
                    {
                        retmsg = "重量溢出！" + strQ;
                        return false;
                    }

                    // The weight is the seven characters at indexes 3 through 9. Leading spaces
                    // are accepted by TryParse.
                    strQ = strQ.Substring(3, 7);

                    if (!decimal.TryParse(strQ, out decValue))
                    {
                        retmsg = "未知数据！" + strQ;
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            retmsg = "超时,未取到数据！";
            return false;
        }

    }
}
