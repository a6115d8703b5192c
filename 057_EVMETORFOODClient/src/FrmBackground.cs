/*
 * Runs the client's startup sequence behind a small borderless splash form that is kept hidden.
 * Load fills default settings and, when the registry path is missing, requires registration before
 * it starts the one-second timer. The first tick stops the timer and runs a loop. Each pass reads
 * the settings and opens the SQL connection, offering to edit the connection parameters or to work
 * offline if that fails. It then installs any updates, checks the lock, loads branch and system
 * parameters into GVar and GPAR2, checks the clock and shows the login form. A successful
 * parameter change or re-registration restarts the loop; every other path closes the form or
 * restarts the application.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Collections.Specialized;
using System.Net;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Client.Pos;

namespace EVMETOR.FOOD.Client
{
    public partial class FrmBackground : Form
    {
        /// <summary>
        /// Local POS id, looked up from the machine name once connected. VersionInfo passes it to
        /// the update-file query, so it stays empty until the tick handler fills it.
        /// </summary>
        string _posid = string.Empty;

        public FrmBackground()
        {
            InitializeComponent();
            this.Text = AppInfo.AppName;
            // The splash is kept out of sight; the tick handler also sets Visible to false before
            // each dialog it opens.
            this.Visible = false;
        }

        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            //加载参数
            AppInfo.InitDefualtAppInfo();

            //判断是否已经初始化
            if (!SIRegEditor.CheckRegistryPath(AppInfo.RegPath))
            {
                // No registry path means first run. Registration must succeed or the form closes
                // and startup stops. On success IsAllDownload is set to true, while an existing
                // registration sets it to false.
                FrmRegister frm = new FrmRegister();
                frm.ShowDialog();
                if (!frm.IsRegisterSuccess)
                {
                    this.Close();
                    return;
                }

                AppInfo.IsAllDownload = true;
            }
            else
            {
                AppInfo.IsAllDownload = false;
            }
            // The startup work is deferred to the timer tick so that it runs after Load has
            // returned. The tick disables the timer first, so the work runs only once.
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// 设置系统信息
        /// </summary>
        /// <returns></returns>
        private bool SetSysInfo()
        {
            // The branch number must be exactly six characters after trimming. For example,
            // "123456" passes, and its first three characters, "123", become BranchUp at the
            // Substring call below, which needs at least three.
            if (SIString.TryStr(AppInfo.BranchNo).Trim().Length != 6)
            {
                MsgBox.ShowError("分店[" + AppInfo.BranchNo + "]信息不存在，请确认并修复！");
                return false;
            }

            BDBranchInfoBll bll = new BDBranchInfoBll();
            DataTable dt_branch = bll.GetBranchInfo(AppInfo.BranchNo);
            if (dt_branch.Rows.Count <= 0)
            {
                MsgBox.ShowError("分店[" + AppInfo.BranchNo + "]信息不存在，请确认并修复！");
                return false;
            }
            DataRow row_branch = dt_branch.Rows[0];
            // A branch row whose status is "1" is rejected with the frozen-branch message, and
            // startup goes back to registration.
            if (SIString.TryStr(row_branch["status"]).Trim() == "1")
            {
                MsgBox.ShowError("分店[" + AppInfo.BranchNo + "]已经冻结，请确认！");
                return false;
            }
            GVar.BranchNo = AppInfo.BranchNo;										//分店编号,取登录程序内的值
            GVar.BranchName = SIString.TryStr(row_branch["branch_name"]).Trim();	//分店名称
            GVar.BranchUp = GVar.BranchNo.Substring(0, 3);							//所属门店
            GVar.StockNo = GVar.BranchNo;
            GVar.TradeType = SIString.TryStr(row_branch["trade_type"]).Trim();		//经营类型			0－商超；1－超市；2－百货；3－专柜；4－便利；5－餐饮；6－代管
            GVar.Property = SIString.TryStr(row_branch["property"]).Trim();			//业务性质，0代销、1代收、2自营
            GVar.Is_Tg_Branch = SIString.TryStr(row_branch["zbtg_flag"]) == "1";	//是否托管店
            //不允许登录代管店的前台    
            if (GVar.TradeType == "6")
            {
                MsgBox.Show("分店[" + AppInfo.BranchNo + "]为代管店，不允许登录分店系统！");
                return false;
            }
            //如果数据库中经营方式与注册表中不一致时，自动覆盖
            if (GVar.TradeType != AppInfo.BranchType)
            {
                MsgBox.Show("分店类型有误，自动恢复!");
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "BranchType", GVar.TradeType);
            }
            // Customer details come from the first row of an unfiltered select. With no rows the
            // GVar fields are blanked and the GPAR2 copies are left as they were.
            SYSCustomerBll custBll = new SYSCustomerBll();
            DataTable dt_custInfo = custBll.Select();

            if (dt_custInfo.Rows.Count <= 0)
            {
                GVar.Cus_Name = string.Empty;
                GVar.Cus_Address = string.Empty;
                GVar.tel = string.Empty;
            }
            else
            {
                GVar.Cus_Name = SIString.TryStr(dt_custInfo.Rows[0]["name"]).Trim();//客户单位
                GVar.Cus_Address = SIString.TryStr(dt_custInfo.Rows[0]["address"]).Trim();//客户地址
                GVar.tel = SIString.TryStr(dt_custInfo.Rows[0]["tel"]).Trim();//电话
                GPAR2.Cus_Name = GVar.Cus_Name;
                GPAR2.Cus_Address = GVar.Cus_Address;
            }
            GPAR2.UpUrl = GCommonBll.GetSysParm("000", "Action_Code_Url", "http://online.vendor.example/Api/Online");
            // A second lookup, restricted to branch "000", replaces GVar.tel whenever it returns a
            // row. That phone number therefore takes precedence over the one from the first row
            // above.
            SYSCustomerBll cust = new SYSCustomerBll();
            ListParams para_cust = new ListParams();
            para_cust.Add("branch_no", ComparOperators.Equal, ParamDataType.String, "000");
            DataTable dt_cust = cust.Select(para_cust);
            if (dt_cust != null && dt_cust.Rows.Count > 0)
            {
                GVar.tel = dt_cust.Rows[0]["tel"].ToString();
            }
			GVar.DateFormat = "yyyy-MM-dd";  //日期格式
            GVar.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";  //时间格式
            // Formats read with "000" use the shared parameter scope, while paper size and query
            // count below use the current branch. The price format reuses the MoneyMask parameter.
            GVar.AmountFormat = GCommonBll.GetSysParm("000", "MoneyMask", "N2");    //金额显示格式
            GVar.NumberFormat = GCommonBll.GetSysParm("000", "NumberMask", "N2");   //数量显示格式
            GVar.PriceFormat = GCommonBll.GetSysParm("000", "MoneyMask", "N2");     //价格显示格式
            GVar.RateFormat = "N2";                                                 //百分比显示格式
            GVar.SheetPrintSelectPaperSize = GCommonBll.GetSysParm(GVar.BranchNo, "sheetprint_papersize", "1") == "1" ? true : false;
            GVar.MaxQueryNum = SIString.TryInt(GCommonBll.GetSysParm(GVar.BranchNo, "sheetdef_qryitem_cnt", "50")); //查询单据设置
            GVar.SysVerNo = GCommonBll.GetSysParm("000", "sys_version_no", "0"); //系统版本
            GLogger.IsRecord = GCommonBll.GetSysParm("000", "Record_OperLog", "0") == "1"; //操作日志记录
            GVar.EnterToNextCell = GCommonBll.GetSysParm("ProcessEnterKey") == "1" ? true : false;

            GVar.Grant_amt_below = GCommonBll.GetSysParm("000", "grant_amt_below", "0");
            // The supplier-name replacement flag is only read for trade type "4"; for other types
            // GPAR2 keeps whatever value it already had.
            if (GVar.TradeType == "4")
            {
                GPAR2.IsReplaceSupcustName = GCommonBll.GetSysParm("000", "pm_jmd_supname_flag", "0") == "1";
            }
            return true;
        }

        //发送在线信息
        public static void EvmetorOnline()
        {
            // Posts lock details together with the customer address and phone that SetSysInfo
            // stores in GVar. It must run after SetSysInfo, or those two fields are sent blank or
            // stale.
            NameValueCollection data1 = new NameValueCollection();
            data1.Add("sissappkey", "access");
            data1.Add("no", LockInfo.LockNo);
            data1.Add("register_no", LockInfo.SerisNo);
            data1.Add("name", LockInfo.UserNo);
            data1.Add("product", "星禾秤心管家门店管理系统 3");
            data1.Add("user_address", GVar.Cus_Address);
            data1.Add("user_tel", GVar.tel);
            data1.Add("num", LockInfo.UserNum);

            SendToOl(data1);
        }
        public static void SendToOl(NameValueCollection varposts)
        {
            try
            {
                // The values are posted as form data in a copied collection and the response bytes
                // are ignored. Any exception, including a network failure, is caught and dropped,
                // so the caller never sees an error.
                using (WebClient client = new WebClient())
                {
                    NameValueCollection nv = new NameValueCollection(varposts);
                    byte[] responseBytes = client.UploadValues(@"http://www2.vendor.example/kc/online/index.ashx", "POST", nv);
                }
            }
            catch (Exception mse)
            {
            }

        }

        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <returns></returns>
        private bool SetSysTime()
        {
            //本地时间要与服务器同步,否则提示用户修改本地时间
            DateTime dtSystem = GCommonBll.GetServerTime();
            // Server and local clocks may differ by up to three minutes. For example, a server
            // time of 10:00 with a local time of 10:04 gives a difference of 4 minutes, so the
            // user is asked.
            if (Math.Abs((dtSystem - DateTime.Now).TotalMinutes) > 3)
            {
                if (MsgBox.ShowYesNo("您好，当前本地时间与服务器时间不一致，是否更改本地时间？")
                    == DialogResult.Yes)
                {
                    // The server time is fetched again after the prompt, so the minutes spent
                    // answering the dialog are not lost from the time that is set.
                    DateTime dtTemp = GCommonBll.GetServerTime();
                    try
                    {
                        SIUpdateSysTime.SynchroTime(dtTemp);
                    }
                    catch (Exception)
                    {
                        MsgBox.Show("更改本地时间失败！");
                    }
                }
            }
            // Returns true on every path, including when the user declines or setting the clock
            // throws.
            return true;
        }

        /// <summary>
        /// 监听POS版本，有最新情况更新程序
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="updateFilePath"></param>
        private void UpdatePOSUpdate(string fileName, string updateFilePath)
        {
            // Any running POSUpdate process is ended first, because the archive unpacked below is
            // extracted into the same startup folder.
            if (!IsAppStart())
            {
                return;
            }
            try
            {
                //将最新版的POSUpdate.Exe 从数据库读取出来，并开始监听
                string lastVersion = GCommonBll.GetPosUpdateVersion(fileName);

                // The local version comes from the given INI file; if the entry is absent, a fixed
                // default version string is used instead.
                string currVersion = SIIniFile.GetLocalSysParam("POSUpdate", fileName, "V3 20120101", updateFilePath);

                //版本进行比较
                if (SIVersion.CheckVersion(lastVersion, currVersion))
                {
                    SqlDataReader eventList = GCommonBll.GetBlobReader(fileName);
                    if (eventList != null)
                    {
                        // Each row returned rewrites the same archive path; any old copy is
                        // deleted first.
                        while (eventList.Read())
                        {
                            string filePath = string.Format("{0}\\{1}", Application.StartupPath, fileName); //获取Zip文件要存放的路径+文件名称
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }
                            FileStream fs = null;
                            BinaryWriter bw = null;
                            int bufferSize = 1000;//设置每次写入的大小
                            byte[] outByte = new byte[bufferSize];//临时存放数据
                            long startIndex;
                            long outbytes = 0;
                            #region 写文件内容
                            try
                            {
                            fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
                            bw = new BinaryWriter(fs);
                            outbytes = 0;
                            // Column ordinal 3 holds the archive bytes. GetBytes returns how many
                            // bytes it copied, so the loop continues while full 1000-byte chunks
                            // come back. For a 2,500-byte blob the calls return 1000, 1000 and
                            // 500, giving two full writes and one partial write.
                            startIndex = eventList.GetBytes(3, outbytes, outByte, 0, bufferSize);
                            while (startIndex == bufferSize)
                            {
                                bw.Write(outByte);
                                bw.Flush();
                                outbytes += bufferSize;
                                startIndex = eventList.GetBytes(3, outbytes, outByte, 0, bufferSize);
                            }
                            // Writes the final partial chunk. When the size is an exact multiple
                            // of 1000, the last call returns 0 and nothing more is written.
                            bw.Write(outByte, 0, (int)startIndex);
                            bw.Flush();
                            }
                            finally
                            {
                            //关闭流文件，很重要
                            if (bw != null)
                                bw.Close();
                            if (fs != null)
                                fs.Close();
                            }
                            #endregion
                            Thread.Sleep(500);
                            //解压缩文件
                            SICommonFun.UnZip(filePath, Application.StartupPath + @"\");
                            Thread.Sleep(500);
                            // The INI version is raised only after unzipping returns, so an
                            // exception earlier leaves the old version and the download is tried
                            // again on the next start.
                            SIIniFile.SetLocalSysParam("POSUpdate", fileName, lastVersion, updateFilePath);
                        }
                    }
                }

            }
            catch (Exception mse)
            {

                // Update failures are only written to the text log; startup carries on to the file
                // check.
                GLogger.WriteTxtLog("升级程序升级失败,异常信息为：" + mse.Message.ToString());
            }
            finally
            {
                // The SQL connection is closed here whether the update ran, was skipped or failed.
                AppInfo.CloseSqlConn();
            }
        }

        /// <summary>
        /// 判断升级进程是否启动
        /// </summary>
        /// <returns></returns>
        private bool IsAppStart()
        {
            try
            {
                string processName = "POSUpdate";
                Process[] procee = Process.GetProcessesByName(processName);
                // Keeps killing and waiting until no process of that name is found. WaitForExit
                // has no timeout, so a process that never exits blocks startup.
                while (procee.Length > 0)
                {
                    Application.DoEvents();
                    procee[0].Kill();
                    procee[0].WaitForExit();//无限等待进程结束
                    procee[0].Close();
                    procee = Process.GetProcessesByName(processName);
                }
            }
            catch (Exception mse)
            {
                GLogger.WriteTxtLog("升级程序升级失败,异常信息为：" + mse.Message.ToString());
            }
            // Returns true even when the kill loop throws, so the update step always goes ahead.
            return true;
        }

        /// <summary>
        /// 校验系统文件版本时候最新
        /// </summary>
        /// <returns></returns>
        private void VersionInfo()
        {
            //1、遍历data_ostableVersion中文件名,检查是否为最新
            string conFileName = "posupdate_zmbalv3.ZIP"; //被压缩文件名称
            string iniFilePath = Application.StartupPath + "\\updatezmbalv3.ini"; //下载文件要保存的Ini配置文件
            // The updater program itself is refreshed first, then the other update files are
            // compared.
            this.UpdatePOSUpdate(conFileName, iniFilePath);

            bool IsHaveNewVersion = false;

            DataTable fileTable = GCommonBll.GetUpdateZipFileName(conFileName, false, this._posid);
            if (fileTable != null)
            {
                string fileName;
                string fileVersion;
                string localVersion;
                string downFlag;
                foreach (DataRow dr in fileTable.Rows)
                {
                    fileName = SIString.TryStr(dr["fileName"]);
                    fileVersion = SIString.TryStr(dr["version"]);
                    localVersion = SIIniFile.GetLocalSysParam("POSUpdate", fileName, "V3 20120101", iniFilePath);
                    downFlag = SIString.TryStr(dr["down_flag"]);
                    // A file counts as new when its down_flag is "0" or the server version is
                    // newer than the one recorded in the INI file. The first hit stops the scan.
                    if (downFlag == "0" || SIVersion.CheckVersion(fileVersion, localVersion))
                    {
                        IsHaveNewVersion = true;
                        break;
                    }
                }
            }

            if (IsHaveNewVersion)
            {
                string message = "检测到服务器有更新版本，是否立即升级?\r\n\r\n 注意:1.升级需要上传本地数据，请确认现在程序处于联网状态！\r\n" +
                                 "\r\n       2.确认已将前台升级文件传入后台数据库中!";
                if (MsgBox.ShowYesNo(message) == DialogResult.No)
                {
                    return;
                }

                //启动文件升级
                if (!File.Exists(Application.StartupPath + @"\" + "POSUpdate.exe"))
                {
                    MsgBox.Show("自动升级程序POSUpdate.exe不存在！");
                    return;
                }

                // The updater receives the connection string as its command-line argument. Startup
                // blocks until it exits and then goes on to the lock check.
                ProcessStartInfo si = new ProcessStartInfo();
                si.FileName = "POSUpdate.exe";
                si.Arguments = AppInfo.GetConnStr();
                si.WorkingDirectory = Application.StartupPath + @"\";
                Process mse = Process.Start(si);
                mse.WaitForExit();
            }
        }

        /// <summary>
        /// 定时器，用来模拟启动SplashWindow，修改数字设置启动时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before the modal dialogs below pump messages, so a second tick
            // cannot re-enter this handler.
            timer1.Enabled = false;

            while (true)
            {
                string error = string.Empty;
                if (!AppInfo.GetAppInfo(ref error))
                {
                    this.Visible = false;
                    MsgBox.Show(this, error);
                    this.Close();
                    return;
                }

                //set sql connection
                bool isConn = false;
                try
                {
                    // A connection failure can arrive as an exception or as a false return value.
                    // Only the exception path offers FrmChangeDb, and a successful edit restarts
                    // the loop with the new parameters.
                    isConn = AppInfo.SetSqlConn();
                }
                catch (Exception ex)
                {
                    this.Visible = false;
                    error = "连接服务器失败，详细信息如下:\r\n" + ex.Message + "\r\n\r\n是否更新数据库连接参数？";
                    DialogResult maesaage = MsgBox.ShowYesNo(this, error, MessageBoxDefaultButton.Button2);
                    if (maesaage == DialogResult.Yes)
                    {
                        FrmChangeDb frm = new FrmChangeDb();
                        frm.ShowDialog();
                        if (frm.IsSuccess)
                        {
                            continue;
                        }
                    }
                    isConn = false;
                }
                // Answering Yes drops through with isConn false and continues in offline mode;
                // answering No closes the form.
                if (!isConn)
                {
                    this.Visible = false;
                    error = "连接服务器失败，请确认是否进入前台进行断网销售?";
                    DialogResult maesaage = MsgBox.ShowYesNo(this, error);
                    if (maesaage == DialogResult.No)
                    {
                        this.Close();
                        return;
                    }                    
                }
                
                // 设置系统信息
                if (isConn)
                {
                    this.Visible = false;
                    //获取本机POS编号
                    this._posid = GCommonBll.GetMachinePosId(SysEnvironment.ComputerName);

                    //监听POS系统是否最新，对比版本
                    VersionInfo();

                    // Only a lock state of 0 lets online startup continue to the branch
                    // information, clock check and login.
                    int lockState = LockInfo.CheckLock(isConn);
                    if (lockState == 0)
                    {
                        // Invalid branch information sends the user back to registration; on
                        // success the loop restarts and reconnects with the new details.
                        if (!SetSysInfo())
                        {
                            //重新初始化分店编号
                            FrmRegister frm = new FrmRegister();
                            frm.ShowDialog();
                            if (!frm.IsRegisterSuccess)
                            {
                                this.Close();
                                return;
                            }

                            AppInfo.IsAllDownload = true;
                            continue;
                        }
                        if (!SetSysTime())
                        {
                            this.Close();
                            return;
                        }

                        // The login form runs modally. After it closes, the connection is closed
                        // and the loop breaks, which closes this form.
                        FrmLogin fm = new FrmLogin();
                        fm.ShowDialog();
                        AppInfo.CloseSqlConn();
                    }
                    else
                    {
                        // State 2 offers re-registration of the lock. Success restarts the
                        // application; any other outcome closes the form.
                        if (lockState == 2) // 超出用户数量
                        {
                            FrmSysDogReg fReg = new FrmSysDogReg(true);
                            fReg.ShowDialog();
                            if (fReg.IsSuccess)
                            {
                                MsgBox.Show("重启本程序！");
                                Application.Restart();
                                return;
                            }
                        }
                        this.Close();
                        return;
                    }
                }
                else
                {
                    // Offline, branch type "5" runs the lock check but ignores the result; any
                    // other type needs a result of 0 to continue.
                    if (AppInfo.BranchType == "5")
                    {
                        LockInfo.CheckLock(isConn);
                    }
                    else if (AppInfo.BranchType != "5" && LockInfo.CheckLock(isConn) != 0)
                    {
                        this.Close();
                        return;
                    }
                    // The offline front end always opens with trade type "5", whatever the
                    // registered branch type is.
                    Pos.FrmBackground fm = new Pos.FrmBackground();
                    fm.TradeType = "5";
                    fm.ShowDialog();

                }
                // Only continue statements repeat the loop; a pass that reaches here leaves it,
                // and the form is closed.
                break;
            }
            this.Close();
        }
    }
}
