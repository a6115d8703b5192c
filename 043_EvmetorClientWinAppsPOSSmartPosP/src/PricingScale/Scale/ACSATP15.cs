/*
 * Reads a weight from whatever the scale has already sent. GetData waits ResponseTime and takes
 * everything in the port buffer at once; it writes no request and subscribes to no events. It
 * classifies the text by pattern: a minus sign anywhere means underload. Otherwise the last stable
 * frame wins, and the last moving frame is used only when no stable frame exists, with durableFlag
 * telling the two apart. In both cases the first run of digits in the chosen frame is divided by
 * 1000.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 台衡ACS-ATP-15
    /// </summary>
    public class ACSATP15 : BalanceBase
    {
        /// <summary>
        /// 7	稳定显示规则：ST+重量（3分隔符）+重量值+公斤+校验和(以上内容为ASCII，含空格)+回车换行符
        /// </summary>
        private Regex regRealValue = new Regex("ST\\s*\\d+kg");
        /// <summary>
        /// 6	动态显示规则：US+重量（3分隔符）+重量值+公斤+校验和(以上内容为ASCII，含空格)+回车换行符
        /// </summary>
        private Regex regMutativeValue = new Regex("US\\s*\\d+kg");
        /// <summary>
        /// Applied to a frame that has already matched, so it picks the first digit run inside it,
        /// such as "01250" from "ST 01250kg".
        /// </summary>
        private Regex regValue = new Regex("\\d+");
        /// <summary>
        /// 欠载
        /// </summary>
        private Regex regOwe = new Regex("-");

        public ACSATP15() { }

        public override string GetName()
        {
            return "台衡ACS-ATP-15";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            var ret = false;
            try
            {
                decValue = default;/*返回值*/
                retmsg = string.Empty;/*返回描述*/
                durableFlag = false;/*稳定性*/
                // No request is written; the wait only lets the scale's output collect in the port
                // buffer.
                Thread.Sleep(ResponseTime);
                // A closed port returns false with an empty retmsg.
                if (!_portCom.IsOpen) return false;
                // Reads everything buffered so far, so older frames come back together with the
                // newest one; this is why the last match is taken.
                string strValues = _portCom.ReadExisting();
                if (!string.IsNullOrEmpty(strValues))
                {
                    // Checked before any frame parsing, so a single minus sign anywhere in the
                    // read, even in an older frame, makes the whole call fail.
                    if (regOwe.IsMatch(strValues))
                        retmsg = "欠载";
                    else
                    {
                        var _list = regRealValue.Matches(strValues);
                        Match match;
                        if (_list != null && _list.Count > 0)
                        {
                            // The last match is the most recent stable frame in this read.
                            match = regValue.Match(_list[_list.Count - 1].Value);
                            // If the digits fail to parse, ret stays false and retmsg stays empty.
                            if (match.Success && decimal.TryParse(match.Value, out decValue))
                            {
                                // "01250" parses to 1250 and becomes 1.250.
                                decValue = decValue / 1000.00M;
                                durableFlag = true;
                                ret = true;
                            }
                        }
                        else
                        {
                            // Moving frames are tried only when the read has no stable frame at
                            // all.
                            _list = regMutativeValue.Matches(strValues);
                            if (_list != null && _list.Count > 0)
                            {
                                match = regValue.Match(_list[_list.Count - 1].Value);
                                if (match.Success && decimal.TryParse(match.Value, out decValue))
                                {
                                    decValue = decValue / 1000.00M;
                                    // A moving weight still returns true; callers must check
                                    // durableFlag to know whether the reading has settled.
                                    durableFlag = false;
                                    ret = true;
                                }
                            }
                            else
                            {
                                durableFlag = false;
                                // Text with neither kind of frame, such as a partial line, is
                                // reported as unknown.
                                retmsg = "未知数据";
                            }
                        }
                    }
                }
                else
                    retmsg = "未取到数据";
            }
            catch (Exception ex)
            {
                // Logged, then reported as failure together with whatever retmsg was set before
                // the exception.
                GLog.Instance.WriteLog("取重数据 ACSATP15.GetData出错：" + ex.ToString(), GLogEnum.Error);
                return ret;
            }
            finally { }
            return ret;
        }
    }
}
