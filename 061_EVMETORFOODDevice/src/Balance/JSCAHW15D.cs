/*
 * Reads a weight from text the scale has pushed onto the serial port. ListenData waits briefly,
 * takes everything buffered and rejects text with certain markers. It then prefers the last
 * "ST,GS," record over the last "US,GS," record and parses that record's number. GetData reports
 * success only for the first kind.
 */
using System.Text.RegularExpressions;

namespace EVMETOR.FOOD.Device.Balance
{
    public class JSCAHW15D:BalanceBase
    {
        private Regex regRealValue = new Regex(@"ST,GS,\s*\d+.\d+,");
        private Regex regMutativeValue = new Regex(@"US,GS,\s*\d+.\d+,");
        private Regex regValue = new Regex(@"\d+.\d+");
        private Regex regGJ_Per_TJData = new Regex(@"%|tj|hj");
        private Regex regOwe = new Regex(@"-");

        private bool success = false;
        public override string GetName()
        {
            return "台衡JSC-AHW-15-D";
        }

        public override void ListenData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0;
            retmsg = "";
            var ss = "";

            System.Threading.Thread.Sleep(100);
            ss = _portCom.ReadExisting();
            if (string.IsNullOrEmpty(ss))
            {
                retmsg = "未取到数据";
                return;
            }

            // Any "%", "tj" or "hj" anywhere in the buffer rejects the whole read, even when a
            // valid record is also present.
            if (regGJ_Per_TJData.IsMatch(ss))
            {   
                retmsg = "未知数据！";
                return;
            }

            // Any minus sign also rejects the read, so negative weights come back only as a
            // message with decValue 0.
            if (regOwe.IsMatch(ss))
            {
                retmsg = "负载";
                return;
            }

            var row = string.Empty;
            // With several records buffered the last one wins: "ST,GS, 1.200,ST,GS, 1.250," gives
            // 1.250. Only an ST record sets durableFlag.
            var mats = regRealValue.Matches(ss);
            if (mats != null && mats.Count > 0)
            {
                row = mats[mats.Count - 1].Value;
                durableFlag = true;
            }
            else
            {
                var mats2 = regMutativeValue.Matches(ss);
                if (mats2 != null && mats2.Count > 0)
                {
                    row = mats2[mats2.Count - 1].Value;
                }
            }
            if (!string.IsNullOrEmpty(row))
            {
                var mat = regValue.Match(row);
                if (mat.Success && decimal.TryParse(mat.Value, out decValue))
                {
                    return;
                }
            }

            // Reached when no record matched or its number failed to parse; durableFlag is cleared
            // in case an ST record had set it.
            durableFlag = false;
            retmsg = "未知数据！";
        }

        /// <summary>
        /// decValue may still be filled from a US record while this returns false.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            var durableFlag = true; 
            this.ListenData(ref decValue, ref retmsg, ref durableFlag );
            success = durableFlag;
            return success;
        }
    }
}
