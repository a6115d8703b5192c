/*
 * Reads weight from a serial scale by decoding the text already in the receive buffer of _portCom,
 * which Init opens at 19200 bit/s. No request is sent before reading, so each GetPCScaleWeight
 * call parses whatever bytes have arrived since the last read. The weight text is stored with its
 * characters in reverse order. Parsing first tries eight characters at a fixed offset, then falls
 * back to the first number found by a regular expression, reversing it before parsing. Zero, tare
 * and tare clearing all return 2 without touching the device.
 */
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 建宇TCS-15秤 类
    /// </summary>
    class EvmetorTCS_15 : EvmetorBalanceBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EvmetorTCS_15()
        {
            // Init reads this rate when it opens the port.
            BitRate = 19200;
        }

        /// <summary>
        /// 获取电子秤型号名
        /// </summary>
        /// <returns>型号名</returns>
        public override string GetName()
        {
            return "建宇TCS-15PC秤（旧接口）";
        }

        /// <summary>
        /// 从串口获取重量
        /// </summary>
        /// <returns>重量信息</returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData _scaleWeight = new EVMETORWeightData();
            // value holds the raw text, and getvalue holds the candidate being parsed.
            string @value = "";
            string getvalue = "";
            decimal _net;
            _net = decimal.Zero;
            // Matches the first run of digits with an optional fractional part, such as "052.1000"
            // inside a longer string.
            string returnRegValue = @"\d+(\.\d+)?";   //提取字符串中的数字的正则表示式
            // This is set before the try, so a null _portCom throws to the caller instead of
            // giving a failed result.
            _portCom.DtrEnable = true;
            try
            {
                // BytesToRead can be any count, including 0. The decoded text may hold one frame,
                // part of a frame, or several frames.
                int iCommBytesRead = _portCom.BytesToRead;
                byte[] receiveBytes = new byte[iCommBytesRead];
                _portCom.Read(receiveBytes, 0, iCommBytesRead);

                @value = Encoding.Default.GetString(receiveBytes, 0, iCommBytesRead);
                // Text shorter than nine characters cannot hold the fixed-offset field, so the
                // result is a failure with the raw text in _msg.
                if (@value.Length >= 9)
                {
                    // Characters 1 to 8 are reversed and parsed. For "=052.1000", Substring gives
                    // "052.1000", Reverse gives "0001.250" and the weight is 1.250.
                    getvalue = Reverse(@value.Substring(1, 8));
                    if (!decimal.TryParse(getvalue, out _net))
                    {
                        getvalue = @value;
                        // The search starts at the first "=". If "=" is at index 0 or absent, the
                        // whole text is searched.
                        if (@value.Contains("="))
                        {
                            int index = @value.IndexOf("=");
                            if (index > 0)
                            {
                                getvalue = @value.Substring(index);
                            }
                            else
                            {
                                getvalue = @value;
                            }
                        }
                        // A candidate shorter than eight characters skips the regular expression
                        // and falls through to the failure at the end of this branch.
                        if (getvalue.Length >= 8)
                        {
                            try
                            {
                                Match m = Regex.Match(getvalue, returnRegValue);   //正则计算
                                if (m.Success)
                                {
                                    string str = m.Groups[0].Value;   //输出结果

                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        // Only the matched number is reversed. On success the
                                        // method returns here with the string fields already set,
                                        // bypassing the common code at the end.
                                        getvalue = Reverse(str);
                                        if (!decimal.TryParse(getvalue, out _net))
                                        {
                                            _scaleWeight._msg = string.Format("未知数据！{0}|{1}", @value, str);
                                            _scaleWeight._isSuecess = false;
                                            _scaleWeight._net = decimal.Zero;
                                            _scaleWeight._trae = decimal.Zero;
                                            return _scaleWeight;
                                        }
                                        _scaleWeight._isSuecess = true;
                                        _scaleWeight._net = _net;
                                        _scaleWeight._trae = decimal.Zero;
                                        _scaleWeight._isWD = true;
                                        _scaleWeight._netStr = _scaleWeight._net.ToString();
                                        _scaleWeight._traeStr = _scaleWeight._trae.ToString();

                                        return _scaleWeight;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                _scaleWeight._msg = string.Format("未知数据！{0}|{1}", @value, ex.ToString());
                                _scaleWeight._isSuecess = false;
                                _scaleWeight._net = decimal.Zero;
                                _scaleWeight._trae = decimal.Zero;
                                return _scaleWeight;
                            }
                        }

                        // Reached when the fallback finds no usable number, either because the
                        // regular expression does not match or because the candidate is shorter
                        // than eight characters.
                        _scaleWeight._msg = "未知数据！" + @value;
                        _scaleWeight._isSuecess = false;
                        _scaleWeight._net = decimal.Zero;
                        _scaleWeight._trae = decimal.Zero;
                    }
                    else
                    {
                        // The fixed-offset parse succeeded. The tare is always 0, and _isWD is set
                        // true on every successful read.
                        _scaleWeight._isSuecess = true;
                        _scaleWeight._net = _net;
                        _scaleWeight._trae = decimal.Zero;
                        _scaleWeight._isWD = true;
                    }
                }
                else
                {
                    _scaleWeight._isSuecess = false;
                    _scaleWeight._msg = "getvalue长度太小：" + @value;
                    _scaleWeight._net = decimal.Zero;
                    _scaleWeight._trae = decimal.Zero;
                }
            }
            catch (Exception ex)
            {
                // An exception from reading or decoding gives a failed result carrying the
                // exception message.
                _scaleWeight._isSuecess = false;
                _scaleWeight._msg = "端口取重失败！" + ex.Message;
                _scaleWeight._net = decimal.Zero;
                _scaleWeight._trae = decimal.Zero;
            }
            _scaleWeight._netStr = _scaleWeight._net.ToString();
            _scaleWeight._traeStr = _scaleWeight._trae.ToString();
            return _scaleWeight;
        }

        /// <summary>
        /// 置零
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetZero()
        {
            // Returns 2 without sending anything to the scale.
            return 2;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetTare()
        {
            return 2;
        }

        /// <summary>
        /// 清皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int ClearTare()
        {
            return 2;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="listPrt">待打印列表</param>
        public override void Print(List<EVMETORPrintString> listPrt)
        {
        }

        /// <summary>
        /// 切纸
        /// </summary>
        public override void CutPage()
        {

        }

        /// <summary>
        /// 收银机开钱箱
        /// </summary>
        public override void OpenCashBox()
        {

        }

        /// <summary>
        /// 初始化电子秤
        /// </summary>
        public override void Init()
        {
            try
            {
                // Opens _portCom with PortName and BitRate, with DTR and RTS off. Any failure is
                // rethrown to the caller.
                _portCom = new SerialPort(PortName, BitRate);
                _portCom.DtrEnable = false;
                _portCom.RtsEnable = false;
                _portCom.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 初始化客显屏
        /// </summary>
        public override void InitCustDisplay()
        {

        }

        /// <summary>
        /// 清除客显屏
        /// </summary>
        public override void ClearCustDisplay()
        {

        }

        /// <summary>
        /// 写字符串到客显屏
        /// </summary>
        /// <param name="displayType">显示类型</param>
        /// <param name="custDisplayData">客显数据</param>
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }

        /// <summary>
        /// 逆序颠倒字符串
        /// </summary>
        /// <param name="text">字符串</param>
        /// <returns>颠倒后的字符串</returns>
        private string Reverse(string text)
        {
            // Builds the reversed string one character at a time, from the last index down to 0.
            // An empty input gives an empty string.
            char[] cArray = text.ToCharArray();
            string reverse = String.Empty;
            for (int i = cArray.Length - 1; i > -1; i--)
            {
                reverse += cArray[i];
            }
            return reverse;
        }
    }
}
