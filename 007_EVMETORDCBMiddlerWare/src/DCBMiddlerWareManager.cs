/*
 * Buffers rows of byte data for one base station in process-wide static state, posts them as JSON
 * to an HTTP endpoint, and caches the reply rows so they can be read back one at a time. Callers
 * follow a fixed sequence. Init builds the endpoint URL and the trace folder. SetData adds rows,
 * and row index 0 starts a new session. SendData posts the rows and fills the response cache.
 * GetSendCount and GetRecvCount size the exchange, GetRecvData reads each reply row, and
 * Clearbuffer resets. Every method except Init first appends a trace to its own text file under
 * DCBLog, then compares the station ID with the cached request before using the cache. Exceptions
 * caught inside the methods are logged through Logger and reported as return value 1.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EVMETOR.DCBMiddlerWare
{
    /// <summary>
    /// 中间件实现
    /// </summary>
    [Guid("E25FAB37-619E-4347-8F0A-2B2EFA97B77A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DCBMiddlerWareManager : IDCBManager
    {

        /// <summary>
        /// Holds a template with IP and port placeholders until Init formats it into the endpoint
        /// that SendData posts to.
        /// </summary>
        private static string _webCallURL = "http://{0}:{1}/DCBOrderService/WebCall";
        /// <summary>
        /// Folder for the per-method trace files; only Init creates it, so the other methods rely
        /// on Init having run or on the folder already existing.
        /// </summary>
        private static string _path = AppDomain.CurrentDomain.BaseDirectory + @"DCBLog\";
        //缓存请求信息 供其他调用
        private static RequestModel requestModel = null;
        //缓存响应信息
        private static ResponseModel responseModel = null;

        /// <summary>
        /// The cache fields are static, so every instance in the process shares one request and one
        /// response rather than getting its own session.
        /// </summary>
        public DCBMiddlerWareManager() : base()
        {

        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="prot"></param>
        /// <returns></returns>
        public int Init(string ip, string prot)
        {
            // Creates the folder before the StreamWriter below, which cannot open a file in a
            // missing directory.
            if (!System.IO.Directory.Exists(_path))
            {
                System.IO.Directory.CreateDirectory(_path);
            }
            // Each trace file is opened in append mode and closed at the end of the block, so
            // entries accumulate across calls and runs.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "Init.txt", true))
            {
                sw.WriteLine("开始初始化:" + DateTime.Now.ToString());
                sw.WriteLine("IP地址：" + ip);
                sw.WriteLine("端口号：" + prot);
                sw.WriteLine("----------------------------------");
            }
            //构建URL
            _webCallURL = string.Format(_webCallURL, ip, prot);
            // Always returns 0; no connection is made here, and the address is first used when
            // SendData posts.
            return 0;
        }
        /// <summary>
        /// 传输数据
        /// </summary>
        /// <param name="nStatiionId">基站ID</param>
        /// <param name="nIndex">第几行数据</param>
        /// <param name="buffer">数据</param>
        /// <param name="nLength">长度</param>
        /// <returns></returns>
        public int SetData(int nStatiionId, int nIndex, byte[] buffer, int nLength)
        {
            // The trace is written outside the try block, so an I/O failure here, or a null buffer
            // reaching buffer.Length, propagates to the caller instead of returning 1.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "SetData.txt", true))
            {
                sw.WriteLine("开始发送数据:" + DateTime.Now.ToString());
                sw.WriteLine("基站号：" + nStatiionId);
                sw.WriteLine("行号：" + nIndex);
                // Logs the array's actual length, not nLength.
                sw.WriteLine("数据长度：" + buffer.Length);
                sw.WriteLine("数据：");

                foreach (var item in buffer)
                {
                    sw.Write(item + " ");

                }
                sw.WriteLine("");
                sw.WriteLine("----------------------------------");
            }

            // Row index 0 starts a new session by replacing both caches, which drops any rows and
            // reply left from an earlier exchange, so rows must be set starting at 0.
            if (nIndex == 0)
            {
                requestModel = new RequestModel();
                responseModel = new ResponseModel();
            }

            // If no row 0 has arrived since startup, requestModel is still null, the access below
            // throws, and the catch returns 1.
            try
            {
                requestModel.StatiionId = nStatiionId;
                if (requestModel.StatiionId == nStatiionId)
                {
                    // A row whose index is already stored is ignored, so the first buffer set for
                    // an index is kept. For example, setting index 2 twice keeps the first array.
                    // The array reference is stored as given, and nLength is kept next to it
                    // without being checked against buffer.Length.
                    if (requestModel.Datas.Where(a => a.Index == nIndex).Count() == 0)
                    {
                        requestModel.Datas.Add(new DataModel()
                        {
                            Index = nIndex,
                            Data = buffer,
                            Length = nLength
                        });
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.Error("上传数据异常：" + ex.ToString());
                return 1;
            }
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="nStatiionId">基站ID</param>
        /// <param name="size">发送的数据行数</param>
        /// <param name="errInfo">返回信息</param>
        /// <returns></returns>
        public int SendData(int nStatiionId, ref int size, ref string errInfo)
        {
            // size is set to 200 on entry, before any check, and the method does not change it
            // afterwards.
            size = 200;
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "SendData.txt", true))
            {
                sw.WriteLine("开始提交发送数据:" + DateTime.Now.ToString());
                sw.WriteLine("基站号：" + nStatiionId);                
                sw.WriteLine("----------------------------------");
            }




            // A null requestModel, which occurs when no SetData with index 0 has run, makes the
            // comparison throw, and the catch then fills errInfo and returns 1. A station mismatch
            // skips the post.
            try
            {
                if (requestModel.StatiionId == nStatiionId)
                {

                    // Json.NET serializes the whole request, turning each byte[] into a base64
                    // string, and the reply text is deserialized back. The result replaces
                    // responseModel even when deserialization yields nothing, for example after
                    // InovkeQuery returns an empty string, so later reads then see a null reply.
                    responseModel = JsonConvert.DeserializeObject<ResponseModel>(WebHelper.InovkeQuery(WebHelper.ObjectToJsonString(requestModel), _webCallURL, "post"));


                    if (responseModel != null)
                    {
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "SendData.txt", true))
                        {
                            sw.WriteLine("开始获取 返回数据：");
                            // If the reply JSON sets Datas to null, this loop throws inside the
                            // try and the method returns 1.
                            foreach (var item in responseModel.Datas)
                            {
                                sw.WriteLine("返回序号:" + item.Index);
                                sw.WriteLine("返回数据长度：" + item.Length);
                                sw.WriteLine("返回数据信息");
                                foreach (var data in item.Data)
                                {
                                    sw.Write(data + " ");
                                }
                                sw.WriteLine();
                                sw.WriteLine("----------------------------------");
                            }
                        }

                        // Returns the server's Code unchanged.
                        return responseModel.Code;
                    }

                }
                // Reached on a station mismatch or a null reply, and both cases return 0.
                return 0;

            }
            catch (Exception ex)
            {
                errInfo = "上传数据异常：" + ex.ToString();
                Logger.Error("上传数据异常：" + ex.ToString());
                return 1;
            }
        }
        /// <summary>
        /// 获取发送的数据
        /// </summary>
        /// <param name="nStatiionId">基站ID</param>
        /// <returns></returns>
        public int GetSendCount(int nStatiionId)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetSendCount.txt", true))
            {
                sw.WriteLine("发送数据时间:" + DateTime.Now.ToString());
                sw.WriteLine("基站号：" + nStatiionId);
            }

            try
            {
                // Returns 0 when no session has been started.
                if (requestModel == null)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
                    {
                        sw.WriteLine("requestModel为空");
                    }
                    return 0;
                }
                if (requestModel.StatiionId == nStatiionId)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetSendCount.txt", true))
                    {
                        sw.WriteLine("基站号匹配:");
                    }
                    // Returns the highest stored row index, not the number of rows: rows 0, 1 and
                    // 2 give 2. After Clearbuffer the list is empty, so Max throws and the catch
                    // returns 1.
                    var max = requestModel.Datas.Max(a => a.Index);

                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetSendCount.txt", true))
                    {
                        sw.WriteLine("当前发送的行数:" + max);
                        sw.WriteLine("----------------------------------");
                    }
                    return max;

                }
                else
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetSendCount.txt", true))
                    {
                        sw.WriteLine("基站号不匹配:" + requestModel.StatiionId + "!@" + nStatiionId);
                    }
                    return 0;
                }

            }
            catch (Exception ex)
            {
                Logger.Error("下载数据异常：" + ex.ToString());
                return 1;
            }
        }

        /// <summary>
        /// 获取接收信息数量
        /// </summary>
        /// <param name="nStatiionId">基站ID</param>
        /// <returns></returns>
        public int GetRecvCount(int nStatiionId)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvCount.txt", true))
            {
                sw.WriteLine("获取返回数据时间:" + DateTime.Now.ToString());
                sw.WriteLine("基站号：" + nStatiionId);
                sw.WriteLine("----------------------------------");
            }
            try
            {
                // Throws, and then returns 1 from the catch, when requestModel or responseModel is
                // null. responseModel is null after a SendData whose reply did not deserialize.
                if (requestModel.StatiionId == nStatiionId)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvCount.txt", true))
                    {
                        sw.WriteLine("获取返回数据行数:" + responseModel.Datas.Count);
                    }

                    // Counts the reply rows cached by the last SendData; GetRecvData then looks
                    // each row up by its Index value.
                    return responseModel.Datas.Count;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.Error("下载数据异常：" + ex.ToString());
                return 1;
            }
        }
        /// <summary>
        /// 获取接收信息
        /// </summary>
        /// <param name="nStatiionId">基站ID</param>
        /// <param name="nIndex">第几行</param>
        /// <param name="buffer">返回数据</param>
        /// <param name="nLength">返回数据长度</param>
        /// <returns></returns>
        public int GetRecvData(int nStatiionId, int nIndex, ref byte[] buffer, int nLength)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
            {
                sw.WriteLine("----------------------------------");
                sw.WriteLine("获取返回数据时间:" + DateTime.Now.ToString());
                sw.WriteLine("基站号：" + nStatiionId);
                sw.WriteLine("长度：" + nLength);
                sw.WriteLine("行数：" + nIndex);
            }
            try
            {
                // This method checks the response first, so a null reply returns 0 instead of
                // throwing, but requestModel is still dereferenced below and throws if it is null.
                if (responseModel == null)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
                    {
                        sw.WriteLine("responseModel为空");
                    }
                    return 0;
                }
                if (requestModel.StatiionId == nStatiionId)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
                    {
                        sw.WriteLine(string.Format("开始取第{0}行数据", nIndex));
                    }
                    // Looks the row up by its Index value rather than its list position; if
                    // indexes repeat, the first match is used.
                    var resultData = responseModel.Datas.Where(a => a.Index == nIndex).FirstOrDefault();
                    if (resultData != null)
                    {

                        // When the caller asks for fewer bytes than the row holds, the first
                        // nLength bytes go into the caller's array, which must be non-null and at
                        // least nLength long, or the copy throws and 1 is returned. Otherwise the
                        // caller's reference is replaced by the cached array itself. Example: for
                        // a 53-byte row, nLength 40 copies 40 bytes, and nLength 60 hands over the
                        // 53-byte array.
                        if (nLength < resultData.Data.Length)
                        {
                            Array.ConstrainedCopy(resultData.Data, 0, buffer, 0, nLength);
                        }
                        else
                        {
                            buffer = resultData.Data;
                        }


                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
                        {
                            // In the copy case this is the caller's array length, not the number
                            // of bytes copied.
                            sw.WriteLine(string.Format("返回结果记录长度{0}", buffer.Length));
                            sw.WriteLine();
                            foreach (var item in buffer)
                            {
                                sw.Write(item + " ");

                            }
                            sw.WriteLine();
                        }

                        // Returns the full row length even when fewer bytes were copied, so a
                        // 53-byte row read with nLength 40 returns 53.
                        return resultData.Data.Length;
                    }
                    else
                    {
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
                        {
                            sw.WriteLine("无数据");
                        }
                    }


                }
                else
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "GetRecvData.txt", true))
                    {
                        sw.WriteLine("基站号不匹配");
                    }
                }

                // A missing row and a station mismatch both return 0.
                return 0;
            }
            catch (Exception ex)
            {
                Logger.Error("下载数据异常：" + ex.ToString());
                return 1;
            }

        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        /// <param name="nStatiionId"></param>
        /// <returns></returns>
        public int Clearbuffer(int nStatiionId)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path + "Clearbuffer.txt", true))
            {
                sw.WriteLine("----------------------------------");
                sw.WriteLine("清除缓存:" + DateTime.Now.ToString());
                sw.WriteLine("基站号：" + nStatiionId);
            }
            try
            {
                // Resets both caches only for the matching station, and a mismatch returns 1 and
                // leaves them in place. A null requestModel throws into the catch, which also
                // returns 1. The new request has StatiionId 0, so later calls with station 0 match
                // it.
                if (requestModel.StatiionId == nStatiionId)
                {
                    requestModel = new RequestModel();
                    responseModel = new ResponseModel();
                    return 0;
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Only the message is logged here, while the other methods log the full exception
                // text.
                Logger.Error(ex.Message);
                return 1;
            }
        }
    }
}
