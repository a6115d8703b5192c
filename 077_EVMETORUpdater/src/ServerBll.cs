/*
 * Acts as the updater's client for the server's web API: each call builds a URL from the
 * configured server address, posts a JSON or empty body, and turns the reply into a
 * WebResponseModel. All request methods follow the same steps: GetApiUrl, then WebHelper.PostApi,
 * then deserialization. An empty reply is raised as an exception, and a reply that deserializes to
 * null becomes a failure model. Error handling differs between groups of methods: the takeaway and
 * license calls log and rethrow, the parameter and version calls log and return a failure model,
 * and the two download methods log and return "". The download methods decode file bytes from the
 * reply's Data and write them under "posupdatetemp" beside the executable. GetVersionUpdateFile
 * also unzips the file there, and IsInsideFolder keeps every path it writes inside that folder.
 */
using System;
using System.IO;
using System.Threading;
using EVMETOR.Utility;
namespace EVMETOR.Updater
{
    public class ServerBll
    {
        /// <summary>
        /// Holds the single shared instance, which the Current getter creates on its first read.
        /// </summary>
        private static ServerBll _current;
        public static ServerBll Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new ServerBll();
                }

                return _current;
            }
        }

        #region Api通用处理方法
        /// <summary>
        /// 根据方法名生成一个Api地址
        /// </summary>
        /// <param name="webmethod"></param>
        /// <param name="control">视图的名字</param>
        /// <returns></returns>
        public string GetApiUrl(string webmethod, string control = "")
        {
            // The address is checked after TryStr and Trim, so an empty or whitespace-only address
            // throws here, before any request is sent.
            if (ClientConfig.Current.ServerWebAddr.TryStr().Trim() == string.Empty)
            {
                throw new Exception("服务器地址不能为空！");
            }
            // The address is joined to the rest with no separator added, so it must end with "/"
            // itself; for example, an address ending in "/" with webmethod "TestConnection" gives
            // address + "BranchAPI/TestConnection".
            if (string.IsNullOrEmpty(control))
            {
                return (ClientConfig.Current.ServerWebAddr.TryStr() + "BranchAPI/" + webmethod).TryStr().Trim();
            }
            else
            {
                // With control "TakeawayManage" and webmethod "SxTakeAwayOrderOper" this yields
                // address + "TakeawayManage/SxTakeAwayOrderOper"; passing "BranchAPI" explicitly
                // gives the same URL as the default branch above.
                return (ClientConfig.Current.ServerWebAddr.TryStr() + control + "/" + webmethod).TryStr().Trim();
            }
        }

        /// <summary>
        /// 获得Service连通性
        /// </summary>
        /// <returns></returns>
        public bool CheckApiConnection(int timeout = 10000)
        {
            // The result is true only when the reply parses to a model whose Success is set. Any
            // exception, including the blank-address exception from GetApiUrl, reaches the outer
            // catch and becomes false.
            try
            {
                string url = GetApiUrl("TestConnection", "");
                // The inner try exists only to log the URL with the error before rethrowing.
                // GetApiUrl runs outside it, so a blank address is not logged.
                try
                {
                    string sResult = WebHelper.PostApi(url, "", timeout);
                    WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(sResult);
                    // A reply that deserializes to null counts as not connected, just like an
                    // explicit failure.
                    if (result != null && result.Success)
                        return true;
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    Program.Log(string.Format("联网检测出错.url:{0} \r\n error:{1}", url, ex.ToString()));
                    throw ex;
                }
            }
            catch (Exception)
            {
                // No exception escapes this method, so callers can use it as a plain yes/no test.
                return false;
            }
        }
        #endregion


        /// <summary>
        /// 外卖订单操作
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="shopId"></param>
        /// <param name="bussinessType"></param>
        /// <param name="cmd"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public WebResponseModel SxTakeAwayOrderOper(string orderId, string shopId, string bussinessType, string cmd, string reason)
        {
            try
            {

                string url = GetApiUrl("SxTakeAwayOrderOper", "TakeawayManage");
                // These property names are what the serializer receives, so they must match what
                // the TakeawayManage endpoint reads.
                var param = new
                {
                    orderId = orderId,
                    shopId = shopId,
                    bussinessType = bussinessType,
                    cmd = cmd,
                    reason = reason,
                };

                string sData = JsonDataContractJsonSerializer.Instance.SerializeObject(param);

                string jsonResult = WebHelper.PostApi(url, sData, 10000);
                // A null or empty reply is raised as an exception, which the catch below logs and
                // rethrows. A reply that only deserializes to null returns a failure model
                // instead.
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return new WebResponseModel { Success = false, Message = "未接收到返回结果" };
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging, so callers of this method must catch it
                // themselves.
                Program.Log(string.Format("SxTakeAwayOrderOper Error:{0}", ex.ToString()));
                throw ex;
            }
        }

        /// <summary>
        /// 获取异常外卖订单
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="branchno"></param>
        /// <param name="bussinessType"></param>
        /// <returns></returns>
        public WebResponseModel SxTakeAwayGetAbnormalOrderList(int page, int pageSize, string startTime, string endTime, string branchno, string bussinessType)
        {
            try
            {
                string url = GetApiUrl("SxTakeAwayGetAbnormalOrderList", "TakeawayManage");
                // The paging and time-range values are forwarded exactly as given; no range or
                // format check is made here.
                var param = new
                {
                    page = page,
                    pageSize = pageSize,
                    bussinessType = bussinessType,
                    startTime = startTime,
                    endTime = endTime,
                    branchno = branchno,
                };

                string sData =  JsonDataContractJsonSerializer.Instance.SerializeObject(param);
                      
                string jsonResult = WebHelper.PostApi(url, sData, 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return new WebResponseModel { Success = false, Message = "未接收到返回结果" };
                }
                
                return result;
            }
            catch (Exception ex)
            {
                Program.Log(string.Format("SxTakeAwayGetAbnormalOrderList Error:{0}", ex.ToString()));
                throw ex;
            }
        }


        /// <summary>
        /// Sends one record id with its branch number and business type to TakeawayManage. Like the
        /// other takeaway calls, it logs any error and rethrows it, and it returns a failure model
        /// only when the reply deserializes to null.
        /// </summary>
        public WebResponseModel SxTakeAwayWriteAbnormalOrder(int id, string branchno, string bussinessType)
        {
            try
            {
                string url = GetApiUrl("SxTakeAwayWriteAbnormalOrder", "TakeawayManage");
                var param = new
                {
                    id = id,
                    bussinessType = bussinessType,
                    branchno = branchno,
                };

                string sData = JsonDataContractJsonSerializer.Instance.SerializeObject(param);

                string jsonResult = WebHelper.PostApi(url, sData, 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return new WebResponseModel { Success = false, Message = "未接收到返回结果" };
                }

                return result;
            }
            catch (Exception ex)
            {
                Program.Log(string.Format("SxTakeAwayWriteAbnormalOrder Error:{0}", ex.ToString()));
                throw ex;
            }
        }

        /// <summary>
        /// Posts an empty body to Account/GetLincenseInfo. Its error handling is the same as the
        /// takeaway calls: log, then rethrow.
        /// </summary>
        public WebResponseModel GetLincenseInfo()
        {
            try
            {
                string url = GetApiUrl("GetLincenseInfo", "Account");

                string jsonResult = WebHelper.PostApi(url, "", 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return new WebResponseModel { Success = false, Message = "未接收到返回结果" };
                }

                return result;
            }
            catch (Exception ex)
            {
                Program.Log(string.Format("GetLincenseInfo Error:{0}", ex.ToString()));
                throw ex;
            }
        }


        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="paraid"></param>
        /// <returns></returns>
        public WebResponseModel GetSystemParameter(string paraid)
        {
            try
            {
                string url = GetApiUrl("GetSystemParameter", "BranchAPI");
                // The branch number comes from ClientConfig, not from an argument, so every call
                // is scoped to this client's configured branch.
                var param = new
                {
                    paraid = paraid,
                    branchno = ClientConfig.Current.BranchNo,
                };

                string sData = JsonDataContractJsonSerializer.Instance.SerializeObject(param);

                string jsonResult = WebHelper.PostApi(url, sData, 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return new WebResponseModel { Success = false, Message = "未接收到返回结果" };
                }

                return result;
            }
            catch (Exception ex)
            {
                Program.Log(string.Format("GetSystemParameter Error:{0}", ex.ToString()));
                // Unlike the takeaway calls, errors here are returned as a failure model carrying
                // the exception message, so callers must check Success instead of catching.
                return new WebResponseModel { Success = false, Message = ex.Message };
            }

        }

        /// <summary>
        /// 获取POS当前版本
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public WebResponseModel GetPosCurrentVersion(string fileName)
        {
            try
            {
                string url = GetApiUrl("GetPosCurrentVersion", "BranchAPI");

                // The file name travels in the query string and the body is null.
                string jsonResult = WebHelper.PostApi(url + "?fileName=" + fileName, null, 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return new WebResponseModel { Success = false, Message = "未接收到返回结果" };
                }

                return result;
            }
            catch (Exception ex)
            {
                Program.Log(string.Format("GetPosCurrentVersion Error:{0}", ex.ToString()));
                // Failures come back as a model with Success false and the exception message;
                // nothing is thrown.
                return new WebResponseModel { Success = false, Message = ex.Message };
            }

        }

        /// <summary>
        /// 下载version.xml文件
        /// </summary>
        /// <returns></returns>
        public string GetVersionXmlFile()
        {
            try
            {

                string url = GetApiUrl("GetVersionXmlFile", "BranchAPI");

                // No request body is sent; the server picks the version file by itself.
                string jsonResult = WebHelper.PostApi(url, null, 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    // The caller receives a string in every case: "" for an unparsed reply or any
                    // error, the server's Message when Success is false, or the written file path
                    // on success.
                    return "";
                }
                else
                {
                    if (!result.Success)
                    {
                        return result.Message;
                    }
                    // Data is converted to a string and parsed as a JSON byte array that holds the
                    // file's raw content.
                    byte[] resultdata = JsonDataContractJsonSerializer.Instance.DeserializeObject<byte[]>(result.Data.TryStr());

                    string updateRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "posupdatetemp");
                    try
                    {
                        // A failure here is only logged. If the folder is still missing, the
                        // FileStream below throws and the outer catch returns "".
                        Directory.CreateDirectory(updateRoot);
                    }
                    catch (Exception ex)
                    {
                        Program.Log(string.Format("创建下载目录[{0}]出错:{1}", updateRoot, ex.ToString()));
                    }

                    string fileName = "version.xml";

                    string filepath = Path.Combine(updateRoot, fileName + "");

                    // FileMode.Create replaces any version.xml left by an earlier download.
                    using (FileStream stream = new FileStream(filepath, FileMode.Create))
                    {
                        stream.Write(resultdata, 0, resultdata.Length);
                    }
                    return filepath;
                }


            }
            catch (Exception ex)
            {
                Program.Log(string.Format("GetVersionXmlFile Error:{0}", ex.ToString()));
                return "";
            }

        }
        /// <summary>
        /// 根据文件名下载文件
        /// </summary>
        /// <returns></returns>
        public string GetVersionUpdateFile(string fileName)
        {
            try
            {

                string url = GetApiUrl("GetVersionUpdateFile", "BranchAPI");

                string jsonResult = WebHelper.PostApi(url + "?fileName=" + fileName, null, 10000);
                if (string.IsNullOrEmpty(jsonResult))
                {
                    throw new Exception("未接收到返回结果!");
                }

                WebResponseModel result = JsonDataContractJsonSerializer.Instance.DeserializeObject<WebResponseModel>(jsonResult);
                if (result == null)
                {
                    return "";
                }
                else
                {
                    if (!result.Success)
                    {
                        return result.Message;
                    }
                    byte[] resultdata = JsonDataContractJsonSerializer.Instance.DeserializeObject<byte[]>(result.Data.TryStr());

                    string updateRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "posupdatetemp");
                    try
                    {
                        Directory.CreateDirectory(updateRoot);
                    }
                    catch (Exception ex)
                    {
                        Program.Log(string.Format("创建下载目录[{0}]出错:{1}", updateRoot, ex.ToString()));
                    }

                    // By default the zip sits directly under the temp root and is extracted into
                    // the root itself; a single-segment name "main" gives root\main.zip.
                    string filepath = Path.Combine(updateRoot, fileName + ".zip");
                    string combineroot = updateRoot;
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // The name is split on backslashes; "plugins\report" gives
                        // ["plugins","report"], so combineroot becomes root\plugins, thisfilename
                        // "report", and filepath root\plugins\report.zip.
                        string[] files = fileName.Split("\\".ToCharArray());
                        if (files.Length > 1)
                        {
                            string thisfilename = string.Empty;
                            for (int i = 0; i < files.Length; i++)
                            {
                                if (i == files.Length - 1)
                                {
                                    thisfilename = files[i];
                                    break;
                                }
                                combineroot = Path.Combine(combineroot, files[i]);
                            }
                            // Containment is checked before any folder is created, so segments
                            // such as ".." that climb out of the root throw here. A rooted segment
                            // also fails, because Path.Combine would discard the root and the path
                            // would leave the folder.
                            if (!IsInsideFolder(updateRoot, combineroot))
                            {
                                throw new Exception(string.Format("文件名[{0}]超出下载目录!", fileName));
                            }
                            if (!Directory.Exists(combineroot))
                            {
                                Directory.CreateDirectory(combineroot);
                            }

                            filepath = Path.Combine(combineroot, thisfilename + ".zip");
                        }

                    }

                    // This second check also covers the single-segment case, where the loop never
                    // ran, and it checks the final zip path itself.
                    if (!IsInsideFolder(updateRoot, combineroot) || !IsInsideFolder(updateRoot, filepath))
                    {
                        throw new Exception(string.Format("文件名[{0}]超出下载目录!", fileName));
                    }

                    // An old zip with the same name is deleted first, with a short pause before
                    // the new one is created.
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                        System.Threading.Thread.Sleep(100);
                    }
                    using (FileStream stream = new FileStream(filepath, FileMode.Create))
                    {
                        stream.Write(resultdata, 0, resultdata.Length);
                    }


                    ZipHelper zp = new ZipHelper();
                    // The archive is extracted into the folder that holds the zip, so its entries
                    // land next to where the zip was written.
                    zp.UnZipFile(filepath, combineroot, "");
                    System.Threading.Thread.Sleep(200);
                    // The zip is removed once extracted, so only the unpacked content stays in the
                    // temp folder.
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                    }


                    // The returned path is the temp root joined with the name as given, without
                    // ".zip", for example root\plugins\report. Any failure along the way yields ""
                    // instead.
                    return Path.Combine(updateRoot, fileName); ;
                }


            }
            catch (Exception ex)
            {

                Program.Log(string.Format("GetVersionUpdateFile Error:{0}", ex.ToString()));

                return "";
            }

        }

        /// <summary>
        /// Both paths are resolved through Path.GetFullPath, which collapses ".." segments, and
        /// trailing separators are trimmed. The path counts as inside when it equals the root or
        /// begins with the root plus a separator, compared case-insensitively. Requiring the
        /// separator makes ...\posupdatetemp2\x fail for root ...\posupdatetemp.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(full, root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

    }
}
