/*
 * Starts external programs and inspects running processes through static helpers. Run launches a
 * file with arguments and returns without waiting. RunCmd sends one command line to a hidden
 * cmd.exe, follows it with exit, and blocks until the shell ends. The process helpers look up
 * running instances by name and report whether any exist.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace EVMETOR.PGSwitch
{
    // 运行exe文件   (运行CMD命令、Exe文件)
    public class SIRunEXE
    {
        #region DllImport 
        // 将外部DLL方法引入本地类  
        [DllImport("runwait.dll", EntryPoint = "RunWait")]
        public extern static uint RunWait(string command, uint style);
        #endregion

        // 方法：运行exe文件  
        public static void Run(string filename, string args)
        {
            // UseShellExecute keeps its default here, and the started process is neither tracked
            // nor awaited.
            ProcessStartInfo psi = new ProcessStartInfo(filename);
            psi.Arguments = args;
            try
            {
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // The Win32Exception is folded into the message text, so callers must catch
                // Exception rather than Win32Exception.
                throw new Exception(string.Format("系统找不到指定的程序文件。\r{0}", ex));
            }
        }

        /// <summary>
        /// 运行CMD命令
        /// </summary>
        /// <param name="cmdStr"></param>
        public static void RunCmd(string cmdStr)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "cmd.exe";

            //是否使用操作系统shell启动
            startInfo.UseShellExecute = false;
            //接受来自调用程序的输入信息
            startInfo.RedirectStandardInput = true;
            //由调用程序获取输出信息
            startInfo.RedirectStandardOutput = true;
            //重定向标准错误输出
            startInfo.RedirectStandardError = true;
            //不显示程序窗口
            startInfo.CreateNoWindow = true;
            try
            {
                //启动程序
                Process pro = Process.Start(startInfo);
                // No OutputDataReceived or ErrorDataReceived handlers are attached, so the
                // redirected output is drained and discarded; draining keeps cmd.exe from stalling
                // on a full pipe.
                pro.BeginOutputReadLine();
                pro.BeginErrorReadLine();

                //向cmd窗口发送输入信息
                pro.StandardInput.WriteLine(cmdStr);

                // Without exit the shell would keep waiting for input and WaitForExit would not
                // return.
                pro.StandardInput.WriteLine("exit");
                pro.WaitForExit();
                pro.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据相关进程名称获取当前进程
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static Process[] GetProcessesByName(string processName)
        {
            // The name is matched without the .exe extension; when nothing matches, the result is
            // an empty array, not null.
            Process[] proc = Process.GetProcessesByName(processName);

            return proc;
        }

        public static bool CheckExistByProcessName(string processName)
        {
            var processNameCount = GetProcessesByName(processName).Length;
            // Zero matching processes means the program is not running.
            if (processNameCount <= 0)
            {
                return false;
            }
            return true;
        }
    }
}
