/*
 * Turns finished dishes and table events into spoken Chinese prompts and plays them from a single
 * process-wide instance. AddCallNum and AddTableVoiceData build the phrases, turning digit runs
 * into Chinese numerals through StringNumToChinese, NumberToChinese and SectionToChinese, or digit
 * by digit through SingleNumToChinese, and push them onto concurrent queues, while AddPosFunction
 * queues click statistics. A one-second timer drains at most one item from each queue per tick in
 * RunCallNum, and dish calls are further spaced by the configured call interval. SetTimer must run
 * before the timer does anything and before AddCallNum or AddTableVoiceData, because all of them
 * read the stored SecondScreenSetData.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PosFuncClickStatistics;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.MakeOut
{
    /// <summary>
    /// 第二屏幕--出品叫号--代理方法
    /// </summary>
    public class CallNumProxy
    {
        /// <summary>
        /// 中文数字数组化
        /// </summary>
        public string[] chnNumChar = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>
        /// 数字数字数组化
        /// </summary>
        public static string[] numChar = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        /// <summary>
        /// 中文单位节化
        /// </summary>
        public string[] chnUnitSection = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 中文单位化
        /// </summary>
        public string[] chnUnitChar = { "", "十", "百", "千" };

        /// <summary>
        /// 数字转换
        /// </summary>
        public Dictionary<string, string> NumToChineseDic = new Dictionary<string, string>();

        /// <summary>
        /// 中文转换
        /// </summary>
        public Dictionary<string, string> ChineseToNumDic = new Dictionary<string, string>();

        /// <summary>
        /// 日志对象
        /// </summary>
        private readonly GLog _gLog = GLog.Instance;

        /// <summary>
        /// 叫号队列
        /// </summary>
        private ConcurrentQueue<string> _callNumQueue = new ConcurrentQueue<string>();

        /// <summary>
        /// 桌台叫号队列
        /// </summary>
        private ConcurrentQueue<string> _tableVoiceQueue = new ConcurrentQueue<string>();

        /// <summary>
        /// 功能点击统计队列
        /// </summary>
        private ConcurrentQueue<PosFunction> _posFunctionQueue = new ConcurrentQueue<PosFunction>();

        /// <summary>
        /// 功能点击统计Proxy
        /// </summary>
        private PosFuncClickStatisticsProxy _posFuncProxy = new PosFuncClickStatisticsProxy();

        /// <summary>
        /// 定时器
        /// </summary>
        Timer _timers = new Timer();

        /// <summary>
        /// 第二屏幕设置员数据
        /// </summary>
        private SecondScreenSetData _secondScreenSetData;

        /// <summary>
        /// 上次叫号时间
        /// </summary>
        private DateTime _callTime = DateTime.Now;

        /// <summary>
        /// 是否写日志
        /// </summary>
        private bool isLog;

        /// <summary>
        /// SetTime
        /// </summary>
        /// <param name="secondScreenSetData">第二屏幕设置数据</param>
        public void SetTimer(SecondScreenSetData secondScreenSetData)
        {
            // The stored settings are read on every tick and by the Add methods, and the
            // constructor only configures the timer, so no queue is drained until this method has
            // started it.
            this._secondScreenSetData = secondScreenSetData;
            //设置间隔时间为1000毫秒（1秒）
            this._timers.Interval = 1000;
            //开始计时
            this._timers.Start();
        }

        /// <summary>
        /// The constructor is private, so the only instance is the one created by the Instance
        /// property.
        /// </summary>
        private CallNumProxy()
        {
            _timers.AutoReset = true;
            // This digit map is used by SingleNumToChinese for digit-by-digit reading.
            NumToChineseDic.Add("0", "零");
            NumToChineseDic.Add("1", "一");
            NumToChineseDic.Add("2", "二");
            NumToChineseDic.Add("3", "三");
            NumToChineseDic.Add("4", "四");
            NumToChineseDic.Add("5", "五");
            NumToChineseDic.Add("6", "六");
            NumToChineseDic.Add("7", "七");
            NumToChineseDic.Add("8", "八");
            NumToChineseDic.Add("9", "九");

            // ChineseToNumDic is built as the exact reverse of the map, for example "五" to "5", so
            // it must be filled after all ten digit entries exist.
            foreach (var item in NumToChineseDic)
            {
                ChineseToNumDic.Add(item.Value, item.Key);
            }

            //绑定回调事件
            this._timers.Elapsed += Timers_Elapsed;
        }

        /// <summary>
        /// 定时器执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timers_Elapsed(object sender, ElapsedEventArgs e)
        {
            //暂停
            this._timers.Stop();
            //业务处理

            RunCallNum();

            //开始
            this._timers.Start();
        }

        /// <summary>
        /// The lock object and the volatile instance field support the double-checked creation in
        /// Instance.
        /// </summary>
        private static readonly object _lockHelper = new object();
        private static volatile CallNumProxy _instance;

        public static CallNumProxy Instance
        {
            get
            {
                // The first check skips the lock once the instance exists.
                if (_instance == null)
                {
                    lock (_lockHelper)
                    {
                        // The second check inside the lock means two threads that both passed the
                        // first check still create only one instance.
                        if (_instance == null)
                        {
                            _instance = new CallNumProxy();
                        }
                    }
                }

                return _instance;
            }
        }


        /// <summary>
        /// This runs on a thread-pool thread for each tick, and Timers_Elapsed stops the timer
        /// around it so a long sound cannot let the next tick start a second run at the same time.
        /// </summary>
        private void RunCallNum()
        {
            try
            {
                var now = DateTime.Now;
                // Example: with CallInterval 3, a dish call plays only when more than 3000 ms have
                // passed since the last check that got through this gate, so with one-second ticks
                // at most one dish call plays about every four seconds.
                if ((now - _callTime).TotalMilliseconds > _secondScreenSetData.CallInterval * 1000)
                {
                    //出品叫号
                    if (_callNumQueue.Count > 0 && this._callNumQueue.TryDequeue(out string orderType))
                    {
                        SysTool.AwaitPlaySound(0, orderType);
                    }
                    // The time is reset even when the queue was empty, so a call queued after an
                    // idle spell can wait up to a full interval before it plays.
                    _callTime = now;
                }

                //桌台叫号
                if (_tableVoiceQueue.Count > 0 && _tableVoiceQueue.TryDequeue(out string voiceCall))
                {
                    // Table voice items ignore CallInterval and play one per tick.
                    SysTool.AwaitPlaySound(0, voiceCall);
                }

                //功能统计
                if (_posFunctionQueue.Count > 0 && _posFunctionQueue.TryDequeue(out PosFunction statistics))
                {
                    // The tenant and branch ids are read from the login data on each statistic, so
                    // a missing login surfaces in the outer catch.
                    var tenantId = (int)SysEnvironment.LoginData.OperatorData.TenantId;
                    var branchId = (int)SysEnvironment.LoginData.OperatorData.BranchId;
                    try
                    {
                        // The item is already dequeued, so a failed upload is dropped and not
                        // retried.
                        _posFuncProxy.InsertOrUpdateFuncStatistics(tenantId, branchId, statistics, "");
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the first failure is logged, because isLog is never reset and later
                // exceptions pass silently.
                if (!isLog)
                {
                    _gLog.WriteLog("[出品叫号异常]:" + ex, GLogEnum.Error);
                }

                isLog = true;
            }
        }

        /// <summary>
        /// 添加叫号数据
        /// </summary>
        /// <param name="callData"></param>
        public void AddCallNum(List<BaseOutData> callData)
        {
            // Nothing is queued unless both audio and automatic order calling are switched on.
            if (!_secondScreenSetData.IsOpenAudio || !_secondScreenSetData.IsOrderAutoCall)
            {
                return;
            }

            // This list removes duplicate phrases within one batch only, so the same phrase can
            // still be queued again by a later call.
            var obj = new List<string>();
            if (callData != null && callData.Count > 0)
            {
                foreach (var item in callData)
                {
                    var tableName = "";
                    // A positive AreaId means a table order and the table name is spoken,
                    // otherwise the pickup number is spoken.
                    if (((DishOutData)item).AreaId > 0)
                    {
                        tableName = ((DishOutData)item).TableName;
                        tableName = StringNumToChinese(tableName);
                        // Every "一" becomes "1" after conversion. Example: "A12" becomes "A一十二"
                        // and then "A1十二".
                        tableName = tableName.Replace("一", "1");
                    }
                    else
                    {
                        // Example: GetfoodNo "105" gives "105号" and then "一零五号", read digit by
                        // digit with any "#" removed.
                        tableName = ((DishOutData)item).GetfoodNo + "号";
                        tableName = SingleNumToChinese(tableName);
                    }

                    tableName = "请" + tableName + "取餐";
                    if (!obj.Contains(tableName))
                    {
                        obj.Add(tableName);
                        // Each unique phrase is queued CallCount times, and a zero or negative
                        // count queues nothing.
                        for (int i = 0; i < _secondScreenSetData.CallCount; i++)
                        {
                            _callNumQueue.Enqueue(tableName);
                        }
                    }
                }

                // The log shows the whole queue, including items still pending from earlier
                // batches.
                GLog.Instance.WriteLog("叫号队列：" + JsonConvert.SerializeObject(_callNumQueue), GLogEnum.Info);
            }
        }

        /// <summary>
        /// 数字转换为中文
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public string StringNumToChinese(string str)
        {
            // The result starts as the input, so on any exception the input comes back unchanged.
            // A null input fails at str.Length, is logged, and null is returned.
            var result = str;
            try
            {
                var splitDataList = new List<string>();
                var numberList = numChar.ToList();
                // isStartConvert stays true until the current digit run has a nonzero digit, so
                // leading zeros are emitted as literal "0" characters. Example: "A007B" becomes
                // "A00七B".
                var isStartConvert = true;
                var tempStr = new StringBuilder();
                for (var i = 0; i < str.Length; i++)
                {
                    var chr = str[i].ToString();
                    if (numberList.Contains(chr))
                    {
                        if (chr != "0" && isStartConvert)
                        {
                            isStartConvert = false;
                            tempStr.Append(chr);
                        }
                        else if (!isStartConvert)
                        {
                            tempStr.Append(chr);
                        }
                        else
                        {
                            splitDataList.Add(chr);
                        }
                    }
                    else
                    {
                        var number = tempStr.ToString();
                        // Runs of up to 16 digits give at most four sections, which matches the
                        // last entry "万亿" of chnUnitSection. Longer runs are kept as plain digits.
                        if (number.Length > 0 && number.Length <= 16)
                        {
                            // The parse succeeds here because the buffer holds only ASCII digits,
                            // and 16 of them fit in a long.
                            long.TryParse(number, out long num);
                            var chnStr = NumberToChinese(num);
                            splitDataList.Add(chnStr);
                        }
                        else if (number.Length > 0)
                        {
                            splitDataList.Add(number);
                        }

                        // The non-digit character that ended the run is appended after the
                        // converted number, and the state is reset for the next run.
                        splitDataList.Add(chr); //非数字字符加进拆分数据中
                        isStartConvert = true;
                        tempStr.Clear();
                    }
                }

                // A digit run at the end of the string has no closing non-digit, so it is flushed
                // here with the same rules.
                var lastData = tempStr.ToString();
                if (lastData.Length > 0 && lastData.Length <= 16)
                {
                    long.TryParse(lastData, out long num);
                    var chnStr = NumberToChinese(num);
                    splitDataList.Add(chnStr);
                }
                else if (lastData.Length > 0)
                {
                    splitDataList.Add(lastData);
                }
                result = string.Join("", splitDataList);
            }
            catch (Exception ex)
            {
                _gLog.WriteLog("[数字转中文失败]:" + ex, GLogEnum.Error);
            }

            return result;
        }


        /// <summary>
        /// 阿拉伯数字转换为中文
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string NumberToChinese(long num)
        {
            // The result is built from the lowest four-digit section upward, and each section's
            // text and unit is prepended to what is already there.
            var chnStr = "";
            var unitPos = 0; //节化计数
            var needZero = false; //此位有数字则进一位
            // Zero needs its own return because the loop would produce an empty string. A negative
            // value skips the loop and returns "".
            if (num == 0)
                return "零";
            while (num > 0)
            {
                var section = num % 10000; //取万位
                if (needZero) //满万进一
                    chnStr = chnNumChar[0] + chnStr;
                //拼接字符
                chnStr = (section != 0 ? chnUnitSection[unitPos] : chnUnitSection[0]) + chnStr;
                //判断是否需要填零（0）
                chnStr = SectionToChinese(section, chnStr);
                // A lower section from 1 to 999 forces a "零" before the next higher section.
                // Example: 10005 gives "五", then "零五", then "万零五", and finally "一万零五".
                needZero = section < 1000 && section > 0; //是否补零
                num /= 10000; //除万
                unitPos++; //节化计数
            }

            return chnStr;
        }

        /// <summary>
        /// 节化转化
        /// 中文1~9
        /// 单位：十，百，千
        /// </summary>
        /// <param name="section">剩余的计数的部分</param>
        /// <param name="chnStr">中文化字符窜</param>
        /// <returns></returns>
        private string SectionToChinese(long section, string chnStr)
        {
            // Digits are prepended with the units 十, 百 and 千 from the ones place up. zero starts
            // true, so trailing zeros are dropped.
            var unitPos = 0;
            var zero = true;
            while (section > 0)
            {
                var v = section % 10; //当前末尾数值
                // A zero is written only when a lower nonzero digit has already been seen, and
                // only once for each run of zeros. Examples: 1005 gives "一千零五" and 1200 gives
                // "一千二百".
                if (v == 0)
                {
                    if (section == 0 || !zero) //章尾0省略
                    {
                        zero = true; //需要补0，zero置true
                        chnStr = chnNumChar[v] + chnStr; //"0"
                    }
                }
                else
                {
                    zero = false;
                    chnStr = chnNumChar[v] + chnUnitChar[unitPos] + chnStr;
                }

                unitPos++;
                section /= 10;
            }

            return chnStr;
        }

        /// <summary>
        /// 单个单词，数字转中文
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public string SingleNumToChinese(string str)
        {
            // Every "#" is removed before each ASCII digit is mapped, and all other characters
            // pass through unchanged.
            str = str.Replace("#", "");
            var sb = new StringBuilder();

            foreach (var c in str)
            {
                var key = c.ToString();
                if (NumToChineseDic.Keys.Contains(key))
                {
                    sb.Append(NumToChineseDic[key]);
                }
                else
                {
                    sb.Append(key);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 添加桌台语音数据
        /// </summary>
        /// <param name="callData"></param>
        public void AddTableVoiceData(string callData)
        {
            if (!_secondScreenSetData.IsOpenAudio)
            {
                return;
            }

            // "待叫" is rewritten as "贷叫" before the numbers are converted. The phrase is queued
            // once, with no CallCount repeat and no duplicate check.
            callData = callData.Replace("待叫", "贷叫");
            callData = StringNumToChinese(callData);
            callData = callData.Replace("一", "1");
            _tableVoiceQueue.Enqueue(callData);
        }

        public void AddPosFunction(PosFunction posFunction)
        {
            // Statistics are queued without any settings check and are only drained once SetTimer
            // has started the timer.
            _posFunctionQueue.Enqueue(posFunction);
        }
    }
}
