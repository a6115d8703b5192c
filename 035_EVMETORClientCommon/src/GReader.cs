/*
 * Initializes a card reader chosen by name and runs member and employee card operations through
 * it. Each public operation first calls one of the three init methods. These gather reader type,
 * port, baud rate and password from local settings, server card parameters or system parameters.
 * They then instantiate every ICardReader type found in the app domain, pick the one whose Name
 * matches, store it in the shared static iReader and call its Init. The operation that follows
 * uses iReader, so the reader from the latest init is the one in use. Errors come back as ref
 * strings, empty or zero results, or exceptions, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using System.IO;
using EVMETOR.Hardware;
using System.Windows.Forms;
using System.Diagnostics;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 读卡器
    /// </summary>
    public static class GReader
    {
        /// <summary>
        /// 卡读写类
        /// </summary>
        static ICardReader iReader;
        /// <summary>
        /// 卡读写类初始化
        /// </summary>
        /// <param name="messText">读取读卡器异常信息</param>
        /// <returns></returns>
        public static bool InitCard(ref string messText)
        {
            // A new service proxy is created on every call.
            IVipServerParameterService vipService = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);
            var readerType = ClientConfig.Current.GetSetting("Member.Vip_ic_machine");
            var baudRate = "";
            var serialPort = ClientConfig.Current.GetSetting("Member.Vip_ic_port");
            // The server's card parameters are fetched on every call, even when local settings
            // supply type and port, because baud rate and model come only from the server.
            var dicVipParar_all = vipService.GetCardParameter();
            // Local settings take precedence for reader type and port. The server dictionary fills
            // them only when they are empty, and a key missing from both becomes the "NONE"
            // marker.
            if (string.IsNullOrEmpty(readerType))
            {
                if (dicVipParar_all.ContainsKey("vip_ic_machine"))
                {
                    readerType = dicVipParar_all["vip_ic_machine"].ToString();
                }
                else
                {
                    readerType = "NONE";
                }
            }
            // Baud rate comes only from the server. "NONE" here does not stop initialization and
            // is later passed through TryInt.
            if (dicVipParar_all.ContainsKey("vip_ic_baud"))
            {
                baudRate = dicVipParar_all["vip_ic_baud"].ToString();
            }
            else
            {
                baudRate = "NONE";
            }
            string model = "";
            if (dicVipParar_all.ContainsKey("vip_ic_model"))
            {
                model = dicVipParar_all["vip_ic_model"].ToString();
                // The model is upper-cased because it is appended to the reader name below for one
                // vendor.
                model = model.ToUpper();
            }
            else
            {
                model = "NONE";
            }
            if (string.IsNullOrEmpty(serialPort))
            {
                // The server key is spelled Vip_ic_port with a capital V, unlike the lowercase
                // keys used above.
                if (dicVipParar_all.ContainsKey("Vip_ic_port"))
                {
                    serialPort = dicVipParar_all["Vip_ic_port"].ToString();
                }
                else
                {
                    serialPort = "NONE";
                }
            }
            // Only a missing type or port stops here. A missing baud rate or model does not.
            if (readerType == "NONE" || serialPort == "NONE")
            {
                messText = "请设置读卡器参数！";
                return false;
            }
            // The TD card password is fetched only while Config holds none. When the bulk
            // dictionary lacks it, a single-parameter query is tried, and a null answer stores an
            // empty string, which makes the next call look it up again.
            if (string.IsNullOrEmpty(Config.CardPassWordForTD))
            {
                if (dicVipParar_all.ContainsKey("vip_ic_password_td"))
                {
                    Config.CardPassWordForTD = dicVipParar_all["vip_ic_password_td"].ToString();
                }
                else
                {
                    VipServerParameterModel cardpassModel = vipService.GetSingleVipServerParameter("vip_ic_password_td");
                    Config.CardPassWordForTD = cardpassModel == null ? "" : cardpassModel.VchValue;
                }
            }


            #region 加载所有读卡器
            // Every reader type is instantiated again on each init call. If two readers report the
            // same Name, Dictionary.Add throws ArgumentException out of this method.
            AppDomainTypeFinder finder = new AppDomainTypeFinder();
            Dictionary<string, ICardReader> dicReaderType = new Dictionary<string, ICardReader>();
            finder.FindClassesOfType<ICardReader>(true).ToList().ForEach(t =>
            {
                ICardReader iCard = Activator.CreateInstance(t) as ICardReader;
                if (iCard != null)
                {
                    dicReaderType.Add(iCard.Name, iCard);
                }
            });
            #endregion
            #region 初始化
            // For this one vendor the lookup key is the vendor name followed by the upper-cased
            // model. For example, a server model "r6" gives the vendor name plus "R6".
            if (readerType == "明华澳汉")
            {
                readerType += model;
            }
            if (!dicReaderType.ContainsKey(readerType))
            {
                messText = "未找到相应型号的读卡器[" + readerType + "]！";
                return false;
            }
            else
            {
                // iReader is replaced before the port check, so after a port rejection iReader
                // holds the newly chosen reader without Init having been called on it.
                iReader = dicReaderType[readerType];
                // Any port other than "USB" or one starting with "COM" (in any case) is rejected.
                if (!serialPort.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && !serialPort.Equals("USB", StringComparison.OrdinalIgnoreCase))
                {
                    messText = "读卡器端口设置错误[" + serialPort + "]！";
                    return false;
                }
                // Member cards are initialized with a null password, unlike the Z7 and employee
                // paths.
                iReader.Init(serialPort, baudRate.TryInt(), null);
                return true;
            #endregion
            }
        }


        /// <summary>
        /// 初始化中7卡的读卡器
        /// </summary>
        /// <param name="messText"></param>
        /// <returns></returns>
        public static bool InitZ7Card(ref string messText)
        {
            // Resolves parameters and selects the reader exactly as InitCard does, without the TD
            // password step. The difference is that Init receives the Z7 password held in Config.
            IVipServerParameterService vipService = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);
            var readerType = ClientConfig.Current.GetSetting("Member.Vip_ic_machine");
            var baudRate = "";
            var serialPort = ClientConfig.Current.GetSetting("Member.Vip_ic_port");
            var dicVipParar_all = vipService.GetCardParameter();
            if (string.IsNullOrEmpty(readerType))
            {
                if (dicVipParar_all.ContainsKey("vip_ic_machine"))
                {
                    readerType = dicVipParar_all["vip_ic_machine"].ToString();
                }
                else
                {
                    readerType = "NONE";
                }
            }
            if (dicVipParar_all.ContainsKey("vip_ic_baud"))
            {
                baudRate = dicVipParar_all["vip_ic_baud"].ToString();
            }
            else
            {
                baudRate = "NONE";
            }
            string model = "";
            if (dicVipParar_all.ContainsKey("vip_ic_model"))
            {
                model = dicVipParar_all["vip_ic_model"].ToString();
                model = model.ToUpper();
            }
            else
            {
                model = "NONE";
            }
            if (string.IsNullOrEmpty(serialPort))
            {
                if (dicVipParar_all.ContainsKey("Vip_ic_port"))
                {
                    serialPort = dicVipParar_all["Vip_ic_port"].ToString();
                }
                else
                {
                    serialPort = "NONE";
                }
            }
            if (readerType == "NONE" || serialPort == "NONE")
            {
                messText = "请设置读卡器参数！";
                return false;
            }


            #region 加载所有读卡器
            AppDomainTypeFinder finder = new AppDomainTypeFinder();
            Dictionary<string, ICardReader> dicReaderType = new Dictionary<string, ICardReader>();
            finder.FindClassesOfType<ICardReader>(true).ToList().ForEach(t =>
            {
                ICardReader iCard = Activator.CreateInstance(t) as ICardReader;
                if (iCard != null)
                {
                    dicReaderType.Add(iCard.Name, iCard);
                }
            });
            #endregion
            #region 初始化
            if (readerType == "明华澳汉")
            {
                readerType += model;
            }
            if (!dicReaderType.ContainsKey(readerType))
            {
                messText = "未找到相应型号的读卡器[" + readerType + "]！";
                return false;
            }
            else
            {
                iReader = dicReaderType[readerType];
                if (!serialPort.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && !serialPort.Equals("USB", StringComparison.OrdinalIgnoreCase))
                {
                    messText = "读卡器端口设置错误[" + serialPort + "]！";
                    return false;
                }
                // Config.CardPassWordForZ7 is never loaded here. GetZ7MemberNo checks that it is
                // not blank before calling this method.
                iReader.Init(serialPort, baudRate.TryInt(), Config.CardPassWordForZ7);
                return true;
            #endregion
            }
        }
        /// <summary>
        /// 卡读写类初始化
        /// </summary>
        /// <param name="messText">读取读卡器异常信息</param>
        /// <returns></returns>
        public static bool InitCardForEmp(ref string messText)
        {
            // Employee cards take all five values from system parameters only, with no local
            // override and no "NONE" marker. A whitespace-only type or port counts as unset.
            string readerType, baudRate, serialPort, cardPassword, model;
            var sdo = ServiceProxy.Create<ISysParameterService>();
            readerType = sdo.GetSysParmsValue("emp_ic_machine");
            serialPort = sdo.GetSysParmsValue("emp_ic_port");
            baudRate = sdo.GetSysParmsValue("emp_ic_baud");
            model = sdo.GetSysParmsValue("emp_ic_model");
            cardPassword = sdo.GetSysParmsValue("emp_ic_password");
            if (string.IsNullOrWhiteSpace(readerType) || string.IsNullOrWhiteSpace(serialPort))
            {
                messText = "请设置读卡器参数！";
                return false;
            }
            #region 加载所有读卡器
            AppDomainTypeFinder finder = new AppDomainTypeFinder();
            Dictionary<string, ICardReader> dicReaderType = new Dictionary<string, ICardReader>();
            finder.FindClassesOfType<ICardReader>(true).ToList().ForEach(t =>
            {
                ICardReader iCard = Activator.CreateInstance(t) as ICardReader;
                if (iCard != null)
                {
                    dicReaderType.Add(iCard.Name, iCard);
                }
            });
            #endregion
            #region 初始化
            if (readerType == "明华澳汉")
            {
                readerType += model;
            }
            if (!dicReaderType.ContainsKey(readerType))
            {
                messText = "未找到相应型号的读卡器[" + readerType + "]！";
                return false;
            }
            else
            {
                iReader = dicReaderType[readerType];
                if (!serialPort.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && !serialPort.Equals("USB", StringComparison.OrdinalIgnoreCase))
                {
                    messText = "读卡器端口设置错误[" + serialPort + "]！";
                    return false;
                }
                // The emp_ic_password value goes to Init as returned, even when it is empty.
                iReader.Init(serialPort, baudRate.TryInt(), cardPassword);
                return true;
            #endregion
            }
        }


        /// <summary>
        /// 读卡号
        /// </summary>
        /// <param name="strErr">异常信息</param>
        /// <returns></returns>
        public static string GetCardID(ref string strErr)
        {
            // One stopwatch times init and read separately. It is stopped and logged after init,
            // then restarted for the read, and the ####1 to ####6 tags in the log show which path
            // was taken.
            Stopwatch sw = new Stopwatch();
            string cardNo = string.Empty;
            try
            {
                sw.Start();
                string messText = "";
                if (!InitCard(ref messText))
                {
                    sw.Stop();
                    Logger.LogSystem(string.Format("[####1]会员读实体卡---初始化耗时：{0}   初始化结果：{1}", sw.Elapsed.TotalMilliseconds, messText));
                    strErr = messText;
                    return cardNo;
                }
                sw.Stop();
                Logger.LogSystem(string.Format("[####2]会员读实体卡---初始化耗时：{0}", sw.Elapsed.TotalMilliseconds));

                sw.Restart();
                try
                {
                    // Lets pending window messages run before the reader call.
                    Application.DoEvents();
                    cardNo = iReader.GetCardId("");
                    sw.Stop();
                    Logger.LogSystem(string.Format("[####3]会员读实体卡---读卡耗时：{0}  读卡结果：{1}", sw.Elapsed.TotalMilliseconds, cardNo));
                }
                catch (Exception ex)
                {
                    sw.Stop();
                    Logger.LogSystem(string.Format("[####4]会员读实体卡---读卡耗时：{0} 读卡异常原因：{1}", sw.Elapsed.TotalMilliseconds, ex.Message));
                    strErr = ex.Message;
                    return cardNo;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlE)
            {
                // SQL error numbers 2 and 233 and the "error: 0" and "error: 40" texts are treated
                // as a lost server connection. Other SQL errors report their own message.
                if (sqlE.Number == 2 || sqlE.Number == 233 || sqlE.Message.IndexOf("error: 0") > 0 || sqlE.Message.IndexOf("error: 40") > 0)
                {
                    strErr = "与服务器的连接已断开，请检查连接!";
                }
                else
                {
                    strErr = "读卡器异常：\r\n" + sqlE.Message;
                }

                sw.Stop();
                Logger.LogSystem(string.Format("[####5]会员读实体卡---初始化耗时：{0}  读卡失败原因：{1}", sw.Elapsed.TotalMilliseconds, strErr));
            }
            catch (Exception ex)
            {
                strErr = "读卡器异常：\r\n" + ex.Message;
                sw.Stop();
                Logger.LogSystem(string.Format("[####6]会员读实体卡---初始化耗时：{0}  读卡失败原因：{1}", sw.Elapsed.TotalMilliseconds, strErr));
            }

            // An empty result always comes with strErr set, except when the reader itself returns
            // an empty id after a successful init.
            return cardNo;
        }

        /// <summary>
        /// 读取中7会员号
        /// </summary>
        /// <param name="strErr">异常信息</param>
        /// <returns></returns>
        public static string GetZ7MemberNo(ref string strErr)
        {
            string memberNo = string.Empty;
            try
            {
                string messText = "";
                // The Z7 password is checked before init because InitZ7Card passes it straight to
                // the reader and never loads it.
                if (string.IsNullOrWhiteSpace(Config.CardPassWordForZ7))
                {
                    strErr = "商慧会员卡读写密码不能为空！";
                    return memberNo;

                }
                if (!InitZ7Card(ref messText))
                {
                    strErr = messText;
                    return memberNo;
                }
                try
                {
                    Application.DoEvents();
                    memberNo = iReader.GetZ7MemberNo(Config.CardPassWordForZ7);
                }
                catch (Exception ex)
                {
                    strErr = ex.Message;
                    return memberNo;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlE)
            {
                // Uses the same SQL classification as GetCardID. Because the test is IndexOf > 0,
                // one of these texts at the very start of the message is not matched.
                if (sqlE.Number == 2 || sqlE.Number == 233 || sqlE.Message.IndexOf("error: 0") > 0 || sqlE.Message.IndexOf("error: 40") > 0)
                {
                    strErr = "与服务器的连接已断开，请检查连接!";
                }
                else
                {
                    strErr = "读卡器异常：\r\n" + sqlE.Message;
                }
            }
            catch (Exception ex)
            {
                strErr = "读卡器异常：\r\n" + ex.Message;
            }

            return memberNo;
        }

        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="cardId">卡面号</param>
        /// <param name="strErr">异常信息</param>
        public static void MakCard(string cardId, ref string strErr)
        {
            try
            {
                string messText = "";
                // Card issuing uses the employee reader settings, not the member ones, and reports
                // failures only through strErr.
                if (!InitCardForEmp(ref messText))
                {
                    strErr = messText;
                    return;
                }
                iReader.MakCard(cardId);
            }
            catch (Exception ex)
            {
                strErr = "制卡异常：" + ex.Message;
            }
        }

        /// <summary>
        /// 写卡金额
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">金额</param>
        public static void SetCardAmt(string cardId, decimal amount)
        {
            string messText = "";
            // An init or write failure is raised to the caller as an exception.
            if (!InitCard(ref messText))
            {
                throw new Exception(messText);
            }
            try
            {
                iReader.SetCardAmt(cardId, amount);
            }
            catch (Exception ex)
            {
                // The error is logged here and then rethrown with its original stack trace.
                Logger.ErrorLog("SetCardAmt发生异常", ex);
                throw;
            }
        }
        /// <summary>
        /// 读卡面号
        /// </summary>
        /// <returns>卡面号</returns>
        public static string GetCardIdForEmp()
        {
            try
            {
                string messText = "";
                if (!InitCardForEmp(ref messText))
                {
                    // Errors come back inside the returned string under a fixed prefix, so callers
                    // tell failure from a card id only by that prefix.
                    return "获取卡号异常："+messText;
                }
                return iReader.GetCardId("");
            }
            catch (Exception ex)
            {
                return "获取卡号异常：" + ex.Message;
            }
        }
        /// <summary>
        /// 读卡内金额
        /// </summary>
        /// <returns></returns>
        public static decimal GetCardAmt()
        {
            string messText = "";
            // An init failure and a read exception both return 0, so a zero result cannot be told
            // apart from an empty card. Only the read exception is logged.
            if (!InitCard(ref messText))
            {
                return 0.0M;
            }
            try
            {
               return iReader.GetCardAmt();
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("GetCardAmt 异常", ex);
                return 0.0M;
            }
        }

    }
}
