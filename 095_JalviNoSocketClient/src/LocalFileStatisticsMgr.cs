/*
 * Counts API calls per controller and action per day and ships the counts to a server. SaveAPILog
 * updates an in-memory DayOperRecord on a background task, and a delayed task writes it to
 * record/<date>.dat under the application base directory about a minute later. When the date
 * changes, the old record is saved and UploadAll posts every file not dated today. Each file is
 * deleted once the server answers with State true. Server address, client identity and device
 * counts come from static properties set by callers.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace JalviNo.SocketClient
{
    public class LocalFileStatisticsMgr
    {
        /// <summary>
        /// LOCK_ITEM guards Current and its file, CHECK_ITEM guards adding keys to Records, and
        /// TH_ITEM guards starting the save task.
        /// </summary>
        static object LOCK_ITEM;
        static object CHECK_ITEM;

        static object TH_ITEM;

        /// <summary>
        /// Runs once on first use of the class: it ensures the record folder exists and reloads
        /// today's file, so counts saved earlier today carry on after a restart. A file that cannot
        /// be read or parsed is logged, and counting starts from zero.
        /// </summary>
        static LocalFileStatisticsMgr()
        {
            LOCK_ITEM = new object();
            CHECK_ITEM = new object();
            TH_ITEM = new object();

            var dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "record");
            if(!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            // Files are named by local date in yyyy-MM-dd form, the same value stored in Date and
            // used by SaveLocalRecord and DeleteLocalRecord.
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"record/{DateTime.Now.ToString("yyyy-MM-dd")}.dat");
            if(File.Exists(filePath))
            {
                lock(LOCK_ITEM)
                {
                    try
                    {
                        string jsonStr = File.ReadAllText(filePath);
                        if (!string.IsNullOrEmpty(jsonStr))
                            Current= JsonConvert.DeserializeObject<DayOperRecord>(jsonStr);
                    }
                    catch (Exception)
                    {
                        SocketLogger.Info("加载本地埋点文件失败");  
                    }
                }
            }
        }

        public static string ServerRoot { get; set; }

        public static string ClientID { get; set; }

        public static string ClientVersion { get; set; }

        public static int CloudPadDeviceCnt { get; set; }
        public static int EPosDeviceCnt { get; set; }
        public static int RegistedPointCnt { get; set; }
        public static int ConnectedDeviceCnt { get; set; }

        private static DayOperRecord Current { get; set; }

        /// <summary>
        /// Returns today's record, replacing it when the local date has moved on; the old day is
        /// written to its own file first so UploadAll, started right after, can find it.
        /// SaveLocalRecord takes LOCK_ITEM again, which C# lock allows on the same thread.
        /// </summary>
        private static DayOperRecord CheckAndGetCurrent()
        {
            lock(LOCK_ITEM)
            {
                if(Current==null)
                {
                    // ClientID and ClientVersion are copied at creation, so later changes to them
                    // show up only in the next day's record.
                    Current = new DayOperRecord()
                    {
                        ClientID = LocalFileStatisticsMgr.ClientID,
                        ClientVersion = LocalFileStatisticsMgr.ClientVersion,
                        Date= DateTime.Now.ToString("yyyy-MM-dd")
                    };
                }
                else
                {
                    if(Current.Date!=DateTime.Now.ToString("yyyy-MM-dd"))
                    {
                        SaveLocalRecord();
                        //重新初始化对象
                        Current = new DayOperRecord()
                        {
                            ClientID = LocalFileStatisticsMgr.ClientID,
                            ClientVersion = LocalFileStatisticsMgr.ClientVersion,
                            Date = DateTime.Now.ToString("yyyy-MM-dd")
                        };

                        //扫描目录下的历史文件
                        UploadAll();
                    }
                }
            }
            return Current;
        }

        /// <summary>
        /// Returns at once; counting happens on a thread-pool task. For ('Order', 'Get') the key is
        /// 'OrderController_Get', and a name already ending in Controller is kept as is.
        /// </summary>
        public static void SaveAPILog(string controllerName,string actionName,bool isError=false)
        {
            Task.Factory.StartNew(() => {
                if(!controllerName.EndsWith("Controller"))
                {
                    controllerName = controllerName + "Controller";
                }
                //控制器+方法
                string key = string.Format("{0}_{1}",controllerName, actionName);

                lock (LOCK_ITEM)
                {
                    var current = CheckAndGetCurrent();
                    lock (CHECK_ITEM)
                    {
                        // A missing key first gets a zeroed FunOperRecord, so the indexer below
                        // always finds an entry.
                        if (!current.Records.ContainsKey(key))
                        {
                            current.Records.TryAdd(key, new FunOperRecord()
                            {
                                Controller = controllerName,
                                Action = actionName
                            });
                        }
                    }
                    var funRecord=current.Records[key];

                    if (!isError)
                        funRecord.AddOne();
                    else
                        funRecord.AddOneError();
                }

                // Every logged call requests a deferred save instead of writing the file each
                // time.
                CheckBackThread();
            });
        }

        /// <summary>
        /// Posts data as UTF-8 JSON and returns the response body as text, or null after logging
        /// when the request fails.
        /// </summary>
        private static string PostRequest(string url,string data)
        {
            string result = null;
            try
            {
                byte[] requestData=Encoding.UTF8.GetBytes(data);

                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Content-Type", "application/json");

                    client.Headers.Add("ContentLength", requestData.Length.ToString());


                    byte[] bResp = client.UploadData(url, "POST", requestData);
                    result = Encoding.UTF8.GetString(bResp);
                }
            }
            catch(Exception ex)
            {
                SocketLogger.Info("GetRequestError:" + url);
                SocketLogger.Info(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs in the background and uploads each stored day except today, one file at a time;
        /// unreadable files are logged and skipped, and files whose upload fails stay for a later
        /// run.
        /// </summary>
        public static void UploadAll()
        {
            Task.Factory.StartNew(() => {
                string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "record");
                if (Directory.Exists(dirPath))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                    var files = dirInfo.GetFiles("*.dat");
                    foreach (var fi in files)
                    {
                        try
                        {
                            string jsonStr = File.ReadAllText(fi.FullName);
                            var dayRecord = JsonConvert.DeserializeObject<DayOperRecord>(jsonStr);
                            if (dayRecord == null)
                            {
                                continue;
                            }
                            if(dayRecord.Date!= DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                UploadAPILog(dayRecord);
                            }
                        }
                        catch(Exception ex)
                        {
                            SocketLogger.Info("read APILog file error:" + ex.Message);
                        }
                    }
                }
            });
        }


        private static void UploadAPILog(DayOperRecord record)
        {          
            try
            {
                // Device counts sent are the values at upload time, not those of the recorded day.
                record.EPosDeviceCnt = EPosDeviceCnt;
                record.CloudPadDeviceCnt = CloudPadDeviceCnt;
                record.RegistedPointCnt = RegistedPointCnt;
                record.ConnectedDeviceCnt = ConnectedDeviceCnt;

                // A trailing slash on ServerRoot is trimmed, so 'root/' and 'root' give the same
                // endpoint.
                string requestUrl = string.Format("{0}/api/ClientLog/SaveAPILog",ServerRoot.TrimEnd('/'));
                string jsonStr=JsonConvert.SerializeObject(record);
                string respStr = PostRequest(requestUrl, jsonStr);
               
                if (!string.IsNullOrEmpty(respStr))
                {
                    SocketLogger.Info("UploadAPILog return:" + respStr);
                    var jrValue=JsonConvert.DeserializeObject<JRResult>(respStr);
                    // The local file is deleted only when State is true; any other reply leaves it
                    // for a retry.
                    if (jrValue.State)
                    {
                        DeleteLocalRecord(record);
                    }
                }
            }
            catch(Exception ex)
            {
                SocketLogger.Info("UploadAPILog error:" + ex.Message);
            }
        }

        private static Task backTask = null;

        /// <summary>
        /// Marks the record dirty and starts a delayed save: the task waits 60 seconds, then writes
        /// Current if anything was logged since the last save. While that task is running, later
        /// calls only set the flag, so a burst of calls leads to a single write.
        /// </summary>
        private static void CheckBackThread()
        {
            needSaveLocal = true;
            if (backTask != null)
            {
                if (backTask.Status == TaskStatus.Running)
                {
                    return;
                }
            }
            lock (TH_ITEM)
            {
                // The check is repeated under TH_ITEM so that two callers passing the first check
                // do not both start a task.
                if (backTask != null)
                {
                    if (backTask.Status == TaskStatus.Running)
                    {
                        return;
                    }
                }
                backTask = Task.Factory.StartNew(() => {
                    Thread.Sleep(60000);
                    if(needSaveLocal)
                    {
                        needSaveLocal = false;
                        SaveLocalRecord();
                    }
                });
            }
        }

        static bool needSaveLocal = false;

        private static void SaveLocalRecord()
        {
            lock(LOCK_ITEM)
            {
                try
                {
                    // Writes Current to the file named by its own Date, overwriting any earlier
                    // save of that day.
                    string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"record/{Current.Date}.dat");
                    string jsonStr = JsonConvert.SerializeObject(Current);
                    File.WriteAllText(filePath, jsonStr);
                }
                catch(Exception ex)
                {
                    SocketLogger.Info("SaveLocalRecordError:" + ex.Message);
                }
            }
        }

        private static void DeleteLocalRecord(DayOperRecord record)
        {
            
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"record/{record.Date}.dat");           
            if(File.Exists(filePath))
            {             
                File.Delete(filePath);
            }
        }
    }

    /// <summary>
    /// 采集某一日的全部操作日志
    /// </summary>
    public class DayOperRecord
    {
        public DayOperRecord()
        {
            // Records starts empty, so a new day's record can take keys at once.
            this.Records = new ConcurrentDictionary<string, FunOperRecord>();
        }

        public string ClientID { get; set; }

        public string ClientVersion { get; set; }

        public int CloudPadDeviceCnt { get; set; }
        public int EPosDeviceCnt { get; set; }
        public int RegistedPointCnt { get; set; }
        public int ConnectedDeviceCnt { get; set; }

        public string Date { get; set; }

        /// <summary>
        /// Keyed by 'Controller_Action', as built in SaveAPILog.
        /// </summary>
        public ConcurrentDictionary<string, FunOperRecord> Records { get; set; }
    }

    public class FunOperRecord
    {
        public string Controller { get; set; }

        public string Action { get; set; }

        public int Count
        {
            get;set;
        }

        public int ErrorCount { get; set; }

        /// <summary>
        /// Per-entry lock, so concurrent increments on one entry are applied one at a time.
        /// </summary>
        private object LOCK_ITEM = new object();
        public void AddOne()
        {
            lock (LOCK_ITEM)
                Count++;
        }

        public void AddOneError()
        {
            lock (LOCK_ITEM)
                ErrorCount++;
        }
    }


    /// <summary>
    /// Shape of the server's reply to an upload; only State is consulted.
    /// </summary>
    class JRResult
    {
        public bool State { get; set; }

        public string Code { get; set; }

        public string Msg { get; set; }

        public object Data { get; set; }
    }
}
