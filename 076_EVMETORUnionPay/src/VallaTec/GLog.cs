/*
 * Appends timestamped lines to a text file per day under a Logs folder. When _isWeb is set, that
 * folder sits under the app domain's base directory; otherwise it sits beside the running
 * assembly. A shared lock serializes writers, so concurrent callers such as thread-pool uploads
 * neither interleave lines nor collide on the file. Any failure is swallowed, so logging never
 * throws to the caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;//正则命名空间

namespace VallaTec
{
    public class GLog
    {
        public static bool _isWeb = false;

        private static object obLock = new object();


        public static void WLog(string strLog)
        {
            lock (obLock)
            {
                try
                {
                    string dir = "";

                    if (_isWeb)
                    {
                        dir = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    else
                    {
                        dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    }

                    // The file name carries today's date as eight digits, so each day starts a new
                    // file.
                    string filePath = dir + @"\Logs\JalvinoFlowUpLog_" + DateTime.Today.ToString("yyyyMMdd") + ".txt";

                    // Cutting at the last backslash leaves the Logs folder, which is created on
                    // first use.
                    string path = filePath.Substring(0, filePath.LastIndexOf(@"\"));
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                    sw.Close(); fs.Close();

                }
                catch
                {
                }
            }
        }
    }
}
