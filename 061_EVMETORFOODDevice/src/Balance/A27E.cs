/*
 * Reads weight frames from a serial port and turns them into a weight, a status text and a
 * stability flag. Each ListenData call waits briefly, takes whatever text has arrived, appends it
 * to a cache, picks the last complete frame in the cache and stores its number in one slot of a
 * three-slot ring. The flag is set only when all three slots hold the same reading. A dash in the
 * input, an empty read or an exception clears both the ring and the cache. GetData wraps
 * ListenData and reports whether this call parsed a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 首衡XK3190-A27+E
    /// </summary>
    public class A27E : BalanceBase
    {
        private Regex regValue;
        private Regex regGetValue;
        private Regex regOwe;
        private Match _match;

        private int Length = 36;
        private StringBuilder reveiveDataCache;

        private string reveiveData;

        /// <summary>
        /// 临时缓存数据
        /// </summary>
        private String tempStr;
        private static int num = 3;//数据稳定次数
        private int intex;//当前缓存索引
        private int currentIntex;//本次数据索引
        private int clearNum;//本次读取的数据个数
        private bool success;
        /// <summary>
        /// Slots are filled in turn, one per call. -1 marks a slot as empty. A parsed value never
        /// carries a sign, because any dash goes to the reset branch, so -1 can never match a real
        /// reading.
        /// </summary>
        private decimal[] valueArray;//数据稳定性检测集合 

        public A27E()
        {
            regValue = new Regex(@"(wn|ww|wt)\d+.\d+(kg|lb)");
            regGetValue = new Regex(@"\d+.\d+");
            regOwe = new Regex(@"-");
            valueArray = new decimal[num];
            this.reveiveDataCache = new StringBuilder();
            for (int i = 0; i < valueArray.Length; i++)
            {
                valueArray[i] = -1;
            }
        }

        #region 被动数据接收数据
        public override void ListenData(ref decimal value, ref string ret, ref bool durableFlag)
        {
            try
            {
                value = 0;
                ret = "未知数据";
                durableFlag = false;
                success = false;
                reveiveData = string.Empty;

                // Advances the ring position so that calls use slots 0, 1, 2, 0 and so on. This
                // call's slot is emptied first, so a call that fails to parse breaks any run of
                // equal readings.
                intex = intex % num;
                currentIntex = intex;
                intex = intex + 1;
                valueArray[currentIntex] = -1;
                // Gives the device time to deliver bytes before the read takes whatever is already
                // buffered.
                System.Threading.Thread.Sleep(100);
               
                reveiveData = this._portCom.ReadExisting();

                if (!string.IsNullOrEmpty(reveiveData))
                {
                    #region 解析数据

                    //判断接收到的数据是否包含“-”
                    if (regOwe.IsMatch(reveiveData))
                    {
                        //清空缓存数据
                        for (int i = 0; i < valueArray.Length; i++)
                        {
                            valueArray[i] = -1;
                        }
                        if (reveiveDataCache.Length > 0)
                        {
                            reveiveDataCache = new StringBuilder();
                        }
                        ret = "欠载";
                    }
                    else
                    {

                        clearNum = reveiveDataCache.Length;
                        reveiveDataCache.Append(reveiveData);
                        // Trims only when the cache exceeds 36 characters and already held older
                        // text. The amount removed is the smaller of the old length and the new
                        // length. Example: 30 cached plus 10 new gives 40, so min(30, 10) = 10
                        // characters go from the front, leaving 30.
                        if (reveiveDataCache.Length > Length && clearNum > 0)
                        {
                            clearNum = clearNum < reveiveData.Length ? clearNum : reveiveData.Length;
                            reveiveDataCache.Remove(0, clearNum);
                        }
                        tempStr = reveiveDataCache.ToString();
                        MatchCollection collectvalue = regValue.Matches(tempStr);
                        if (collectvalue != null && collectvalue.Count > 0)
                        {
                            // Only the newest complete frame is used, and earlier frames in the
                            // same cache are ignored.
                            _match = regGetValue.Match(collectvalue[collectvalue.Count - 1].Value);
                            if (_match.Success && decimal.TryParse(_match.Value, out value))
                            {
                                valueArray[currentIntex] = value;
                                success = true;
                                ret = "";
                                // The flag ends true only if slot 0 is filled and every other slot
                                // equals it, for example 1.25, 1.25, 1.25.
                                for (int i = 1; i < valueArray.Length; i++)
                                {
                                    if (valueArray[0] == -1 || valueArray[0] != valueArray[i])
                                    {
                                        durableFlag = false;
                                        break;
                                    }
                                    else
                                    {
                                        durableFlag = true;
                                    }
                                }
                            }
                            // Drops everything up to the end of the last frame, whether it parsed
                            // or not, so a partial frame after it stays cached for the next call
                            // to complete.
                            reveiveDataCache.Remove(0, tempStr.LastIndexOf(collectvalue[collectvalue.Count - 1].Value) + collectvalue[collectvalue.Count - 1].Value.Length);
                        }
                    }
                    #endregion
                }
                else
                {
                    for (int i = 0; i < valueArray.Length; i++)
                    {
                        valueArray[i] = -1;
                    }
                    if (reveiveDataCache.Length > 0)
                    {
                        reveiveDataCache = new StringBuilder();
                    }

                    ret = "未取到数据";
                }
            }
            catch (Exception e)
            {
                // Performs the same reset before rethrowing. Because ret is passed by reference,
                // the caller's variable already holds the error text when the exception arrives.
                for (int i = 0; i < valueArray.Length; i++)
                {
                    valueArray[i] = -1;
                }

                if (reveiveDataCache.Length > 0)
                {
                    reveiveDataCache = new StringBuilder();
                }
                ret = "取重异常";
 
                throw e;
            }
        }
        #endregion
        /// <summary>
        /// The stability flag from ListenData is discarded here. The result is only whether this
        /// call parsed a value, and the weight comes back in decValue.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {

            bool durableFlag = true;
            ListenData(ref decValue, ref retmsg, ref durableFlag);
            return success;
        }
        public override string GetName()
        {
            return "首衡XK3190-A27+E";
        }
        #region 主动发送数据
        public override void SendData(byte[] bytes)
        {
        }
        #endregion
    }
}
