/*
 * Starts an external scale program from the Libraries folder beside the client, passing a database
 * connection string plus branch, stock, operator and POS identifiers; Load closes the form after
 * either a failed check or the launch.
 */
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 启动电子秤
    /// </summary>
    public partial class FrmStartScale : Client.FormBase.FrmPopup
    {
        public FrmStartScale()
        {
            InitializeComponent();
        }
        private void FrmStartScale_Load(object sender, EventArgs e)
        {
            string name = "EVMETOR.ElectronicScale.exe";
            string path = Application.StartupPath + "\\Libraries\\" + name;
            // A missing executable ends loading here, before any database lookup.
            if (!System.IO.File.Exists(path))
            {
                MsgBox.Show("没有找到电子秤程序："+ name);
                this.Close();
                return;
            }

            SYSSystemBll sysBll = new SYSSystemBll();
            string posId = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
            // The POS number is looked up by this machine's name; without one the scale is not
            // started.
            if (string.IsNullOrEmpty(posId))
            {
                MsgBox.Show("本机["+ SysEnvironment.ComputerName + "]尚未在后台指定当前收银机的POS机号！\r\n请在总部的“零售管理->POS登记”中登记POS机。");
                this.Close();
                return;
            }

            string conn = DBHelper.GetConnectString(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd,AppInfo.AppCode);
            string argument = "";
            argument += " ISSBAKEV9";
            // Quoted so a connection string with spaces stays one argument.
            argument += " \"" + conn + "\"";
            // Only the first three branch characters are passed; a shorter value makes Substring
            // throw.
            argument += " " + AppInfo.BranchNo.Substring(0, 3);
            argument += " " + GVar.StockNo;
            argument += " " + GOper.OperId;
            argument += " " + posId;
            argument += " 1";

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = path;
            startInfo.Arguments = argument;
            // Disposing the Process object releases its handle only; the started program keeps
            // running.
            using (Process p = new Process())
            {
                p.StartInfo = startInfo;
                p.Start();
            }
            Close();
        }

        private void FrmStartScale_Shown(object sender, EventArgs e)
        {

        }
    }
}
