/*
 * Drives a weighing scale's product-recognition hardware through a native Windows library,
 * wrapping each native call in an AIBalacnceResult that carries a success flag and a readable
 * message. Init first tears down any earlier session through Dispose. It then creates working
 * folders beside the executable and starts the library with the vendor and product taken from
 * EvmetorBalanceFatory. RecoItem, MarkItem, ExecCommand and UpdateFirmware call into that opened
 * session. GetErrorMsg turns native integer codes into text, and WriteLog records outcomes.
 * Strings that the library returns are copied out of native memory with Marshal before use.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Balance.Utils;
using EVMETOR.Core;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace EVMETOR.Balance.AIBalance.Evomotion
{
    /// <summary>
    /// 光麟三代秤AI秤
    /// </summary>
    public class EvomotionAIBalance: AIBalanceBase
    {

        #region Dll引用

        #region 固件升级结果回调

        /// <summary>
        /// 固件升级结果回调
        /// </summary>
        /// <param name="result">
        /// 回调结果 
        /// 0x00以上，请参考错误代码定义
        /// 100 固件升级成功
        /// 0x20 开始刷写IIC和固件
        /// 0x22 写IIC成功
        /// 0x23 写固件成功
        /// 0x25 应该使用更新add包 add包部分的固件或IIC不需要更新，仍然兼容旧版但会弹出提示
        /// </param>
        /// <param name="userdata">回调传参</param>
        public delegate void UpdateFirmwareResult(int result, IntPtr userdata);
        #endregion

        #region Dll引用
        #region 接口初始化

        /// <summary>
        /// 接口初始化
        /// </summary>
        /// <param name="vendor">供应商</param>
        /// <param name="product">产品类型</param>
        /// <param name="rootpath">文件根目录</param>
        /// <returns>
        ///  成功返回0x00
        /// </returns>
        [DllImport("RetailBot_win.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int RetailBot_Api_C_Init(string vendor, string product, string rootpath);
        #endregion

        #region 接口反初始化
        /// <summary>
        /// 接口反初始化
        /// </summary>
        /// <returns>
        /// 成功返回0x00
        /// </returns>
        [DllImport("RetailBot_win.dll")]
        public static extern int RetailBot_Api_C_Uninit();
        #endregion

        #region 设备状态查询

        /// <summary>
        /// 设备状态查询
        /// </summary>
        /// <param name="deviceready">设备状态</param>
        /// <returns>
        /// 成功返回0x00
        /// 0x-600A 设备未初始化或者设备未打开 
        /// </returns>
        [DllImport("RetailBot_win.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RetailBot_Api_C_DeviceReady(out bool deviceready);
        #endregion

        #region 获取识别结果
        /// <summary>
        /// 获取识别结果
        /// </summary>
        /// <param name="ppsid">uid</param>
        /// <param name="ppresult">商品信息</param>
        /// <returns>
        /// 成功返回0x00
        /// -6200-JSON转结构体解析失败
        ///  0x-600A 设备未初始化或者设备未打开 
        /// </returns>
        [DllImport("RetailBot_win.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RetailBot_Api_C_GetRecognizedResult(out IntPtr ppsid, out IntPtr ppresult);
        #endregion

        #region 标记商品
        /// <summary>
        /// 标记商品
        /// </summary>
        /// <param name="sid">识别uid</param>
        /// <param name="itemID">标记商品pluno</param>
        /// <param name="weight">标记商品重量，如0.12KG</param>
        /// <param name="intop">去皮时true，非去皮标记false</param>
        /// <param name="itemname">商品名称</param>
        /// <returns>
        /// 成功返回0x00
        /// 0x-6400 USB上传数据无应答或异常返回
        /// 0x-600A 设备未初始化或者设备未打开 
        /// </returns>
        [DllImport("RetailBot_win.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RetailBot_Api_C_UploadReportWithName(string sid, string itemID, string weight, string intop, string itemname);
        #endregion

        #region 固件升级
        /// <summary>
        /// 固件升级
        /// </summary>
        [DllImport("RetailBot_win", CallingConvention = CallingConvention.Cdecl)]
        static extern int RetailBot_Api_C_UpdateFirmware(UpdateFirmwareResult cb, IntPtr userdata, int timeout);
        #endregion

        #region 自定义调用
        /// <summary>
        /// 自定义调用
        /// </summary>
        [DllImport("RetailBot_win.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RetailBot_Api_C_Exec(string strin, out IntPtr strout, int timeoutms = 2000);
        #endregion
        #endregion

        #endregion

        #region 变量
        /// <summary>
        /// Vendor name passed to the native init call. The constructor fills it, and Init replaces
        /// it with a fixed default when it is null or empty.
        /// </summary>
        private string _vendor = string.Empty;
        /// <summary>
        /// Product type passed alongside _vendor. Init substitutes a fixed default when it is null
        /// or empty.
        /// </summary>
        private string _product = string.Empty;
        #endregion

        #region 构造函数
        /// <summary>
        /// Reads vendor and product from the factory's static values once, at construction. Init
        /// reads these fields rather than the factory, so values set on the factory later do not
        /// reach the native library through this instance.
        /// </summary>
        public EvomotionAIBalance()
        {
            _vendor = EvmetorBalanceFatory.Vendor;
            _product = EvmetorBalanceFatory.Product;
        }
        #endregion

        #region AI秤初始化

        /// <summary>
        /// AI秤初始化
        /// </summary>
        /// <param name="json">请求参数，不传，Default</param>
        /// <returns>AIBalacnceResult<string>，成功时Data返回null</returns>
        public override AIBalacnceResult<string> Init(string json = "")
        {
            AIBalacnceResult<string> res = new AIBalacnceResult<string>();
            // Dispose runs first, so a repeated Init uninitialises the library before initialising
            // it again. Dispose logs its own result, but that result does not affect Init's
            // outcome.
            try
            {
                //先释放资源
                Dispose();

                // The library's root folder sits under the executable's startup folder and is
                // created when absent, because this path is handed to the native init call.
                string rootpath = Path.Combine(System.Windows.Forms.Application.StartupPath, "RetailBot");
                if (!Directory.Exists(rootpath))
                {
                    Directory.CreateDirectory(rootpath);
                }

                // A second folder under the startup folder is prepared the same way.
                string imagePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "RetailBotImage");
                if (!Directory.Exists(imagePath))
                {
                    Directory.CreateDirectory(imagePath);
                }

                // Null or empty vendor and product fall back to fixed defaults. The defaults are
                // written back into the fields, so later Init calls reuse them.
                if (string.IsNullOrEmpty(_vendor))
                {
                    _vendor = "JALVINO";
                }
                if (string.IsNullOrEmpty(_product))
                {
                    _product = "P5";
                }

                //初始化
                int code = RetailBot_Api_C_Init(_vendor, _product, rootpath);
                // Only a zero return counts as success. Any other code becomes the result's
                // Message through GetErrorMsg; for example, -6111 yields the "init directory does
                // not exist" text.
                if (code == 0)
                {
                    res.IsSuccess = true;
                }
                else
                {
                    res.IsSuccess = false;
                    res.Message = GetErrorMsg(code);
                }

                //检查设备是否可用
                RetailBot_Api_C_DeviceReady(out var deviceready);
                // Readiness is only logged. Init's result depends on the init code alone, and the
                // readiness query's own return code is not checked.
                if (deviceready)
                {
                    WriteLog($"AI设备已准备好");
                }
                else
                {
                    WriteLog($"AI设备还未准备好");
                }

                return res;
            }
            catch (Exception ex)
            {
                // Exceptions, such as a native library that cannot be loaded or a folder that
                // cannot be created, become a failed result carrying the exception text instead of
                // propagating to the caller.
                res.IsSuccess = false;
                res.Message = ex.Message;
            }
            WriteLog($"AI设备初始化：{res.IsSuccess}，消息：{res.Message}");
            return res;
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns>AIBalacnceResult<string>，成功时Data返回null</returns>
        public override AIBalacnceResult<string> Dispose()
        {
            AIBalacnceResult<string> res = new AIBalacnceResult<string>();
            try
            {
                //反初始化
                int code = RetailBot_Api_C_Uninit();
                if (code == 0)
                {
                    res.IsSuccess = true;
                }
                else
                {
                    res.IsSuccess = false;
                    res.Message = GetErrorMsg(code);
                }
            }
            catch (Exception ex)
            {
                res.IsSuccess = false;
                res.Message = ex.Message;
            }

            // Sits after the try/catch, so success, native failure and exception paths are all
            // logged.
            WriteLog($"AI设备资源释放：{res.IsSuccess}，消息：{res.Message}");

            return res;
        }
        #endregion

        #region 请求指令字符串拼接
        /// <summary>
        /// 请求指令字符串拼接
        /// </summary>
        /// <param name="command">请求指令，CommandDefine，
        /// 例:  GetItemIDList、
        /// GetRecognizableItemImage、
        /// GetDeviceInfo、
        /// SetClientID、
        /// SetCutBox key：sceneId获取秤盘及识别场景编号
        /// </param>
        /// <returns></returns>
        public string GetCommandInfo(string command)
        {
            // Builds a one-field JSON request; for example, "GetDeviceInfo" gives
            // {"method":"GetDeviceInfo"}. The command is inserted without escaping, so it must not
            // contain quotes or backslashes.
            return $@"{{""method"":""{command}""}}";
        }
        #endregion

        #region 执行自定义指令
        /// <summary>
        /// Sends a JSON request string to the library's generic call and returns the text reply in
        /// Data. The request is matched by substring to choose the timeout, the decoding and the
        /// logging, so a method name appearing anywhere in the string, even inside a parameter
        /// value, affects all three.
        /// </summary>
        public AIBalacnceResult<string> ExecCommand(string strin)
        {
            AIBalacnceResult<string> res = new AIBalacnceResult<string>();
            try
            {
                IntPtr strout = IntPtr.Zero;
                int retcode;
                // Timeouts are in milliseconds. Requests containing GetItemIDList get 5000, those
                // containing RegisterItemID or GetImage get 13000, and all others get 2000. The
                // GetItemIDList test comes first, so a string naming both GetItemIDList and
                // GetImage gets 5000.
                if (strin.Contains("GetItemIDList"))
                {
                    retcode = RetailBot_Api_C_Exec(strin, out strout, 5000);
                }
                else if (strin.Contains("RegisterItemID") || strin.Contains("GetImage"))
                {
                    retcode = RetailBot_Api_C_Exec(strin, out strout, 13000);
                }
                else
                {
                    retcode = RetailBot_Api_C_Exec(strin, out strout, 2000);
                }

                // Zero means success, and Data is filled only in that case. On any other code Data
                // stays null and Message holds the translated text.
                if (retcode == 0)
                {
                    res.IsSuccess = true;
                    // Only GetDeviceInfo output is read as null-terminated UTF-8 bytes;
                    // every other reply is read as an ANSI string. The returned native pointer is
                    // never freed here.
                    if (strin.Contains("GetDeviceInfo"))
                    {
                        // Counts bytes up to the first zero byte; three non-zero bytes followed by
                        // a zero give len 3. It then copies exactly those bytes and decodes them
                        // as UTF-8, so non-ASCII device text is kept intact.
                        int len = 0;
                        while (Marshal.ReadByte(strout, len) != 0) len++;
                        byte[] utf8Bytes = new byte[len];
                        Marshal.Copy(strout, utf8Bytes, 0, len);
                        res.Data = Encoding.UTF8.GetString(utf8Bytes);
                    }
                    else
                    {
                        // PtrToStringAnsi decodes with the system ANSI code page, so any non-ASCII
                        // text in these replies depends on that machine setting.
                        res.Data = Marshal.PtrToStringAnsi(strout);
                    }
                    // Successful replies to requests containing GetImage are not logged, which
                    // keeps image payloads out of the log. Failures of every command are logged
                    // below.
                    if (!strin.Contains("GetImage"))
                    {
                        WriteLog($"请求指令：[{strin}]\n请求结果：true;[{res.Data}]");
                    }
                }
                else
                {
                    res.IsSuccess = false;
                    res.Message = GetErrorMsg(retcode);
                    WriteLog($"请求指令：[{strin}]\n请求结果：false;[{res.Message}]");
                }
                return res;
            }
            catch (Exception ex)
            {
                // Exceptions, for example a null strin failing at the first Contains call, become
                // a failed result with the exception text and no log entry.
                res.IsSuccess = false;
                res.Message = ex.Message;
                return res;
            }
        }
        #endregion

        #region 固件升级
        /// <summary>
        /// 固件升级
        /// </summary>
        public int UpdateFirmware(UpdateFirmwareResult callBack)
        {

            // A null callback returns 1 without calling the library. Any other return value is the
            // native call's own code.
            if (callBack == null)
            {
                return 1;
            }
            IntPtr userdata = IntPtr.Zero;
            // Passes no user data and a timeout of 180 in the library's own unit. Progress and the
            // final outcome arrive through callBack with the codes listed on UpdateFirmwareResult,
            // while the return value is only logged and handed back.
            int iResult = RetailBot_Api_C_UpdateFirmware(callBack, userdata, 180);
            userdata = IntPtr.Zero;
            WriteLog("UpdateFirmware：" + iResult.ToString());
            return iResult;
        }
        #endregion

        #region 识别商品
        /// <summary>
        /// 识别商品
        /// </summary>
        /// <param name="json">请求参数，不传，Default</param>
        /// <returns>AIBalacnceResult<RecorgnizeItems></returns>
        public override AIBalacnceResult<RecorgnizeItems> RecoItem(string json = "")
        {
            AIBalacnceResult<RecorgnizeItems> result = new AIBalacnceResult<RecorgnizeItems>();
            // Fetches the latest recognition. ppsid holds the recognition uid, which MarkItem
            // takes as its uid argument, and ppresult holds a JSON array of candidates.
            int iResult = RetailBot_Api_C_GetRecognizedResult(out IntPtr ppsid, out IntPtr ppresult);
            if (iResult == 0)
            {
                WriteLog($"识别成功：{Marshal.PtrToStringAnsi(ppresult)}");
                result.IsSuccess = true;
                result.Data = new RecorgnizeItems();
                result.Data.uid = Marshal.PtrToStringAnsi(ppsid);
                // The reply must be a JSON array. Anything else makes JArray.Parse throw out of
                // this method, because nothing here catches it.
                var jobj = JArray.Parse(Marshal.PtrToStringAnsi(ppresult));
                // Element 0 is never read. With fewer than two elements, itemlist stays as created
                // and the result still reports success.
                if (jobj.Count > 1)
                {
                    // Walks from the last element down to index 1, so accepted items are appended
                    // in reverse of the reply's order. Each element is read as an item number
                    // followed by a score, and entries with an empty number or a TryDec score of
                    // zero are skipped.
                    for (int j = jobj.Count - 1; j >= 1; j--)
                    {
                        if (!string.IsNullOrEmpty(jobj[j][0].ToString()) && jobj[j][1].TryDec() != 0)
                        {
                            // A positive AIlink on the factory sets the minimum score; otherwise
                            // 0.3 is used. For example, with AIlink 0 and candidates scored 0.5
                            // and 0.2, only the 0.5 one is kept; with AIlink 0.6, neither is kept.
                            if (EvmetorBalanceFatory.AIlink > 0)
                            {
                                if (EvmetorBalanceFatory.AIlink <= jobj[j][1].TryDec())
                                {
                                    ItemInfo info = new ItemInfo
                                    {
                                        itemNo = jobj[j][0].ToString(),
                                    };
                                    result.Data.itemlist.Add(info);
                                }
                            }
                            else if (jobj[j][1].TryDec() >= (decimal)0.3)
                            {
                                ItemInfo info = new ItemInfo
                                {
                                    itemNo = jobj[j][0].ToString(),
                                };
                                result.Data.itemlist.Add(info);
                            }
                        }
                    }
                }
            }
            else
            {
                // A non-zero code leaves Data null and puts the translated message in Message.
                result.IsSuccess = false;
                result.Message = GetErrorMsg(iResult);
                WriteLog($"识别失败：{result.Message}");
            }
            return result;
        }
        #endregion

        #region 标记商品
        /// <summary>
        /// 标记商品
        /// </summary>
        /// <param name="uid">uid</param>
        /// <param name="item">需要标记的商品</param>
        /// <param name="json">请求参数，不传，Default</param>
        /// <returns>AIBalacnceResult<string>，成功时Data返回null</returns>
        public override AIBalacnceResult<string> MarkItem(string uid, ItemInfo item, string json = "")
        {
            // A null item or an empty name is rejected before the native call, since the upload
            // carries the item name.
            if (item == null || string.IsNullOrEmpty(item.name))
            {
                return new AIBalacnceResult<string>()
                {
                    IsSuccess = false,
                    Message = "标记失败，商品名称为空"
                };
            }
            AIBalacnceResult<string> result = new AIBalacnceResult<string>();

            // Weight is sent as a two-decimal string formatted with the current culture, so 1.5
            // becomes "1.50". The tare flag argument is always "true" here.
            int iResult = RetailBot_Api_C_UploadReportWithName(uid, item.itemNo, item.weight.ToString("F2"), "true", item.name);
            if (iResult == 0)
            {
                WriteLog("标记成功");
                result.IsSuccess = true;
            }
            else
            {
                result.IsSuccess = false;
                result.Message = GetErrorMsg(iResult);
                WriteLog($"标记失败：{result.Message}");
            }
            return result;
        }
        #endregion

        #region 错误码转文字
        /// <summary>
        /// 错误码转文字
        /// </summary>
        /// <param name="sid">错误码</param>
        /// <returns>string</returns>
        private string GetErrorMsg(int sid)
        {
            string sMsg = "";

            // Maps the native library's negative codes to fixed messages; for example, -6123 gives
            // the "device disconnected" text. Codes not listed, including zero and positive
            // values, fall back to sid.TryStr().
            switch (sid)
            {
                case -6121:
                    sMsg = "设备不兼容接口不可用";
                    break;
                case -6122:
                    sMsg = "连接受限功能暂不可用";
                    break;
                case -6123:
                    sMsg = "设备断开";
                    break;
                case -6124:
                    sMsg = "设备已经激活";
                    break;
                case -6125:
                    sMsg = "设备需要先恢复出厂设置";
                    break;
                case -6126:
                    sMsg = "clientID格式错误";
                    break;
                case -6127:
                    sMsg = "clientID在线校验失败";
                    break;
                case -6128:
                    sMsg = "设备未激活";
                    break;
                case -6129:
                    sMsg = "itemID不存在";
                    break;
                case -6200:
                    sMsg = "返回结果JOSN解析失败";
                    break;
                case -6201:
                    sMsg = "传入参数为空";
                    break;
                case -6202:
                    sMsg = "文件不存在";
                    break;
                case -6203:
                    sMsg = "写文件失败";
                    break;
                case -6204:
                    sMsg = "读文件失败";
                    break;
                case -6300:
                    sMsg = "串口打开失败";
                    break;
                case -6301:
                    sMsg = "串口读超时";
                    break;
                case -6302:
                    sMsg = "串口select失败";
                    break;
                case -6305:
                    sMsg = "串口波特率不支持";
                    break;
                case -6400:
                    sMsg = "usb打开失败";
                    break;
                case -6544:
                    sMsg = "秤盘标定前未初始化";
                    break;
                case -6545:
                    sMsg = "设置标定参数失败";
                    break;
                case -6546:
                    sMsg = "截取框参数长度错误";
                    break;
                case -6547:
                    sMsg = "截取框长宽比错误";
                    break;
                case -6548:
                    sMsg = "截取框越界";
                    break;
                case -6549:
                    sMsg = "设置截取框失败";
                    break;
                case -6550:
                    sMsg = "写入本地截取框配置文件失败";
                    break;
                case -6551:
                    sMsg = "秤盘检测模型未初始化";
                    break;
                case -6552:
                    sMsg = "自动获取截取框异常";
                    break;
                case -6560:
                    sMsg = "写入注册图片失败";
                    break;
                case -6561:
                    sMsg = "写入示例图片或文件失败";
                    break;
                case -6562:
                    sMsg = "写入示例图片失败";
                    break;
                case -6563:
                    sMsg = "写入示例文件失败";
                    break;
                case -6564:
                    sMsg = "完成注册前未初始化";
                    break;
                case -6565:
                    sMsg = "结束注册异常";
                    break;
                case -6566:
                    sMsg = "注册文件夹文件异常";
                    break;
                case -6582:
                    sMsg = "删除单张注册图片前未初始化";
                    break;
                case -6583:
                    sMsg = "删除单张注册图片失败";
                    break;
                case -6584:
                    sMsg = "删除单张注册文件失败";
                    break;
                case -6585:
                    sMsg = "查询注册文件夹失败";
                    break;
                case -6586:
                    sMsg = "删除所有注册图片前未初始化";
                    break;
                case -6587:
                    sMsg = "删除所有注册图片异常";
                    break;
                case -6588:
                    sMsg = "删除单张注册图片异常";
                    break;
                case -6205:
                    sMsg = "上传文件为空";
                    break;
                case -6206:
                    sMsg = "内存不足";
                    break;
                case -6207:
                    sMsg = "http请求通信异常";
                    break;
                case -6208:
                    sMsg = "数据上传异常";
                    break;
                case -6070:
                    sMsg = "未运行";
                    break;
                // The -61xx messages cover device, database, USB, camera, firmware and
                // interprocess-communication failures. Their order among the cases does not
                // matter, since each case matches exactly one value.
                case -6100:
                    sMsg = "设备未初始化或者已经被拔出";
                    break;
                case -6101:
                    sMsg = "数据库初始化失败";
                    break;
                case -6102:
                    sMsg = "USB初始化失败";
                    break;
                case -6103:
                    sMsg = "摄像头丢失";
                    break;
                case -6104:
                    sMsg = "算法识别失败";
                    break;
                case -6105:
                    sMsg = "算法未初始化";
                    break;
                case -6106:
                    sMsg = "获取设备信息失败";
                    break;
                case -6108:
                    sMsg = "上传可识别列表失败";
                    break;
                case -6109:
                    sMsg = "设备固件不存在";
                    break;
                case -6110:
                    sMsg = "固件升级中，接口暂不可用";
                    break;
                case -6111:
                    sMsg = "初始化传入的目录不存在";
                    break;
                case -6112:
                    sMsg = "没有读写权限";
                    break;
                case -6113:
                    sMsg = "设备不存在";
                    break;
                case -6114:
                    sMsg = "摄像头不存在";
                    break;
                case -6115:
                    sMsg = "设备IPC未初始化";
                    break;
                case -6116:
                    sMsg = "设备进程间通信超时";
                    break;
                case -6117:
                    sMsg = "设备通信未知命令";
                    break;
                case -6060:
                    sMsg = "写超时";
                    break;
                case -6061:
                    sMsg = "读超时";
                    break;
                default:
                    sMsg = sid.TryStr();
                    break;
            }
            return sMsg;
        }
        #endregion

    }
}
