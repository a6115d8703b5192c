/*
 * Polls a weighing scale over the serial port held in the base class's _portCom. GetData sends a
 * two-byte request, waits 120 ms, reads whatever has arrived and takes the newest framed reply.
 * Status characters in that frame decide whether the reading is rejected before the weight digits
 * are parsed.
 */
using System.Text.RegularExpressions;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 顶豪-DH15B及其它通讯秤
    /// </summary>
    public class ACS_FB_KVI : BalanceBase
    {
        private Regex reg3Value;
        private byte[] outbyte;

        public override string GetName()
        {
            return "顶豪-DH15B通讯秤";
        }

        public ACS_FB_KVI()
        {
            // A frame is 15 characters: bytes 1 and 2, eleven payload characters (index 2 to 12 of
            // the match), then bytes 3 and 4; '.' does not match a newline, so a payload holding
            // one is not recognized.
            reg3Value = new Regex(@"\u0001\u0002.{11}\u0003\u0004");
            //重量+校验字符
            outbyte = new byte[] { 5, 0x11 };
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            _portCom.Write(outbyte, 0, outbyte.Length);
            // ReadExisting returns only what is already buffered, so a reply arriving later than
            // 120 ms is missed and the call reports no data.
            System.Threading.Thread.Sleep(120);
            string retstring = _portCom.ReadExisting();
            MatchCollection mc = reg3Value.Matches(retstring);
            if (mc.Count > 0)
            {
                // Several frames can pile up in the buffer; the last match is the most recent
                // reading.
                string mv = mc[mc.Count - 1].Value;
                
                //欠载
                if (mv[3] == '-')
                {
                    retmsg = "欠载";
                    return false;
                }
                else if (mv[2] == 'S')
                {
                    retmsg = "重量稳定";//稳定重量
                }
                else if (mv[2] == 'F')
                {
                    retmsg = "过载";//过载
                    return false;
                }
                // Index 3 is checked first, so a '-' there rejects the frame whatever index 2
                // holds. Any status other than 'S' or 'F' leaves retmsg empty and still parses
                // characters 4 to 9, e.g. "001.25" gives 1.25 under a culture using '.' as the
                // decimal separator.
                mv = mv.Substring(4, 6);
                if (!decimal.TryParse(mv, out decValue))
                {
                    retmsg = "未取到数据";
                    return false;
                }
                else
                    return true;
            }
            else
            {
                retmsg = "未取到数据";
                return false;
            }
        }
    }
}
