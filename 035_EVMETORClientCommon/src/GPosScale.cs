/*
 * Sets up the electronic scale from the local ScaleSetting, reads weights through the static
 * BalanceFatory, and runs a background thread that checks a payment plugin component on disk.
 * InitScale has to run before GetWeight. It either fills BalanceFatory's balance type, port and
 * serial parameters, or, when IsUsePCScaleApi is "1", switches to the newer API and creates the
 * factory. StartCheckThread builds a JSON request text once and hands it to CheckRun, which loops
 * for the life of the process. CheckRun first verifies that the component exists and matches an
 * MD5 hash, ending the process on a mismatch or repeated read failures, and then polls every ten
 * minutes.
 */
using System;
using System.Text;
using System.Threading;
using EVMETOR.Middleware;
using EVMETOR.Balance;
using EVMETOR.Hardware.Balance;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using System.IO;
using EVMETOR.Middleware.Services.Sys;
using System.Windows.Forms;
using EVMETOR.Win;
using EVMETOR.Middleware.Services.Pos;
using System.Management;
using EVMETOR.Client.Common.SetModels;
using System.Security.Cryptography;


namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 电子天平秤
    /// </summary>
    public class GPosScale
    {
        /// <summary>
        /// 计价秤配置参数,对旧版过来
        /// </summary>
        static ScaleSetting _scaleSetting = null;
       /// <summary>
        ///新版Api电子天平 Api调用接口
       /// </summary>
        public static EvmetorBalanceFatory EvmetorBalanceFactory
        {
            get
            {
                return _evmetorBalanceFactory;
            }
            set
            {
                _evmetorBalanceFactory = value;
            }
        }

        /// <summary>
        /// Backing field for EvmetorBalanceFactory. InitScale creates it lazily under _obj, and it
        /// stays null while the newer API is off.
        /// </summary>
        private static EvmetorBalanceFatory _evmetorBalanceFactory = null;
        /// <summary>
        /// Guards the double-checked creation in InitScale, so two first calls that run at once
        /// still build only one factory.
        /// </summary>
        static object _obj = new object();
        /// <summary>
        /// 电子衡器初始化
        /// </summary>
        /// <returns></returns>
        public static bool InitScale(ref string msg)
        {

            // The setting is read again on every call, so a changed local setting takes effect on
            // the next InitScale. A null result from the as cast (missing entry or wrong type)
            // falls into the else branch and fails with a message.
            _scaleSetting = ClientConfig.Current.GetLocalSetting("ScaleSetting") as ScaleSetting;
            if (_scaleSetting != null && _scaleSetting.IsUsePCScaleApi == "1")
            {
                // On this branch the serial fields of BalanceFatory are left as they are, and the
                // method returns true without looking at Scale.
                BalanceFatory.ISUseSacleApi = true;
                // The outer check skips the lock once the factory exists.
                if (EvmetorBalanceFactory == null)
                {
                    lock (_obj)
                    {
                        // The second check under the lock stops a thread that was waiting on it
                        // from creating a second instance.
                        if (EvmetorBalanceFactory == null)
                        {
                            EvmetorBalanceFactory = new EvmetorBalanceFatory();
                        }
                    }
                }
            }
            else
            {
                BalanceFatory.ISUseSacleApi = false;
                // An empty Scale name means no scale is configured. This is the only path on which
                // InitScale returns false.
                if (_scaleSetting == null || string.IsNullOrEmpty(_scaleSetting.Scale))
                {
                    msg = "未设置计价秤！";
                    return false;
                }
                BalanceFatory.Balance = BalanceFatory.GetEnums(_scaleSetting.Scale);
                BalanceFatory.PrinterPort = _scaleSetting.ScalePort;
                // When GetEnums yields BalanceType.None, weight display is turned off, yet the
                // method still returns true.
                BalanceFatory.IsDisplayWgt = BalanceFatory.Balance != BalanceType.None;

                try
                {
                    // The four conversions run in order inside one try. If one throws (for example
                    // Scaledatabit "300" overflows a byte), the ones after it keep their previous
                    // values, msg gets the exception text, and the method still returns true.
                    BalanceFatory.ByteSize = Convert.ToByte(_scaleSetting.Scaledatabit);
                    BalanceFatory.BaudRate = Convert.ToInt32(_scaleSetting.Scalebond);
                    BalanceFatory.StopBits = Convert.ToByte(_scaleSetting.Scalestopbit.ToString());
                    BalanceFatory.Cparity = Convert.ToChar(_scaleSetting.Scalecheck);
                }
                catch (System.Exception ex)
                {
                    msg = ex.Message;
                    Logger.Error(ex, true);
                }
            }


            // Both branches reach this line, so a caller must look at msg as well as the result to
            // notice a conversion failure.
            return true;
        }
        static object wgFlagLock = new object();
        static bool wgFlag = false;
        public static bool IsOnLeft = true;
        /// <summary>
        /// 读取电子衡器重量
        /// </summary>
        /// <param name="weight"></param>
        /// <returns></returns>
        public static bool GetWeight(ref decimal weight)
        {
            decimal wgt = 0;
            // The threaded balance type is read through GetWanData, and its flag alone decides
            // success. Every other type goes through GetData and counts as a success only when the
            // weight is above zero.
            if (BalanceFatory.Balance == BalanceType.真普_1254_thread)
            {
                bool flag = BalanceFatory.GetWanData(false, BalanceFatory.Balance, out wgt);
                if (flag)
                {
                    weight = wgt;
                }
                else
                {
                    // A failed threaded read resets the caller's weight to 0.
                    weight = 0;
                }
                return flag;
            }
            else
            {

                // The return value of GetData is ignored, and only the weight it writes out
                // decides the result. For example, a reading of 0.250 sets weight to 0.250 and
                // returns true, while a reading of 0 or below returns false.
                BalanceFatory.GetData(BalanceFatory.Balance, out wgt);
                if (wgt > 0)
                {
                    weight = wgt;
                    return true;
                }
                wgt = 0;
                return false;
            }
        }
        /// <summary>
        /// 外挂检查
        /// </summary>
        static Thread checkThread = null;
        static object checkRunLock = new object();
        static bool mustDownload = true;
        public static void StartCheckThread()
        {
            try
            {
                // checkThread stays non-null after a successful start, so later calls do nothing.
                // Only a failure inside this block clears it and lets a later call try again.
                if (checkThread == null)
                {
                    string dongleNo = "";
                    string dongleSN = "";
                    // The dongle info is tab-separated: the first field is the dongle number and
                    // the second, when present, the serial.
                    var dongleInfo = ServerUtils.ClientGetDongleInfo().Split('\t');
                    if (dongleInfo.Length > 0)
                        dongleNo = dongleInfo[0];
                    else
                        dongleNo = "00000000";
                    // A blank or whitespace-only dongle number is replaced by the eight-zero
                    // default.
                    if (string.IsNullOrEmpty(dongleNo) || string.IsNullOrEmpty(dongleNo.Trim()))
                        dongleNo = "00000000";
                    dongleSN = dongleInfo.Length > 1 ? dongleInfo[1] : "";

                    // The request is assembled as a JSON object by string concatenation with the
                    // values inserted as they are. RegNum is "0" in demo mode and "1" otherwise.
                    var requestData = "{";
                    requestData += "\"EnabledWin8\":\"false\",";
                    requestData += "\"IsOnline\":\"" + (ClientConfig.Current.IsOnLine ? "true" : "false") + "\",";
                    requestData += "\"DongleNo\":\"" + dongleNo + "\",";
                    requestData += "\"DongleSn\":\"" + dongleSN + "\",";
                    requestData += "\"ProductId\":\"42\",";
                    requestData += "\"ProductName\":\"美食家星食客3\",";
                    requestData += "\"VerDate\":\"" + AppVersion.CurrentVersion.PublishDate.ToString("yyyyMMdd") + "\"," ;
                    requestData += "\"UserName\":\"" + ClientConfig.Current.OwnerBranch.VchCompany + "\",";
                    requestData += "\"RegNum\":\"" + (ClientConfig.Current.IsDemo?"0":"1") + "\",";
                    requestData += "\"PosNo\":\"" + ClientConfig.Current.PosNo + "\",";
                    requestData += "\"ProxyServer\":\"\"";
                    requestData += "}";

                    // The JSON text is passed as the thread's start argument, and CheckRun only
                    // logs it. A background thread does not keep the process alive when the
                    // application exits.
                    checkThread = new Thread(CheckRun);
                    checkThread.IsBackground = true;
                    checkThread.Start(requestData);
                }
            }
            catch (Exception ex)
            {
                if (checkThread != null)
                {
                    try
                    {
                        // Abort is tried only when the thread object already exists. A failure of
                        // Abort itself is logged, and the field is cleared either way.
                        checkThread.Abort();
                    }
                    catch (Exception ex1)
                    {
                        Logger.Error("开启外挂检查线程异常", ex1, true);
                    }
                    checkThread = null;
                }
            }
        }

        static bool upLoadWG = true;
        public static void CheckRun(object obj)
        {
            // obj is dereferenced at once, so a null argument throws on this thread before the
            // loop starts.
            Logger.WriteThirdPartyLogs(obj.ToString());
            Logger.WriteThirdPartyLogs("开始验证第三方支付。");
            // Counts consecutive failures to open or hash the component. It is reset once a hash
            // check succeeds.
            int checkExistErrorCount = 0;

            // Stays true until the component passes the hash check once. After that, every pass
            // skips the file check and goes straight to the periodic poll.
            bool hasChectdLocdFile = true;
            while (true)
            {
                if (hasChectdLocdFile)
                {
                    // The path is resolved under the Libraries folder of the application base
                    // directory, not the working directory.
                    var checkFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Libraries\\checkcwg.dll");
                    //检查第三方支付补丁程序是否存在
                    if (!File.Exists(checkFile))
                    {
                        Logger.WriteThirdPartyLogs("支付外挂程序组件缺失");

                        // Environment.Exit ends the whole process, not only this thread. The catch
                        // runs only if Exit itself throws.
                        if (checkExistErrorCount > 4)
                        {
                            try
                            {
                                Logger.WriteThirdPartyLogs("开启支付外挂检查退出程序");
                                Environment.Exit(0);                                
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex, true);
                            }
                        }
                        // A missing component is checked again every five seconds.
                        Thread.Sleep(5000);
                        continue;
                    }
                    else
                    {

                        FileStream fstream = null;

                        try
                        {
                            // FileShare.ReadWrite lets the read succeed even while another process
                            // holds the file open for writing.
                            fstream = new FileStream(checkFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                            MD5CryptoServiceProvider md5csp = new MD5CryptoServiceProvider();
                            byte[] hashbytes = md5csp.ComputeHash(fstream);
                            string hashvalue = BitConverter.ToString(hashbytes);
                            // BitConverter gives dash-separated hex pairs. Removing the dashes and
                            // upper-casing gives a 32-character string that can be compared with
                            // the expected constant.
                            hashvalue = hashvalue.Replace("-", "").ToUpper();
                            if (hashvalue != "129425109864CF576F56FC223B6338CE")
                            {
                                Logger.WriteThirdPartyLogs("支付外挂程序组件异常,请检查版本或是否被感染");
                                // Throwing with this exact message is how the catch below
                                // recognizes a hash mismatch and exits at once, instead of
                                // counting it as a read failure.
                                throw new Exception("程序组件异常");
                            }

                            checkExistErrorCount = 0;
                            hasChectdLocdFile = false;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteThirdPartyLogs("开启支付外挂检查程序组件异常");
                            // An I/O failure leads to exit only when more than four failures came
                            // before it. Because the count is checked before it is incremented,
                            // the first five failures (count 0 to 4) retry and the sixth exits.
                            if (checkExistErrorCount > 4 ||
                                ex.Message == "程序组件异常")
                            {
                                try
                                {
                                    Logger.WriteThirdPartyLogs("开启支付外挂检查退出程序");
                                    Environment.Exit(0);
                                }
                                catch (Exception ex1)
                                {
                                    Logger.Error(ex1, true);
                                }
                            }
                            checkExistErrorCount++;
                            Thread.Sleep(5000);
                            continue;
                        }
                        finally
                        {
                            // The finally closes the stream on every path, including the continue
                            // inside the catch.
                            if (fstream != null)
                            {
                                try
                                {
                                    fstream.Close();
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(ex, true);
                                }
                            }
                        }
                    }
                }
                try
                {
                    if (mustDownload)
                    {
                        mustDownload = !mustDownload;
                    }
                    // Exceptions thrown during this poll are caught below, so the ten-minute cycle
                    // keeps going.
                    bool result = CheckHasWG();
                    if (result)
                    {
                        var delay = 0;

                        try
                        {
                            if (delay == 9999)
                                return;
                            if (delay == 0)
                            {
                                delay = 10;
                            }
                        }
                        catch (Exception ex)
                        {
                            delay = 10;
                        }


                        string info = string.Empty;
                        StringBuilder sb = new StringBuilder(1024);
                        if (sb != null && sb.Length > 0)
                            info = sb.ToString().Trim();
                        //// 声明一个延时提示对象类
                        TimingMessageBox dlg = new TimingMessageBox(delay, info, "");
                        dlg.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    // Logged rather than rethrown, so one failing poll does not end the thread.
                    Logger.Error(ex, true);
                }
                
                // 睡10分钟
                Thread.Sleep(60000*10);
            }
        }

        /// <summary>
        /// 检查第三方支付
        /// </summary>
        /// <returns></returns>
        public static bool CheckHasWG()
        {
            return false;
        }

    }
}
