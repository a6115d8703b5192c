/*
 * Runs an external program in the startup folder by building its command line and blocking until
 * it exits. All three methods share one argument layout. It starts with a leading mode segment and
 * fixed segments. The server, database, login, password, port and branch follow, joined with '&'
 * under one-letter keys. The path of epos.txt in the startup folder comes last. The methods differ
 * only in the mode and in what sits before the path.
 */
using System;
using System.Configuration;
using System.Text;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace EVMETOR.FOOD.Device
{
    public class SX3700
    {
        /// <summary>
        /// Uses the setup mode and puts '-d:' before the file path instead of a plain dash.
        /// </summary>
        public static void Setting(string startupPath, string serverName, string dbName, string dbLoginID, string dbLoginPwd, string serverPort, string branchNo)
        {
            StringBuilder argments = new StringBuilder();
            argments.Append(" -setup-isszmbalv3-sx3700-s:");
            argments.Append(serverName);
            argments.Append("&d:");
            argments.Append(dbName);
            argments.Append("&u:");
            argments.Append(dbLoginID);
            argments.Append("&w:");
            argments.Append(dbLoginPwd);
            argments.Append("&p:");
            argments.Append(serverPort);
            argments.Append("&b:");
            argments.Append(branchNo);
            argments.Append("-d:");
            argments.Append(startupPath);
            argments.Append("\\epos.txt");
            // WaitForExit holds the calling thread until the external program ends.
            using (Process ps = Process.Start(startupPath + progName, argments.ToString()))
            {
                ps.WaitForExit();
            }
        }
        /// <summary>
        /// Adds the trimmed sheet number as its own segment between the connection fields and the
        /// path. A null sheetNo throws before the program starts.
        /// </summary>
        public static void Write_Data_To_SX3700(string startupPath, string serverName, string dbName, string dbLoginID, string dbLoginPwd, string serverPort, string branchNo, string sheetNo)
        {
            StringBuilder argments = new StringBuilder();
            argments.Append(" -item_pdpc-isszmbalv3-sx3700-s:");
            argments.Append(serverName);
            argments.Append("&d:");
            argments.Append(dbName);
            argments.Append("&u:");
            argments.Append(dbLoginID);
            argments.Append("&w:");
            argments.Append(dbLoginPwd);
            argments.Append("&p:");
            argments.Append(serverPort);
            argments.Append("&b:");
            argments.Append(branchNo);
            argments.Append("-");
            argments.Append(sheetNo.Trim());
            argments.Append("-");
            argments.Append(startupPath);
            argments.Append("\\epos.txt");
            using (Process ps = Process.Start(startupPath + progName, argments.ToString()))
            {
                ps.WaitForExit();
            }
        }
        /// <summary>
        /// The caller's sheetType takes the place of a fixed mode segment at the front of the
        /// arguments.
        /// </summary>
        public static void Read_Data_From_SX3700(string startupPath, string serverName, string dbName, string dbLoginID, string dbLoginPwd, string serverPort, string branchNo, string sheetType)
        {
            StringBuilder argments = new StringBuilder();
            argments.Append(" -");
            argments.Append(sheetType);
            argments.Append("-isszmbalv3-sx3700-s:");
            argments.Append(serverName);
            argments.Append("&d:");
            argments.Append(dbName);
            argments.Append("&u:");
            argments.Append(dbLoginID);
            argments.Append("&w:");
            argments.Append(dbLoginPwd);
            argments.Append("&p:");
            argments.Append(serverPort);
            argments.Append("&b:");
            argments.Append(branchNo);
            argments.Append("-");
            argments.Append(startupPath);
            argments.Append("\\epos.txt");
            using (Process ps = Process.Start(startupPath + progName, argments.ToString()))
            {
                ps.WaitForExit();
            }
        }

        /// <summary>
        /// Starts with a backslash because it is joined to startupPath by plain concatenation, with
        /// no separator added. It is set by a static initializer, so it is in place before any of
        /// the methods runs.
        /// </summary>
        private static String progName = "\\inventorymachin.exe";
    }
}
