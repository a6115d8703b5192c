/*
 * Reads the serial buffer up to three times, waiting ResponseTime before each read, and keeps
 * adding everything received to one buffer. It looks for frames of the form '@' plus one
 * character, a carriage return, a number, and a carriage return. Only the newest frame is
 * examined: "@B" marks the value stable, and if that tag is absent it tries "@A", then "@C", then
 * any frame. The number inside the chosen frame becomes the weight. If no frame is found, text
 * containing "OF" or "UF" fails at once with that code as retmsg. The working state lives in
 * instance fields that every call resets, so concurrent calls on one instance would share them.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 寺冈DIGI-781收银称
    /// 描述：使用动态头文件调用
    /// </summary>
    public class DS781DIGI : Base.BalanceBase
    {
        public DS781DIGI()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "寺岗DS-781 DIGI";
        }

        private readonly Regex ckeckReg = new Regex("(@@|@\\w)" + _r + "\\d+.\\d+" + _r);
        private readonly Regex getRealValueReg = new Regex("@B" + _r + "\\d+.\\d+" + _r);
        private readonly Regex getMutativeValueReg = new Regex("@A" + _r + "\\d+.\\d+" + _r);
        private readonly Regex getEmptyValueReg = new Regex("@C" + _r + "\\d+.\\d+" + _r);
        /// <summary>
        /// This has the same pattern as ckeckReg and serves as the last fallback when none of the
        /// tagged patterns matches.
        /// </summary>
        private readonly Regex getOtherValueReg=new Regex("(@@|@\\w)" + _r + "\\d+.\\d+" + _r);
        /// <summary>
        /// The unescaped '.' matches any single character, so this accepts two digit runs joined by
        /// one character, and decimal.TryParse makes the final decision.
        /// </summary>
        private readonly Regex ValueReg = new Regex(@"\d+.\d+");
        private readonly Regex checkOweReg=new Regex("UF");
        private readonly Regex checkOverloadReg=new Regex("OF");
        private Match _match;
        /// <summary>
        /// _r is static, so it is set before the instance Regex fields that concatenate it are
        /// built.
        /// </summary>
        private static String _r = ('\r').ToString();
        private System.Text.StringBuilder getvalue;
        private string tempStr;
        private int num;
        private byte[] dc;
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="decValue">当前值</param>
        /// <param name="retmsg">返回信息</param>
        /// <param name="durableFlag">称的数值是否稳定</param>
        /// <returns>成功或否</returns>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValue = 0m;
            retmsg = "未取到数据";
            getvalue = new System.Text.StringBuilder();
            tempStr = string.Empty;
            _match = null;
            num = 3;
            do
            {
                Thread.Sleep(ResponseTime);
                // Because each read is appended, a frame split across two reads can still match on
                // a later pass.
                getvalue.Append(_portCom.ReadExisting());
                dc = System.Text.Encoding.ASCII.GetBytes(getvalue.ToString());
                if (getvalue.Length > 0)
                {
                    tempStr = getvalue.ToString();
                    if (ckeckReg.IsMatch(tempStr))
                    {
                        // Example: "@A\r1.200\r@B\r1.250\r" contains two frames. The last one,
                        // "@B\r1.250\r", is chosen, which gives 1.250 marked stable.
                        MatchCollection frames = ckeckReg.Matches(tempStr);
                        tempStr = frames[frames.Count - 1].Value;
                        _match = getRealValueReg.Match(tempStr);
                        if (_match.Success)
                            durableFlag = true;
                        else
                        {
                            _match = getMutativeValueReg.Match(tempStr);
                            if (!_match.Success)
                            {
                                _match = getEmptyValueReg.Match(tempStr);
                                if (!_match.Success)
                                {
                                    _match = getOtherValueReg.Match(tempStr);
                                }
                            }
                        }
                        if (_match.Success)
                        {
                            tempStr = ValueReg.Match(_match.Value).Value;
                            // If the number does not parse, the loop goes on to another pass with
                            // more buffered data.
                            if (decimal.TryParse(tempStr, out decValue))
                            {
                                retmsg = "";
                                return true;
                            }

                        }
                    }
                    else
                    {
                        // "OF" is checked before "UF", so text containing both reports "OF".
                        if (checkOverloadReg.IsMatch(tempStr))
                        {
                            retmsg = "OF";
                            return false;
                        }
                        if (checkOweReg.IsMatch(tempStr))
                        {
                            retmsg = "UF";
                            return false;
                        }
                    }
                }
                num--;
            } while (num > 0);
            // After three passes with no parsable frame, the default no-data message set at the
            // start is still in retmsg.
            return false;
        }

    }
}
