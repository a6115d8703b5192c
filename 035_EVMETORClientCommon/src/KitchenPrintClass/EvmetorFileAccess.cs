/*
 * Keeps kitchen-print jobs as binary-serialized files under PrintTaskDir in the application
 * folder, and writes the text logs around them. CreateTask names each job title_printId_taskId, so
 * the leading letter and the underscore-separated segments carry its state and routing. GetAllTask
 * and GetTaskById find a printer's jobs with the pattern "?_id_*" and sort them oldest first. A
 * failed job moves N→R→X through MoveErrorFile, or N→R→X→Y through ReSetRFile, and then goes to
 * the Error folder, where dish print flags are reset through services. Finished jobs are moved to
 * Complete, or deleted after their content is logged. Log writers share static lock objects, so
 * writers in this process append one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// 文件访问类
    /// </summary>
    public static class EvmetorFileAccess
    {
        /// <summary>
        /// 写入错误信息
        /// </summary>
        /// <param name="ex"></param>
        public static void WriteErrorFile(Exception ex)
        {
            // lockobject1 is used only here, so error logging never waits behind the kitchen-print
            // logs that hold lockprint.
            lock (lockobject1)
            {
                
                string path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\ErrorFile.txt";
                StreamWriter sw = null;
                try
                {
                    // Append mode creates ErrorFile.txt when it is missing and otherwise adds to
                    // its end.
                    sw = new StreamWriter(path, true, Encoding.UTF8);
                    // The first line gives only the message, and the next gives the full exception
                    // text with its stack trace, each stamped with the current time.
                    sw.WriteLine(@"error:" + DateTime.Now.ToString() + ":" + ex.Message);
                    sw.WriteLine(@"error:" + DateTime.Now.ToString() + ":" + ex.ToString());
                }
                catch (Exception)
                { }
                finally
                {
                    // Any failure while writing is swallowed by the empty catch, so this method
                    // never throws to its caller. The writer is still closed here.
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
        }

        /// <summary>
        /// Writes only when a DebugFile.txt marker exists in the application folder, so debugging
        /// is turned on by creating that file. Output goes to one file per day and printer name:
        /// printname "3" writes to "&lt;yyyyMMdd&gt;DebugFile3.txt".
        /// </summary>
        public static void DebugeWriteErrorFile(string strinput, string printname)
        {

            if (!File.Exists(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\DebugFile.txt"))
            { return; }

            string strpath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\" + DateTime.Now.ToString("yyyyMMdd") + @"DebugFile" + printname + ".txt";
            try
            {
                // FileMode.Append creates the file if needed and writes at its end.
                // FileShare.ReadWrite lets other handles open it at the same time, because no lock
                // is taken in this method.
                using (FileStream fileStream = new FileStream(strpath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter swStream = new StreamWriter(fileStream, Encoding.UTF8))
                    {
                        swStream.WriteLine("debug:" + strinput);
                    }

                }
            }
            catch (Exception EE)
            {
                throw EE;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Unlike DebugeWriteErrorFile, there is no marker check and no prefix. The line is written
        /// as given to PrintLogFile + filename + yyyyMMdd + ".txt".
        /// </summary>
        public static void PrintLogWriteErrorFile(string strinput, string filename)
        {
            string strpath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintLogFile" + filename + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            try
            {
                using (FileStream fileStream = new FileStream(strpath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter swStream = new StreamWriter(fileStream, Encoding.UTF8))
                    {
                        swStream.WriteLine(strinput);
                    }

                }
            }
            catch (Exception EE)
            {
                throw EE;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 读取错误文件内容
        /// </summary>
        /// <returns></returns>
        public static string ReadErrorFile()
        {
            // Reads the same file that WriteErrorFile appends to.
            string path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\ErrorFile.txt";
            string txt = "";
            StreamReader sr = null;
            try
            {
                // A missing file gives an empty string. Read errors are not caught: they propagate
                // after the finally block closes the reader.
                if (File.Exists(path))
                {
                    sr = new StreamReader(path, Encoding.UTF8);
                    txt = sr.ReadToEnd();
                }
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }
            return txt;
        }

        /// <summary>
        /// 当前工作目录
        /// </summary>
        private static string _CurrentTaskPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir\";
        /// <summary>
        /// 已经工作的目录
        /// </summary>
        private static string _CurrentCompleteTaskPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir\Complete\";
        /// <summary>
        /// 错误任务目录
        /// </summary>
        private static string _CurrentErrorTaskPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintTaskDir\Error\";


        /// <summary>
        /// 写任务执行厨打打印机编号
        /// </summary>
        /// <param name="PrintId">打印机编号</param>
        public static void WriterPrinterTask(string PrintId)
        {
            // The file name is the current time to the second plus a ".PrintId" extension. Two
            // calls in the same second append to the same file, because append is true.
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".PrintId";
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(path, true, Encoding.UTF8);
                sw.WriteLine(PrintId);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
        }


        /// <summary>
        /// 获取B文件名
        /// </summary>
        /// <returns>如果获取的数据为空，则返回空列表，否则返回文件名的数组</returns>
        public static string[] GetFinishNFilesName()
        {
            // Returns an empty array instead of letting GetFiles throw when the folder is missing.
            // GetFiles returns full paths, which is what DelFiles expects.
            if (!Directory.Exists(_CurrentTaskPath)) return new string[] { };
            return Directory.GetFiles(_CurrentTaskPath, @"B_*");
        }

        /// <summary>
        /// 获取没打印完的全单
        /// </summary>
        /// <returns></returns>
        public static string[] GetFinishYFilesName()
        {
            // Y_ jobs are among the heads that GetTaskById skips.
            if (!Directory.Exists(_CurrentTaskPath)) return new string[] { };
            return Directory.GetFiles(_CurrentTaskPath, @"Y_*");
        }

        /// <summary>
        /// 获取完成了F文件名
        /// </summary>
        /// <returns>如果获取的数据为空，则返回空列表，否则返回文件名的数组</returns>
        public static string[] GetFinishFilesName()
        {
            // F_ files are the ones DelFiles logs with a project-id header.
            if (!Directory.Exists(_CurrentTaskPath)) return new string[] { };
            return Directory.GetFiles(_CurrentTaskPath, @"F_*");
        }

        /// <summary>
        /// 获取完成了M文件名
        /// </summary>
        /// <returns>如果获取的数据为空，则返回空列表，否则返回文件名的数组</returns>
        public static string[] SafeGetFinishFilesName()
        {
            // Despite its name, this returns files with the M_ head, which SafeDelFiles logs with
            // its header.
            if (!Directory.Exists(_CurrentTaskPath)) return new string[] { };
            return Directory.GetFiles(_CurrentTaskPath, @"M_*");
        }

        /// <summary>
        /// 获取完成了所有文件
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllFilesName()
        {
            if (!Directory.Exists(_CurrentTaskPath)) return new string[] { };
            // "*_*" matches every file name containing an underscore, whatever its head letter.
            return Directory.GetFiles(_CurrentTaskPath, @"*_*");
        }

        /// <summary>
        /// 修改任务编号
        /// </summary>
        /// <param name="oldFileName">老文件名</param>
        /// <param name="newprintId">新任务编号</param>
        /// <param name="OldPrintName">老任类型名称</param>
        public static void ReSetFile(string oldFileName, int newprintId, string OldPrintName)
        {
            // oldFileName is a bare name relative to the task folder, and a missing file is a
            // silent no-op. The name is parsed into TaskInfo, changed, and rebuilt with
            // CreateTaskInfoName. File.Move throws if the new name already exists.
            if (File.Exists(_CurrentTaskPath + oldFileName) == false) return;
            TaskInfo task = TaskInfo.CreateTaskInfo(oldFileName);
            task.PrintId = newprintId.ToString();
            task.OldPrintName = OldPrintName;
            File.Move(_CurrentTaskPath + oldFileName, _CurrentTaskPath + task.CreateTaskInfoName());
        }

        /// <summary>
        /// 将任务类型改为B
        /// </summary>
        /// <param name="oldFileName">老文件名</param>
        public static void ReSetNFile(string oldFileName)
        {
            // Same rename pattern as ReSetFile, but only the head letter changes, to "B". The
            // PrintId is kept.
            if (File.Exists(_CurrentTaskPath + oldFileName) == false) return;
            TaskInfo task = TaskInfo.CreateTaskInfo(oldFileName);
            task.Head = "B";
            File.Move(_CurrentTaskPath + oldFileName, _CurrentTaskPath + task.CreateTaskInfoName());
        }

        /// <summary>
        /// 修改任务编号
        /// </summary>
        /// <param name="oldFileName">老文件名</param>
        /// <param name="newprintId">新任务编号</param>
        /// <param name="OldPrintName">老任类型名称</param>
        public static string ReSetRFile(string oldFileName, int newprintId, string OldPrintName)
        {
            // Returns an empty string when the file is missing. Otherwise it returns the new bare
            // name, so the caller can keep tracking the renamed job.
            if (File.Exists(_CurrentTaskPath + oldFileName) == false) return "";
            TaskInfo task = TaskInfo.CreateTaskInfo(oldFileName);
            task.PrintId = newprintId.ToString();
            task.OldPrintName = OldPrintName;
            // Each call moves the head one step: N→R, then R→X, then X→Y. Any other head, for
            // example B or F, is kept, and only PrintId and OldPrintName change.
            switch (task.Head)
            {
                case "N":
                    task.Head = "R";
                    break;
                case "R":
                    task.Head = "X";
                    break;
                case "X":
                    task.Head = "Y";
                    break;
            }
            string fileName = task.CreateTaskInfoName();
            File.Move(_CurrentTaskPath + oldFileName, _CurrentTaskPath + fileName);
            return fileName;
        }

        /// <summary>
        /// ReSetFFile
        /// </summary>
        /// <param name="oldFileName"></param>
        public static void ReSetFFile(string oldFileName)
        {
            // Marks a job as F, the head that DelFiles recognises when it writes a log header.
            if (File.Exists(_CurrentTaskPath + oldFileName) == false)
                return;
            TaskInfo task = TaskInfo.CreateTaskInfo(oldFileName);
            task.Head = "F";
            File.Move(_CurrentTaskPath + oldFileName, _CurrentTaskPath + task.CreateTaskInfoName());
        }

        /// <summary>
        /// 删除文件，并记录文件中的信息
        /// </summary>
        public static void DelFiles(string[] FileIds)
        {
            // FileIds are full paths, as returned by the GetFinish*FilesName methods. Each file is
            // deserialized, its content commands are logged under the project id, and then it is
            // deleted. Nothing is caught here, so one unreadable file stops the loop, leaving it
            // and every later file in place.
            for (int i = 0; i < FileIds.Length; i++)
            {
                //要么错误，要么下载成功
                using (FileStream desrial = new FileStream(FileIds[i], FileMode.Open))
                {
                    //设置一个反序列化实例  
                    BinaryFormatter dser = new BinaryFormatter();
                    //把指定的文件反序列化为一个对象  
                    List<Printer.PirntCommands> obj = dser.Deserialize(desrial) as List<Printer.PirntCommands>;
                    // The split runs on the full path, not just the file name. Part 0 ends with
                    // the folder plus the head letter, and part 1 is the second '_' segment, which
                    // is logged as the project id.
                    string[] lstrNames = FileIds[i].Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    // The continue also skips the File.Delete after the using block, so files with
                    // fewer than three segments stay in the folder.
                    if (lstrNames == null || lstrNames.Length < 3)
                    {
                        continue;
                    }
                    //版本1。
                    if (lstrNames[0].LastIndexOf(@"\F") == lstrNames[0].Length - 2)//只有F要产生日志
                        WriteLogs("方案编号:" + lstrNames[1] + ":" +
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), lstrNames[1]);
                    // Only commands flagged IsContent are written to the project log. Other
                    // commands in the list are dropped silently.
                    foreach (Printer.PirntCommands pco in obj)
                    {
                        if (pco.IsContent)
                            WriteLogs(pco.Command, lstrNames[1]);
                    }
                }
                // The delete runs after the using block has closed the stream, so the file's own
                // open handle does not block it.
                File.Delete(FileIds[i]);
            }
        }
        /// <summary>
        /// 删除文件，并记录文件中的信息
        /// </summary>
        public static void SafeDelFiles(string[] FileIds)
        {
            // Same flow as DelFiles, with two differences. Each file is read inside a try, so a
            // failure is written to ErrorFile.txt and the loop goes on. The project id is taken
            // from the third underscore segment instead of the second.
            for (int i = 0; i < FileIds.Length; i++)
            {
                //要么错误，要么下载成功
                try
                {
                    using (FileStream desrial = new FileStream(FileIds[i], FileMode.Open))
                    {
                        //设置一个反序列化实例  
                        BinaryFormatter dser = new BinaryFormatter();
                        //把指定的文件反序列化为一个对象  
                        List<Printer.PirntCommands> obj = dser.Deserialize(desrial) as List<Printer.PirntCommands>;
                        // For a path ending in "\M_a_b_c", part 0 ends with "\M", and lstrNames[2]
                        // is "b", which is the value logged as the project id below.
                        string[] lstrNames = FileIds[i].Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (lstrNames == null || lstrNames.Length < 3)
                        {
                            // As in DelFiles, names with fewer than three segments are left
                            // undeleted, because continue skips the delete at the end of the loop
                            // body.
                            continue;
                        }
                        //版本1。
                            if (lstrNames[0].LastIndexOf(@"\M") == lstrNames[0].Length - 2)
                                WriteLogs("方案编号:" + lstrNames[2], lstrNames[2]);
                        foreach (Printer.PirntCommands pco in obj)
                        {
                            if (pco.IsContent)
                                WriteLogs(pco.Command, lstrNames[2]);
                        }
                    }
                }
                catch (Exception EE)
                {
                    // Errors are recorded and not rethrown, so the delete below still runs for a
                    // file that could not be read.
                    EvmetorFileAccess.WriteErrorFile(EE);
                }
                // File.Delete is outside the try, so an IO error here still propagates and ends
                // the loop.
                File.Delete(FileIds[i]);
            }
        }
        /// <summary>
        /// 获取任务命令
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        public static object GetTaskCommand(string fileName)
        {
            // Deserializes whatever object the file holds. A SerializationException means the
            // content cannot be read, so the file is logged, deleted and reported as null. Other
            // exceptions, such as a missing file, propagate.
            try
            {
                //要么错误，要么下载成功
                using (FileStream serial = new FileStream(fileName, FileMode.Open))
                {
                    //设置一个反序列化实例  
                    BinaryFormatter bf = new BinaryFormatter();
                    //把指定的文件反序列化为一个对象  
                    {
                        object obj = bf.Deserialize(serial);
                        return obj;
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                WriteErrorFile(ex);
                // The using block disposes the stream before this catch runs, so the delete is not
                // blocked by the method's own handle.
                File.Delete(fileName);
                return null;
            }
        }

        /// <summary>
        /// 获取PrintId的任务文件
        /// </summary>
        /// <param name="PrintId">任务id</param>
        /// <returns>返回按创建时间排序的任务文件</returns>
        public static FileInfo[] GetAllTask(int PrintId)
        {
            // The folder is created so that GetFiles cannot throw. An empty folder just yields an
            // empty array.
            if (!Directory.Exists(_CurrentTaskPath))
            {
                Directory.CreateDirectory(_CurrentTaskPath);
            }

            DirectoryInfo dyinfo = new DirectoryInfo(_CurrentTaskPath);
            // "?" matches exactly one head letter. For PrintId 15 the pattern matches "N_15_x" and
            // "R_15_x", but not "N_150_x", because an underscore must follow the id.
            FileInfo[] finfoarry = dyinfo.GetFiles("?_" + PrintId.ToString() + "_*");
            if (finfoarry != null && finfoarry.Count() > 0)
                finfoarry = finfoarry.OrderBy(f => f.CreationTime).ToArray();
            return finfoarry;
        }

        /// <summary>
        /// 获取PrintId的任务
        /// </summary>
        /// <param name="PrintId">任务id</param>
        /// <returns>返回任务内容</returns>
        public static object GetTaskById(int PrintId, out string fileName)
        {
            // Picks the oldest job for this printer that is still to be printed. It skips heads F,
            // M and Y, deserializes the file and returns the object. fileName is set to null
            // before any early return, so callers can test it.
            if (!Directory.Exists(_CurrentTaskPath))
            {
                Directory.CreateDirectory(_CurrentTaskPath);
            }

            DirectoryInfo dyinfo = new DirectoryInfo(_CurrentTaskPath);
            FileInfo[] finfoarry = dyinfo.GetFiles("?_" + PrintId.ToString() + "_*");
            if (finfoarry != null && finfoarry.Count() > 0)
                finfoarry = finfoarry.OrderBy(f => f.CreationTime).ToArray();
            string[] taskNames = finfoarry.Select(query => query.FullName).ToArray();
            fileName = null;
            if (taskNames == null || taskNames.Length == 0)
                return null;
            //优先正常任务
            string[] fNames = new string[] { "F", "M", "Y" };
            // The head letter is the first character after the last backslash of the full path. A
            // file is skipped when that letter is F, M or Y.
            string taskName = taskNames.FirstOrDefault(query => !fNames.Contains(query.Substring(query.LastIndexOf("\\") + 1, 1)));
            if (taskName == null)
                return null;

            // fileName is the bare name, which is the form ReSetRFile, MoveErrorFile and
            // MoveCompleteFile expect, since they add the task folder themselves.
            fileName = taskName.Substring(taskName.LastIndexOf("\\") + 1);//返回文件名。
            try
            {
                using (FileStream desrial = new FileStream(taskName, FileMode.Open))
                {
                    //设置一个反序列化实例  
                    BinaryFormatter dser = new BinaryFormatter();
                    //把指定的文件反序列化为一个对象  
                    object obj = dser.Deserialize(desrial);
                    return obj;
                }
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                WriteErrorFile(ex);
                File.Delete(taskName);
                // Unlike GetTaskCommand, the unreadable file is deleted and the exception is
                // rethrown instead of returning null.
                throw ex;
            }
        }

        /// <summary>
        /// 创建任务
        /// </summary>
        /// <param name="title">打印任务标题</param>
        /// <param name="taskId">任务Id(0)</param>
        /// <param name="printId">打印机Id</param>
        /// <returns></returns>
        public static bool CreateTask(string title, string taskId, int printId,  List<Printer.PirntCommands> sersizelistobject,ref string fileName)
        {
            // The job file name is title_printId_taskId. Segment 1 is therefore the printer id
            // that GetAllTask and GetTaskById match, and the same segment that
            // WritePrintAbnormalReason and MoveErrorFile read as a project id.
            if (!Directory.Exists(_CurrentTaskPath))
            {
                Directory.CreateDirectory(_CurrentTaskPath);
            }
            fileName = title + "_" + printId.ToString() + "_" + taskId.ToString();
            try
            {
                // FileMode.Create overwrites an existing job with the same name.
                using (FileStream serial = new FileStream(_CurrentTaskPath + fileName, FileMode.Create, FileAccess.Write))
                {
                    //设置一个序列化实例  
                    BinaryFormatter bf = new BinaryFormatter();
                    //将一个对象序列化为指定的文件  
                    bf.Serialize(serial, sersizelistobject);
                }
            }
            catch (Exception ex)
            {
                // When the normal write fails, the failure is logged under the printer id and
                // reported through WritePrintAbnormalReason, and the same command list is written
                // into the Error folder. This second write is not guarded, so its exception
                // reaches the caller instead of a false result.
                WriteLogs(string.Format("生成任务失败：{0}", ex.Message), printId.ToString());

              
                if (!System.IO.Directory.Exists(_CurrentErrorTaskPath))
                {
                    System.IO.Directory.CreateDirectory(_CurrentErrorTaskPath);
                }
                WritePrintAbnormalReason(fileName, "生成任务失败：" + ex.Message);

                using (FileStream serial = new FileStream(_CurrentErrorTaskPath + fileName, FileMode.Create, FileAccess.Write))
                {
                    //设置一个序列化实例  
                    BinaryFormatter bf = new BinaryFormatter();
                    //将一个对象序列化为指定的文件  
                    bf.Serialize(serial, sersizelistobject);
                }
                // fileName has already been set through ref, so the caller knows the name even
                // when false is returned.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 微餐厅3正餐订单缓存目录(结账时保存,完成支付时读取)
        /// </summary>
        private static string _CurrentWCT3OrderTaskPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\WCT3OrderTaskDir\";

        /// <summary>
        /// 保存微餐厅3订单缓存文件(同名覆盖)
        /// </summary>
        public static bool CreateWCT3OrderTask(string fileName, object task)
        {
            // The write overwrites any cache file with the same name. Every failure, including
            // folder creation, is written to ErrorFile.txt and reported as false.
            try
            {
                if (!Directory.Exists(_CurrentWCT3OrderTaskPath))
                {
                    Directory.CreateDirectory(_CurrentWCT3OrderTaskPath);
                }
                using (FileStream serial = new FileStream(_CurrentWCT3OrderTaskPath + fileName, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(serial, task);
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteErrorFile(ex);
                return false;
            }
        }

        /// <summary>
        /// 读取微餐厅3订单缓存文件,没有时返回 null
        /// </summary>
        public static object GetWCT3OrderTask(string fileName)
        {
            string path = _CurrentWCT3OrderTaskPath + fileName;
            // Reuses GetTaskCommand, so an unreadable cache file is deleted and null is returned.
            // A missing file also returns null.
            return File.Exists(path) ? GetTaskCommand(path) : null;
        }

        /// <summary>
        /// 写厨打异常原因
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public static bool WritePrintAbnormalReason(string fileName, string errorMsg)
        {
            try
            {
                // The name is split on '_': segment 1 is the project id, segment 2 the bill
                // number, and segment 3 "table-ids". For "N_15_B1_T5-3~5" the result is project
                // 15, bill "B1", table "T5", and dishes with IntId 3, 4 and 5. For "...T5-7" it is
                // one dish with IntId 7.
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    List<OrderDishModel> printDishList = new List<OrderDishModel>();

                    // A name with too few segments, or with no '-' in segment 3, throws
                    // IndexOutOfRangeException, which the catch logs before returning false.
                    string[] fileNameArr = fileName.Split('_');
                    int prjId = fileNameArr[1].TryInt();
                    string billNo = fileNameArr[2];
                    string intids = fileNameArr[3];

                    string[] intidsArr = intids.Split('-');
                    string tableno = intidsArr[0];
                    if (intidsArr[1].Contains("~"))
                    {
                        string[] tempArr = intidsArr[1].Split('~');
                        int sintid = tempArr[0].TryInt();
                        int eintid = tempArr[1].TryInt();
                        // The range is inclusive. If the start is above the end, no dish is added
                        // and the service is still called with an empty list.
                        for (int i = sintid; i <= eintid; i++)
                        {
                            printDishList.Add(new OrderDishModel()
                            {
                                ChBillno = billNo,
                                ChTableno = tableno,
                                IntId = i
                            });
                        }
                    }
                    else
                    {
                        int inid = intidsArr[1].TryInt();

                        printDishList.Add(new OrderDishModel()
                        {
                            ChBillno = billNo,
                            ChTableno = tableno,
                            IntId = inid
                        });
                    }

                    ICpProjectService prjService = ServiceProxy.Create<ICpProjectService>();
                    // The service's own result is returned, so true means the server accepted the
                    // reason.
                    return prjService.SavePrintAbnormalReason(null, printDishList, errorMsg, prjId);
                }
                else
                {
                    // Null or whitespace names never reach the service.
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("写厨打异常原因失败", ex);
                return false;
            }
        }

       

        /// <summary>
        /// 写厨打日志
        /// </summary>
        /// <param name="strinput">类容</param>
        /// <param name="projectid">方案编号</param>
        public static void WriteLogs(string strinput,string projectid)
        {
            // Writes to one file per project id and day under Log\KitchenPrintLog. lockprint is
            // shared with WriteTakeAwayMonitorLogs, so those two writers also wait for each other.
            // There is no catch, so write or cleanup errors reach the caller.
            lock (lockprint)
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\KitchenPrintLog"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\KitchenPrintLog");
                }
                string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\KitchenPrintLog\厨打方案日志" + projectid + "-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                StreamWriter sw = null;
                try
                {
                    using (sw = new StreamWriter(path, true, Encoding.UTF8))
                    {
                        sw.WriteLine(strinput);
                    }
                    // 清理超过20个以外的历史日志
                    DirectoryInfo oDir = new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\KitchenPrintLog");
                    // The cleanup counts log files of every project together, by creation time.
                    // With 23 files, Take(3) selects the three oldest for deletion, and the newest
                    // 20 remain.
                    List<FileInfo> files = oDir.GetFiles("厨打方案日志*.txt")
                        .OrderBy(p => p.CreationTime)
                        .ToList();
                    if (files != null && files.Count > 20)
                    {
                        // 删除最新20个以前的日志文件
                        List<FileInfo> overFiles = files.Take(files.Count - 20).ToList();
                        foreach (FileInfo f in overFiles)
                        {
                            f.Delete();
                        }
                    }
                    
                }
                
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
        }

        /// <summary>
        /// 写外卖监控日志
        /// </summary>
        /// <param name="strinput">类容</param>
        public static void WriteTakeAwayMonitorLogs(string strinput)
        {
            // One file per day under Log\TakeAwayMonitorPrintLog. Unlike WriteLogs, old files are
            // never pruned.
            lock (lockprint)
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\TakeAwayMonitorPrintLog"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\TakeAwayMonitorPrintLog");
                }
                string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\Log\TakeAwayMonitorPrintLog\外卖监控日志-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                StreamWriter sw = null;
                try
                {
                    sw = new StreamWriter(path, true, Encoding.UTF8);
                    sw.WriteLine(strinput);

                }

                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }
                }
            }
        }


        /// <summary>
        /// 删除任务文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        public static void DeleteFile(string fileName)
        {
            // fileName is a bare name in the task folder. A missing file is ignored.
            if (File.Exists(_CurrentTaskPath + fileName))
            {
                File.Delete(_CurrentTaskPath + fileName);
            }
        }

        /// <summary>
        /// 将文件移动到错误目录
        /// </summary>
        /// <param name="fileName">文件名</param>
        public static void MoveErrorFile(string fileName)
        {
            // Handles a failed print attempt. The first two failures only rename the job so it is
            // retried. Later failures move it to the Error folder, and for order jobs the dishes'
            // kitchen-print flag is reset to "2" through the services.
            if (!File.Exists(_CurrentTaskPath + fileName)) return;

            if (!Directory.Exists(_CurrentTaskPath))
            {
                Directory.CreateDirectory(_CurrentTaskPath);
            }

            if (!Directory.Exists(_CurrentErrorTaskPath))
            {
                Directory.CreateDirectory(_CurrentErrorTaskPath);
            }
            // An older copy with the same name is removed first, because File.Move will not
            // overwrite an existing file.
            if (File.Exists(_CurrentErrorTaskPath + fileName))
            {
                File.Delete(_CurrentErrorTaskPath + fileName);
            }


            // IndexOf(...) == 0 tests whether the name starts with the letter. An N job becomes R
            // and stays in the task folder for another attempt. An R job becomes X in the same
            // way.
            if (fileName.IndexOf("N") == 0)
            {
                string newFileName = "R" + fileName.Substring(1);
                File.Move(_CurrentTaskPath + fileName, _CurrentTaskPath + newFileName);
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogs(string.Format("第一次打印失败，文件{0}切换为 {1}", fileName, newFileName));
                return;
            }
            else if (fileName.IndexOf("R") == 0)
            {
                string newFileName = "X" + fileName.Substring(1);
                File.Move(_CurrentTaskPath + fileName, _CurrentTaskPath + newFileName);
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogs(string.Format("第二次打印失败，文件{0}切换为 {1}", fileName, newFileName));
                return;
            }
            // Every other head, including X, falls through to the Error folder.
            EVMETOR.Middleware.Logger.WriteKitchenPrintLogs(string.Format("连续三次打印失败，转移错误文件"));
            System.IO.File.Move(_CurrentTaskPath + fileName, _CurrentErrorTaskPath + fileName);
            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤40】" + _CurrentErrorTaskPath + fileName);

            //小费功能的打印任务厨打超过三次，则不做状态修改。
            if(fileName.Contains("Test"))
            {
                return;
            }

            //3次分之后才会将品项厨打标识恢复成[2:未厨打]
            ICpProjectService projectServiceClient = ServiceProxy.Create<ICpProjectService>();
            // The project-to-dish mapping is loaded once and passed to every GetPrintDishList
            // call.
            List<CpProjectModel> listAllProject = projectServiceClient.GetDishProject();
            bool flag = false;

            //项目的ID_账单编号_品项
            string[] fileNameArr = fileName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            // Only names with exactly four segments are processed. Any other name leaves flag
            // false.
            if (fileNameArr.Length == 4)//N_15_19120900003_供0-1
            {
                int prjId = fileNameArr[1].TryInt();

                string billno = fileNameArr[2].ToString();
                // Segment 3 must split on '-' into exactly two parts. Part 1 is split on '~' into
                // the id list: "供0-1" gives ["1"], and "x-all" gives ["all"], which
                // GetPrintDishList treats as every dish of the project.
                string[] arrIntids = fileNameArr[3].ToString().Split('-');
                if (arrIntids != null && arrIntids.Length == 2)
                {
                    List<string> intids = arrIntids[1].ToString().Split('~').ToList();

                    IOrderMasterService orderClient = ServiceProxy.Create<IOrderMasterService>();
                    IKitchenPrintService kitchenClient = ServiceProxy.Create<IKitchenPrintService>();

                    // The bill is looked up first as an order master. When none is found, it is
                    // looked up as a temporary order, and the same filter and flag update run on
                    // its tables.
                    OrderMasterModel ordermodel = orderClient.GetOrderMasterModelByBillNo(billno);
                    if (ordermodel != null)
                    {
                        foreach (OrderTableModel table in ordermodel.Tables)
                        {
                            //获取具体打印的品项
                            List<OrderDishModel> printDishList = GetPrintDishList(table.OrderDishes.ToList(), intids, prjId,listAllProject);
                            if (printDishList != null && printDishList.Count > 0)
                            {
                                // flag is overwritten for each table that has matching dishes, so
                                // it holds the result of the last update that ran.
                                flag = kitchenClient.UpdateOrderDishKitchenPrintFlag(printDishList, "2");
                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤41】" + table.TableName + _CurrentErrorTaskPath + fileName);
                            }
                        }
                    }
                    else
                    {
                        IOrderTempService orderTempClient = ServiceProxy.Create<IOrderTempService>();

                        OrderTempMasterModel ordertempmodel = orderTempClient.GetOrderTempMasterByBillNo(new DiningTableModel() { Billno = billno });
                        if (ordertempmodel != null)
                        {
                            foreach (OrderTempTableModel table in ordertempmodel.Tables)
                            {
                                //获取具体打印的品项
                                List<OrderDishModel> printDishList = GetPrintDishList(table.OrderDishes.ToList(), intids, prjId,listAllProject);
                                if (printDishList != null && printDishList.Count > 0)
                                {
                                    flag = kitchenClient.UpdateOrderDishKitchenPrintFlag(printDishList, "2");
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤42】" + table.TableName + _CurrentErrorTaskPath + fileName);
                                }
                            }
                        }
                    }
                }
            }

            // String.Replace changes every "N_" in the name to "Y_", wherever it appears.
            if (flag)
            {
                System.IO.File.Move(_CurrentErrorTaskPath + fileName, _CurrentErrorTaskPath + fileName.Replace("N_", "Y_"));
                Logger.WriteKitchenPrintLogs(string.Format("厨打：已成功将执行厨打任务失败（文件路径：[{0}]下的[{1}]文件）的品项厨打标识更新回[2:未厨打]。", _CurrentErrorTaskPath, fileName));
            }
            else
            {
                System.IO.File.Move(_CurrentErrorTaskPath + fileName, _CurrentErrorTaskPath + fileName);
                Logger.WriteKitchenPrintLogs(string.Format("厨打：未能将执行厨打任务失败（文件路径：[{0}]下的[{1}]文件）的品项厨打标识更新回[2:未厨打]。", _CurrentErrorTaskPath, fileName));
            }
        }

        /// <summary>
        /// 将文件移动到已完成目录
        /// </summary>
        /// <param name="fileName">文件名</param>
        public static void MoveCompleteFile(string fileName)
        {
            // Nothing happens if the job is not in the task folder.
            if (!File.Exists(_CurrentTaskPath + fileName)) return;

            if (!Directory.Exists(_CurrentTaskPath))
            {
                Directory.CreateDirectory(_CurrentTaskPath);
            }

            if (!Directory.Exists(_CurrentCompleteTaskPath))
            {
                Directory.CreateDirectory(_CurrentCompleteTaskPath);
            }
            // An existing file with the same name in Complete is deleted first, because File.Move
            // will not overwrite it.
            if (File.Exists(_CurrentCompleteTaskPath + fileName))
            {
                File.Delete(_CurrentCompleteTaskPath + fileName);
            }
            File.Move(_CurrentTaskPath + fileName, _CurrentCompleteTaskPath + fileName);
        }


        /// <summary>
        /// Held only by WriteErrorFile.
        /// </summary>
        private static readonly object lockobject1 = new object();

        private static readonly object lockobject = new object();
        private static readonly object currentlockobj = new object();

        /// <summary>
        /// Shared by WriteLogs and WriteTakeAwayMonitorLogs.
        /// </summary>
        private static readonly object lockprint = new object();

        /// <summary>
        /// 获取具体打印的品项
        /// </summary>
        /// <param name="orderDishList"></param>
        /// <param name="intids"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        private static List<OrderDishModel> GetPrintDishList(List<OrderDishModel> orderDishList, List<string> intids, int projectId, List<CpProjectModel> listAllProject)
        {
            // Works in two stages. With the single id "all", it keeps the dishes that belong to
            // the project. Otherwise it copies every dish. Then it keeps only the dishes whose
            // IntId is in intids. With intids ["1"] and dishes of IntId 1 and 2, only dish 1 is
            // returned.
            List<OrderDishModel> printDishList = new List<OrderDishModel>();
            //获取菜品的父分类下所有品项
            if (intids.Count == 1 && intids[0].ToLower() == "all")
            {
                foreach (OrderDishModel dish in orderDishList)
                {
                    // For the dish code "lsc99" (case-insensitive), a dish is kept when any
                    // project row has a SeriesNo equal to the dish's LscSeriesNo and a non-empty
                    // DishNo. This lookup does not filter on projectId.
                    if (dish.ChDishno.Trim().Equals("lsc99", StringComparison.CurrentCultureIgnoreCase))
                    {
                        CpProjectModel mode = listAllProject.Where(p => p.SeriesNo.Trim().Equals(dish.LscSeriesNo)).OrderBy(p => p.DishNo).FirstOrDefault();
                        if (mode != null && !string.IsNullOrEmpty(mode.DishNo))
                        {
                            printDishList.Add(dish);
                        }
                    }
                    else
                    {
                        // Other dishes are kept only when a row with this projectId has the same
                        // trimmed DishNo.
                        List<CpProjectModel> listDishProject = listAllProject.Where(p => p.Id == projectId).Where(p => p.DishNo.Trim().Equals(dish.ChDishno.Trim())).ToList();

                        if (listDishProject != null && listDishProject.Count > 0)
                            printDishList.Add(dish);
                    }
                }
            }
            else
            {
                printDishList.AddRange(orderDishList);
            }

            #region 找到方案中的仅仅打印品项id的品项。

            if (printDishList != null && printDishList.Count > 0)
            {
                //除去all之后，方案中的含有打印品项Id的品项。
                printDishList = printDishList.FindAll(x => intids.Count == 1 && intids[0].ToLower() == "all" ? true : intids.Contains(x.IntId.ToString())).ToList();
            }


            #endregion

            return printDishList;
        }

    }
}
