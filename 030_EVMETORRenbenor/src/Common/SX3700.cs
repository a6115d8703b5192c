/*
 * Drives an external inventory-machine program by building one command-line argument string per
 * operation and running inventorymachin.exe from the given startup directory. Each method appends
 * a mode word, then the database fields as s:, d:, u:, w:, p: and b: pairs joined by '&', then a
 * file path ending in epos.txt. It then blocks until the program exits. The exit code is never
 * read, so these methods report no success or failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Common
{
    public class SX3700
    {
        /// <summary>
        /// The leading backslash lets the name be appended straight to startupPath, e.g. "C:\App"
        /// gives "C:\App\inventorymachin.exe".
        /// </summary>
        private static string progName = "\\inventorymachin.exe";
        /// <summary>
        /// 设置序列机的数据库信息
        /// </summary>
        /// <param name="startupPath">执行文件目录</param>
        /// <param name="serverName">数据库服务器</param>
        /// <param name="dbName">数据库名称</param>
        /// <param name="dbLoginID">数据库登录帐号</param>
        /// <param name="dbLoginPwd">数据库登录密码</param>
        /// <param name="serverPort">数据库服务器端口</param>
        /// <param name="branchNo">分店号</param>
        public static void Setting(string startupPath,
            string serverName,
            string dbName,
            string dbLoginID,
            string dbLoginPwd,
            string serverPort,
            string branchNo)
        {
            StringBuilder sbArg = new StringBuilder();
            // The pieces are joined with no extra separators, so server "srv" and database "db"
            // give " -setup-issbakev9-sx3700-s:srv&d:db&u:..." with the path at the end.
            sbArg.Append(" -setup-issbakev9-sx3700");
            sbArg.Append("-s:");
            sbArg.Append(serverName);  
            sbArg.Append("&d:");      
            sbArg.Append(dbName);         
            sbArg.Append("&u:");
            sbArg.Append(dbLoginID);
            sbArg.Append("&w:");
            sbArg.Append(dbLoginPwd);       
            sbArg.Append("&p:");
            sbArg.Append(serverPort);
            sbArg.Append("&b:");
            sbArg.Append(branchNo);     //分店号
            // Only Setting tags the path with "-d:"; the other two methods put a bare '-' before
            // it.
            sbArg.Append("-d:");
            sbArg.Append(startupPath);
            sbArg.Append("\\epos.txt");//输出输入文件
            
            // WaitForExit holds the calling thread until the external program ends, so each method
            // returns only after the program has finished.
            using (Process proc = Process.Start(startupPath + progName, sbArg.ToString()))
            {
                proc.WaitForExit();
            }
        }

        /// <summary>
        /// 对序列机写入数据操作
        /// </summary>
        public static void Write_Data_To_SX3700(string startupPath,
            string serverName,
            string dbName,
            string dbLoginID,
            string dbLoginPwd,
            string serverPort,
            string branchNo,
            string sheetNo)
        {
            StringBuilder sbArg = new StringBuilder();
            sbArg.Append(" -item_pdpc-issbakev9-sx3700");
            sbArg.Append("-s:");
            sbArg.Append(serverName);
            sbArg.Append("&d:");      
            sbArg.Append(dbName);        
            sbArg.Append("&u:");
            sbArg.Append(dbLoginID);
            sbArg.Append("&w:");
            sbArg.Append(dbLoginPwd);       
            sbArg.Append("&p:");
            sbArg.Append(serverPort);
            sbArg.Append("&b:");
            sbArg.Append(branchNo);     //分店号
            sbArg.Append("-");
            // sheetNo is trimmed, and a null sheetNo throws NullReferenceException. It sits
            // between the branch number and the path, e.g. "...&b:001-SH01-C:\App\epos.txt".
            sbArg.Append(sheetNo.Trim()); //单据号
            sbArg.Append("-");
            sbArg.Append(startupPath);
            sbArg.Append("\\epos.txt");//输出输入文件

            using (Process proc = Process.Start(startupPath + progName, sbArg.ToString()))
            {
                proc.WaitForExit();
            }
        }

        /// <summary>
        /// 序列机抓料对盘点单数据操作
        /// </summary>
        public static void Read_Data_From_SX3700(string startupPath,
            string serverName,
            string dbName,
            string dbLoginID,
            string dbLoginPwd,
            string serverPort,
            string branchNo,
            string sheetType)
        {
            StringBuilder sbArg = new StringBuilder();
            // The caller's sheetType becomes the mode word itself, e.g. "pd" gives "
            // -pd-issbakev9-sx3700-s:...", so this method can start any mode the program accepts.
            sbArg.Append(" -");
            sbArg.Append(sheetType);
            sbArg.Append("-issbakev9-sx3700");
            sbArg.Append("-s:");
            sbArg.Append(serverName);
            sbArg.Append("&d:");    
            sbArg.Append(dbName);  
            sbArg.Append("&u:");
            sbArg.Append(dbLoginID);
            sbArg.Append("&w:");
            sbArg.Append(dbLoginPwd);
            sbArg.Append("&p:");
            sbArg.Append(serverPort);
            sbArg.Append("&b:");
            sbArg.Append(branchNo);     //分店号
            sbArg.Append("-");
            sbArg.Append(startupPath);
            sbArg.Append("\\epos.txt");//输出输入文件

            using (Process proc = Process.Start(startupPath + progName, sbArg.ToString()))
            {
                proc.WaitForExit();
            }
        }
    }
}
