/*
 * Parses and rebuilds the underscore-separated names of print task files, and orders such files by
 * task number. CreateTaskInfo splits a name into head, print id, task id and an optional fourth
 * part, and CreateTaskInfoName joins the parts back. TextFileSort compares FileInfo objects by the
 * third part of their names and falls back to creation time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.Cryptography;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class TaskInfo
    {
        /// <summary>
        /// 标识是dinner还是retail
        /// </summary>
        public string Head { get; set; }
        /// <summary>
        /// 打印记录Id
        /// </summary>
        public string PrintId { get; set; }
        /// <summary>
        /// 打印任务Id
        /// </summary>
        public string TaskId { get; set; }
        /// <summary>
        /// 老格式只含有dinner标识
        /// </summary>
        public string OldPrintName { get; set; }

        public static TaskInfo CreateTaskInfo(string ParsefileName)
        {
            // A null name counts as empty. Names are split on every underscore with empty parts
            // kept, so "a__b" has three parts.
            string[] splitnames = (ParsefileName ?? "").Trim().Split(new char[] { '_' }, StringSplitOptions.None);
            if (splitnames.Length == 0)
            {
                return null;
            }
            // Exactly three parts give a task without an old print name, e.g. "dinner_12_7" gives
            // Head "dinner", PrintId "12" and TaskId "7"; a file extension stays on the last part.
            if (splitnames.Length == 3)
            {
                return new TaskInfo() { Head = splitnames[0], PrintId = splitnames[1], TaskId = splitnames[2], OldPrintName = "" };
            }
            else if (splitnames.Length == 4)
            {
                return new TaskInfo() { Head = splitnames[0], PrintId = splitnames[1], TaskId = splitnames[2], OldPrintName = splitnames[3] };
            }
            // Any other part count gives null.
            return null;
        }
        public string CreateTaskInfoName()
        {
            // A blank or whitespace-only OldPrintName drops the fourth part, so such a four-part
            // name comes back with three parts.
            if ((OldPrintName ?? "").Trim().Length == 0)
            {
                return Head + "_" + PrintId + "_" + TaskId;
            }
            return Head + "_" + PrintId + "_" + TaskId + "_" + OldPrintName;
        }
    }
    /// <summary>
    /// 比较文件Sort函数
    /// </summary>    
    public class TextFileSort : System.Collections.IComparer
    {
        /// <summary>
        /// 按taskid大小排序
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            var filex = x as FileInfo;
            var filey = y as FileInfo;
            // Arguments that are not FileInfo compare as equal.
            if (filex == null || filey == null)
                return 0;
            try
            {
                int taskida, taskidb;
                // A name with fewer than three parts throws here and falls back to creation time.
                // A third part that is not a plain integer, such as "7.txt", parses as 0 and sorts
                // before task 1 without the time fallback.
                Int32.TryParse(filex.Name.Split('_')[2], out taskida);
                Int32.TryParse(filey.Name.Split('_')[2], out taskidb);
                // Equal ids compare as equal.
                return taskida.CompareTo(taskidb);
            }
            catch (Exception ex)
            {
                //文件名无法解析taskid时按创建时间排序
                return DateTime.Compare(filex.CreationTime, filey.CreationTime);
            }

        }

    }
}
