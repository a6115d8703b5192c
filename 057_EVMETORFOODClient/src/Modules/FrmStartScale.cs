/*
 * Starts the external electronic-scale program from the application folder when the form loads,
 * then closes the form without waiting for that program. Load first makes sure the registry
 * ProductVer value is "FOOD3" and stops with a message if the executable is missing. It then
 * resolves the POS number from the session, the back-office database or the local zmbal3.ini.
 * Finally it builds a SQL Server connection string and passes it, with session values, as
 * space-separated command-line arguments.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmStartScale : FrmPopup
    {
        public FrmStartScale()
        {
            InitializeComponent();
        }

        private void FrmStartScale_Load(object sender, EventArgs e)
        {
            //判断注册表是否保存了后台设置版本记录，如果没有，初始化一个食品版的后台设置标识
            string subKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\evmetor\\evmetorScale\\1.0";
            // Any value other than exactly "FOOD3", including the empty default returned when the
            // value is absent, is overwritten.
            string productVer = SIRegEditor.GetRegistryKey(subKey, "ProductVer", "");
            if (productVer != "FOOD3")
            {
                SIRegEditor.SetRegistryKey(subKey, "ProductVer", "FOOD3");
            }
            //控制台程序名（程序需要放在同一文件夹）
            string appName = "EVMETOR.ElectronicScale.exe";

            string program = Path.Combine(Application.StartupPath, appName);

            //判断控制台文件是否存在，若不存在不执行
            if (!File.Exists(program))
            {
                MsgBox.Show("没有找到电子秤程序：" + appName);
                this.Close();
                return;
            }
            // An empty session POS number is looked up in the database when it is reachable,
            // otherwise read from the ini file; a non-empty one is used as is.
            string posId = GSale.PosId;
            //检查是否已连接到后台数据库？
            string databaseState =GConn.CheckDbConnect2()==true ? "TRUE" : "FALSE";
            if (string.IsNullOrEmpty(posId))
            {
                if (databaseState == "TRUE")
                {
                    //获取当前计算机注册号与收银机的关系    
                    SYSSystemBll bll = new SYSSystemBll();
                    posId = bll.GetMachinePosId(SysEnvironment.ComputerName);
                    // Reached only when the database is connected but has no POS mapping for this
                    // computer name; the scale program is then not started.
                    if (string.IsNullOrEmpty(posId))
                    {
                        MsgBox.Show("本机[" + SysEnvironment.ComputerName + "]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。");
                        this.Close();
                        return;
                    }
                }
                else
                {
                    //读取本地的Zmbal3.Ini配置文件中记录的Posid
                    posId = SIIniFile.GetLocalSysParam("pos", "cashno", "9999", System.Windows.Forms.Application.StartupPath + "\\zmbal3.ini");
                }
            }

            StringBuilder sbCnn = new StringBuilder();
            sbCnn.Append("Data Source=");
            sbCnn.Append(AppInfo.ServerName.Trim());
            // The port is appended after a comma only when it differs from 1433, SQL Server's
            // default, so server "db" with port "1500" gives "Data Source=db,1500".
            if (!AppInfo.ServerPort.Trim().Equals("1433"))
            {
                sbCnn.Append(",");
                sbCnn.Append(AppInfo.ServerPort.Trim());
            }
            sbCnn.Append(";Initial Catalog=");
            sbCnn.Append(AppInfo.DbName.Trim());
            sbCnn.Append(";User ID=");
            sbCnn.Append(AppInfo.DbLoginID.Trim());
            sbCnn.Append(";Password=");
            sbCnn.Append(AppInfo.DbLoginPwd.Trim());
            //参数说明
            //args[0]：后台版本FOOD3
            //args[1]：连接字符串
            //args[2]：分店代号
            //args[3]：期号
            //args[4]：操作员
            //args[5]：Pos机号
            //args[6]：POS机收银状态[0=非收银状态 1=收银中]
            //args[7]：是否能连接上SQL数据库[TRUE=连接成功|FALSE=连接失败]
            string args = string.Empty;
            args = args + " FOOD3";
            // The connection string contains spaces and semicolons, so it is quoted to stay one
            // argument; the other values are appended unquoted.
            args = args + " " + QuoteArgument(sbCnn.ToString());
            args = args + " " + AppInfo.BranchNo;
            args = args + " " + GVar.StockNo;
            args = args + " " + GOper.OperId;
            args = args + " " + posId;
            args = args + " " + "1";
            args = args + " " + databaseState;

            ProcessStartInfo pInfo = new ProcessStartInfo();
            pInfo.FileName = program;
            pInfo.Arguments = args;
            // The using block disposes only this Process object; the started program keeps running
            // after the form closes.
            using (Process p = new Process())
            {
                p.StartInfo = pInfo;
                p.Start();
            }
            this.Close();
        }

        /// <summary>
        /// 按命令行规则为参数加引号并转义其中的引号和反斜杠
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('"');
            // Backslashes are counted rather than copied because their escaping depends on what
            // follows: before a quote each is doubled and one more escapes the quote, so a\"b
            // becomes "a\\\"b"; elsewhere they stay literal.
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they do not escape the closing quote, so C:\dir\
            // becomes "C:\dir\\"; a null value yields "".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Left empty; all launching happens in Load.
        /// </summary>
        private void FrmStartScale_Shown(object sender, EventArgs e)
        {

        }



    }
}
