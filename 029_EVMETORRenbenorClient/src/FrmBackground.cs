/*
 * Runs client startup behind a small borderless splash form. Load checks the registry and may show
 * registration, then enables a one-second timer. Its single tick does the rest: it loads settings
 * and connects to SQL. On success it refreshes and offers the updater, checks the lock, fills
 * Global.GVar from branch and customer tables and offers a clock sync. It then starts a thread
 * that posts lock and customer details to a web endpoint, and shows login. On connection failure
 * it can fall back to an offline POS form, and some steps restart the whole sequence.
 */
using EVMETOR.Renbenor.BLL;
using Global = EVMETOR.Renbenor.Common.Global;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client
{
  public class FrmBackground : Form
  {
    /// <summary>
    /// Owns the label and timer, so Dispose releases them through this container.
    /// </summary>
    private IContainer components;
    private PictureBox pictureBox1;
    private LabelEx lblLoading;
    private System.Windows.Forms.Timer timer1;
    /// <summary>
    /// Created in Load but started only in the tick, after SetSysInfo has filled the address and
    /// phone that EvmetorOnline sends.
    /// </summary>
    private Thread _ThdEvmetorOnline;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout; the timer gets a 1000 ms interval here but stays disabled until Load
    /// enables it.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmBackground));
      this.pictureBox1 = new PictureBox();
      this.lblLoading = new LabelEx(this.components);
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize) this.pictureBox1).BeginInit();
      this.SuspendLayout();
      this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
      this.pictureBox1.Image = (Image) componentResourceManager.GetObject("pictureBox1.Image");
      this.pictureBox1.Location = new Point(20, 10);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(37, 37);
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      this.lblLoading.AutoSize = true;
      this.lblLoading.BackColor = Color.Transparent;
      this.lblLoading.Location = new Point(74, 24);
      this.lblLoading.Name = "lblLoading";
      this.lblLoading.Size = new Size(155, 12);
      this.lblLoading.TabIndex = 1;
      this.lblLoading.Text = "程序正在启动中，请稍等...";
      this.lblLoading.UserProperty = "";
      this.timer1.Interval = 1000;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(243, 214, 116);
      this.ClientSize = new Size(259, 54);
      this.Controls.Add((Control) this.lblLoading);
      this.Controls.Add((Control) this.pictureBox1);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmBackground";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "异常";
      this.Load += new System.EventHandler(this.FrmInitData_Load);
      ((System.ComponentModel.ISupportInitialize) this.pictureBox1).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Replaces the designer title with the application name; the form starts hidden and is kept
    /// hidden again at each later dialog.
    /// </summary>
    public FrmBackground()
    {
      this.InitializeComponent();
      this.Text = AppInfo.AppName;
      this.Visible = false;
    }

    private void FrmInitData_Load(object sender, EventArgs e)
    {
      this._ThdEvmetorOnline = new Thread(new ThreadStart(EvmetorOnline));
      AppInfo.InitDefualtAppInfo();
      // A missing registry path sends the user to registration; cancelling or failing closes the
      // form, while success marks a full download.
      if (!SIRegEditor.CheckRegistryPath(AppInfo.RegPath))
      {
        FrmRegister frmRegister = new FrmRegister();
        int num1 = (int) frmRegister.ShowDialog();
        int num2 = frmRegister.IsRegisterSuccess ? 1 : 0;
        if (num2 == 0)
        {
          this.Close();
          return;
        }
        AppInfo.IsAllDownload = true;
      }
      else
        AppInfo.IsAllDownload = false;
      // Defers the main sequence to the first tick, which runs after Load returns; the tick
      // disables the timer again so it runs once.
      this.timer1.Enabled = true;
    }

    /// <summary>
    /// Validates the configured branch code, copies branch, customer and system parameters into
    /// Global.GVar, and returns false to make the caller show registration.
    /// </summary>
    private bool SetSysInfo()
    {
      string branchNo = SIString.TryStr((object) AppInfo.BranchNo).Trim();
      // Only 3- or 6-character codes are accepted, e.g. "012" gives BranchNo "012" and StockNo
      // "012001", while "012003" gives BranchNo "012" and StockNo "012003".
      if (branchNo.Length != 3 && branchNo.Length != 6)
      {
        int num = (int) MsgBox.ShowError("分店[" + branchNo + "]信息不存在，请确认并修复！");
        return false;
      }
      // No rows means the branch is unknown; otherwise only the first row supplies name, trade
      // type and property.
      DataTable branchInfo = new BDBranchInfoBll().GetBranchInfo(AppInfo.BranchNo);
      if (branchInfo.Rows.Count <= 0)
      {
        int num = (int) MsgBox.ShowError("分店[" + AppInfo.BranchNo + "]信息不存在，请确认并修复！");
        return false;
      }
      DataRow dataRow = branchInfo.Rows[0];
      if (AppInfo.BranchNo.Trim().Length == 3)
      {
        Global.GVar.BranchNo = AppInfo.BranchNo;
        Global.GVar.StockNo = AppInfo.BranchNo + "001";
      }
      else
      {
        Global.GVar.BranchNo = AppInfo.BranchNo.Substring(0, 3);
        Global.GVar.StockNo = AppInfo.BranchNo;
      }
      Global.GVar.BranchName = SIString.TryStr(dataRow["branch_name"]).Trim();
      Global.GVar.BranchUp = Global.GVar.BranchNo.Substring(0, 3);
      Global.GVar.TradeType = SIString.TryStr(dataRow["trade_type"]).Trim();
      Global.GVar.Property = SIString.TryStr(dataRow["property"]).Trim();
      // Trade type "6" blocks login entirely, before any registry repair or customer lookup.
      if (Global.GVar.TradeType == "6")
      {
        int num = (int) MsgBox.Show("分店[" + AppInfo.BranchNo + "]为代管店，不允许登录分店系统！");
        return false;
      }
      // A mismatch is not fatal; the database value is written back to the registry's BranchType
      // key and startup continues.
      if (Global.GVar.TradeType != AppInfo.BranchType)
      {
        int num = (int) MsgBox.Show("分店类型有误，自动恢复!");
        SIRegEditor.SetRegistryKey(AppInfo.RegPath, "BranchType", Global.GVar.TradeType);
      }
      // An empty customer table leaves the three customer fields as empty strings, and only a
      // found row is also copied into GPAR2.
      DataTable dataTable = new SYSCustomerBll().Select();
      if (dataTable.Rows.Count <= 0)
      {
        Global.GVar.Cus_Name = string.Empty;
        Global.GVar.Cus_Address = string.Empty;
        Global.GVar.tel = string.Empty;
      }
      else
      {
        Global.GVar.Cus_Name = SIString.TryStr(dataTable.Rows[0]["name"]).Trim();
        Global.GVar.Cus_Address = SIString.TryStr(dataTable.Rows[0]["address"]).Trim();
        Global.GVar.tel = SIString.TryStr(dataTable.Rows[0]["tel"]).Trim();
        Client.Common.GPAR2.Cus_Name = Global.GVar.Cus_Name;
      }
      Global.GVar.DateFormat = "yyyy-MM-dd";
      Global.GVar.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
      // The last argument of GetSysParm is the fallback; price formatting reuses the MoneyMask
      // parameter, so amounts and prices share one mask.
      Global.GVar.AmountFormat = GCommonBll.GetSysParm("000", "MoneyMask", "N2");
      Global.GVar.NumberFormat = GCommonBll.GetSysParm("000", "NumberMask", "N2");
      Global.GVar.PriceFormat = GCommonBll.GetSysParm("000", "MoneyMask", "N2");
      Global.GVar.RateFormat = "N4";
      // True only when the parameter reads "1", which is also its fallback.
      Global.GVar.SheetPrintSelectPaperSize = GCommonBll.GetSysParm(Global.GVar.BranchNo, "sheetprint_papersize", "1") == "1";
      Global.GVar.MaxQueryNum = SIString.TryInt((object) GCommonBll.GetSysParm(Global.GVar.BranchNo, "sheetdef_qryitem_cnt", "50"));
      Global.GVar.SysVerNo = GCommonBll.GetSysParm("000", "sys_version_no", "0");
      Client.Common.GPAR2.SysVerNo = Global.GVar.SysVerNo;
      GLogger.IsRecord = GCommonBll.GetSysParm("000", "Record_OperLog", "0") == "1";
      Global.GVar.Grant_amt_below = GCommonBll.GetSysParm("000", "grant_amt_below", "0");
      GCommonBll.RefreshPrice();
      return true;
    }

    /// <summary>
    /// Runs on _ThdEvmetorOnline and builds the form fields from LockInfo and the customer address
    /// and phone set by SetSysInfo.
    /// </summary>
    public static void EvmetorOnline()
    {
      NameValueCollection varposts = new NameValueCollection();
      varposts.Add("sissappkey", "access");
      varposts.Add("no", LockInfo.LockNo);
      varposts.Add("register_no", LockInfo.SerisNo);
      varposts.Add("name", LockInfo.UserNo);
      varposts.Add("product", "示例烘焙之星管理系统 9");
      varposts.Add("user_address", Global.GVar.Cus_Address);
      varposts.Add("user_tel", Global.GVar.tel);
      varposts.Add("num", LockInfo.UserNum);
      FrmBackground.SendToOl(varposts);
    }

    /// <summary>
    /// Posts the fields as a form POST on a copy of the collection; any exception is caught and
    /// discarded, so a network failure just ends the thread.
    /// </summary>
    public static void SendToOl(NameValueCollection varposts)
    {
      try
      {
        using (WebClient webClient = new WebClient())
          webClient.UploadValues("http://www2.vendor.example/kc/online/index.ashx", "POST", new NameValueCollection(varposts));
      }
      catch (Exception ex)
      {
        string message = ex.Message;
      }
    }

    /// <summary>
    /// Offers to set the local clock to server time when they differ by more than 3 minutes either
    /// way, e.g. server 10:00 and local 10:04 prompts, 10:02 does not; it returns true in every
    /// path.
    /// </summary>
    private bool SetSysTime()
    {
      DateTime serverTime = GCommonBll.GetServerTime();
      if (Math.Abs((serverTime - DateTime.Now).TotalMinutes) > 3.0 && MsgBox.ShowYesNo("您好，当前本地时间与服务器时间不一致，是否更改本地时间？") == DialogResult.Yes)
      {
        // Server time is read again because the prompt blocks for as long as the user takes to
        // answer.
        DateTime dateTime = GCommonBll.GetServerTime();
        try
        {
          SIUpdateSysTime.SynchroTime(dateTime);
        }
        catch (Exception ex)
        {
          string message = ex.Message;
          int num = (int) MsgBox.Show("更改本地时间失败！");
        }
      }
      return true;
    }

    /// <summary>
    /// Replaces the updater's own files: after killing running updater processes, it compares the
    /// server version with the one recorded in the ini file (fallback "V9 20120101"). If
    /// CheckVersion passes, it writes the blob to a zip, unzips it into the startup folder, deletes
    /// the zip and records the new version. Errors are logged, and the SQL connection is closed in
    /// every case.
    /// </summary>
    private void UpdatePOSUpdate(string fileName, string updateFilePath)
    {
      if (!this.IsAppStart())
        return;
      try
      {
        try
        {
          string posUpdateVersion = GCommonBll.GetPosUpdateVersion(fileName);
          string localSysParam = SIIniFile.GetLocalSysParam("POSUpdate", fileName, "V9 20120101", updateFilePath);
          if (SIVersion.CheckVersion(posUpdateVersion, localSysParam))
          {
            using (SqlDataReader blobReader = GCommonBll.GetBlobReader(fileName))
            {
              if (blobReader != null)
              {
                while (blobReader.Read())
                {
                  string path1 = string.Format("{0}\\{1}", (object) Application.StartupPath, (object) fileName);
                  // FileMode.OpenOrCreate does not truncate, so an older, longer file would
                  // otherwise keep its trailing bytes.
                  if (global::System.IO.File.Exists(path1))
                    global::System.IO.File.Delete(path1);
                  FileStream fileStream = (FileStream) null;
                  BinaryWriter binaryWriter = (BinaryWriter) null;
                  int num = 1000;
                  byte[] buffer = new byte[num];
                  try
                  {
                  fileStream = new FileStream(path1, FileMode.OpenOrCreate, FileAccess.Write);
                  binaryWriter = new BinaryWriter((global::System.IO.Stream) fileStream);
                  long fieldOffset = 0;
                  long bytes;
                  // Reads column 3 in 1000-byte chunks; a full chunk is written whole and the
                  // offset advances, and the first short read ends the loop. For a 2500-byte blob
                  // the reads return 1000, 1000, 500 and the final write has 500 bytes; for
                  // exactly 2000 it ends with a 0-byte write.
                  for (bytes = blobReader.GetBytes(3, fieldOffset, buffer, 0, num); bytes == (long) num; bytes = blobReader.GetBytes(3, fieldOffset, buffer, 0, num))
                  {
                    binaryWriter.Write(buffer);
                    binaryWriter.Flush();
                    fieldOffset += (long) num;
                  }
                  binaryWriter.Write(buffer, 0, (int) bytes);
                  binaryWriter.Flush();
                  }
                  finally
                  {
                  if (binaryWriter != null)
                    binaryWriter.Close();
                  if (fileStream != null)
                    fileStream.Close();
                  }
                  Thread.Sleep(500);
                  SICommonFun.UnZip(path1, Application.StartupPath + "\\");
                  global::System.IO.File.Delete(path1);
                  Thread.Sleep(500);
                  SIIniFile.SetLocalSysParam("POSUpdate", fileName, posUpdateVersion, updateFilePath);
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          GLogger.WriteTxtLog("升级程序升级失败,异常信息为：" + ex.Message.ToString());
        }
      }
      finally
      {
        DBHelper.CloseSqlConn();
      }
    }

    /// <summary>
    /// Kills POSUpdate processes until none remain, waiting for each to exit; failures are only
    /// logged and the method returns true regardless.
    /// </summary>
    private bool IsAppStart()
    {
      try
      {
        string processName = "POSUpdate";
        for (System.Diagnostics.Process[] processesByName = System.Diagnostics.Process.GetProcessesByName(processName); processesByName.Length > 0; processesByName = System.Diagnostics.Process.GetProcessesByName(processName))
        {
          Application.DoEvents();
          processesByName[0].Kill();
          processesByName[0].WaitForExit();
          processesByName[0].Close();
        }
      }
      catch (Exception ex)
      {
        GLogger.WriteTxtLog("升级程序升级失败,异常信息为：" + ex.Message.ToString());
      }
      return true;
    }

    /// <summary>
    /// Refreshes the updater first, then scans the server's list of update files and stops at the
    /// first one whose version passes CheckVersion against the ini value. If the user agrees and
    /// POSUpdate.exe exists, it launches it and blocks until it exits.
    /// </summary>
    private void VersionInfo()
    {
      string fileName = "posupdate_bakev9.ZIP";
      string str = Application.StartupPath + "\\updatebakv9.ini";
      this.UpdatePOSUpdate(fileName, str);
      bool hasNewVersion = false;
      DataTable updateZipFileName = GCommonBll.GetUpdateZipFileName(fileName, false);
      if (updateZipFileName != null)
      {
        foreach (DataRow row in (InternalDataCollectionBase) updateZipFileName.Rows)
        {
          string fileName1 = SIString.TryStr(row["fileName"]);
          string posUpdateVersion = SIString.TryStr(row["version"]);
          string localSysParam = SIIniFile.GetLocalSysParam("POSUpdate", fileName1, "V9 20120101", str);
          if (SIVersion.CheckVersion(posUpdateVersion, localSysParam))
          {
            hasNewVersion = true;
            break;
          }
        }
      }
      if (hasNewVersion)
      {
        if (MsgBox.ShowYesNo("检测到服务器有更新版本，是否立即升级?\r\n\r\n注意:1.升级需要上传本地数据，请确认现在程序处于联网状态！\r\n\r\n     2.确认已将前台升级文件传入后台数据库中!") == DialogResult.No)
          return;
        if (!global::System.IO.File.Exists(Application.StartupPath + "\\POSUpdate.exe"))
        {
          int num = (int) MsgBox.Show("自动升级程序POSUpdate.exe不存在！");
          return;
        }
        System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
        processStartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "POSUpdate.exe");
        string connectString = DBHelper.GetConnectString(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.AppCode);
        // The whole connection string, including login ID and password, becomes the updater's
        // command line.
        processStartInfo.Arguments = connectString;
        System.Diagnostics.Process process = System.Diagnostics.Process.Start(processStartInfo);
        process.WaitForExit();
      }
    }

    /// <summary>
    /// True when item.db is absent, otherwise whatever the first-login check on that file returns.
    /// </summary>
    private bool CheckTransferMode()
    {
      string str = Application.StartupPath + "\\item.db";
      return !global::System.IO.File.Exists(str) || GCommonBll.CheckTransferModeFirstLogin(str);
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      this.timer1.Enabled = false;
      // The loop lets continue restart everything from GetAppInfo after the database settings
      // change or registration succeeds again; each other path leaves through return or the
      // closing break.
      while (true)
      {
        string errMsg = string.Empty;
        if (!AppInfo.GetAppInfo(ref errMsg))
        {
          this.Visible = false;
          int num = (int) MsgBox.Show((IWin32Window) this, errMsg);
          this.Close();
          return;
        }
        bool flag1 = false;
        try
        {
          flag1 = DBHelper.SetSqlConn(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.AppCode);
        }
        catch (Exception ex)
        {
          global::EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error((object) ex);
          this.Visible = false;
          // The database-settings dialog is offered unless transfer-sale mode is on and
          // CheckTransferMode returns false; a successful change retries the connection.
          if (!AppInfo.IsTranferSale || AppInfo.IsTranferSale && this.CheckTransferMode())
          {
            errMsg = "连接服务器失败，详细信息如下:\r\n" + ex.Message + "\r\n\r\n是否更新数据库连接参数？";
            if (MsgBox.ShowYesNo((IWin32Window) this, errMsg) == DialogResult.Yes)
            {
              FrmChangeDb frmChangeDb = new FrmChangeDb();
              int num1 = (int) frmChangeDb.ShowDialog();
              if (frmChangeDb.IsSuccess)
                continue;
            }
          }
          flag1 = false;
        }
        // Outside transfer-sale mode the user chooses between offline selling and quitting; in
        // that mode a failed connection goes straight to the offline form.
        if (!flag1)
        {
          this.Visible = false;
          if (!AppInfo.IsTranferSale)
          {
            errMsg = "连接服务器失败，请确认是否进入前台进行断网销售?";
            if (MsgBox.ShowYesNo((IWin32Window) this, errMsg) == DialogResult.No)
            {
              this.Close();
              return;
            }
          }
        }
        if (flag1)
        {
          this.Visible = false;
          this.VersionInfo();
          // Only 0 continues; 2 leads to lock registration, or a refusal when BranchType is "5"; 3
          // closes silently; any other value is shown and closes.
          int num1 = LockInfo.CheckLock(flag1);
          if (num1 != 0)
          {
            if (num1 == 2)
            {
              if (AppInfo.BranchType == "5")
              {
                int num2 = (int) MessageBox.Show("仓库类型的销售终端要到总部系统中注册！");
                this.Close();
                return;
              }
              FrmSysDogReg frmSysDogReg = new FrmSysDogReg(true);
              int num3 = (int) frmSysDogReg.ShowDialog();
              if (frmSysDogReg.IsSuccess)
              {
                int num4 = (int) MsgBox.Show("重启本程序！");
                // A successful lock registration restarts the whole application instead of
                // continuing this tick.
                Application.Restart();
                return;
              }
              this.Close();
              return;
            }
            if (num1 != 3)
            {
              int num2 = (int) MessageBox.Show("加密狗检测失败:" + (object) num1);
            }
            this.Close();
            return;
          }
          // Fetches operator "1001" through the EF repository on a pool thread; the result is
          // discarded and the tick does not wait for it.
          Task.Factory.StartNew((Action) (() =>
          {
            IRepository<t_sys_operator> repository = new EfRepository<t_sys_operator>((IDbContext) EvmetorObjectContext.Instance);
            repository.GetById(new object[] { "1001" });
          }));
          // A failed SetSysInfo reopens registration, and success marks a full download and
          // restarts the loop so settings are reloaded.
          if (!this.SetSysInfo())
          {
            FrmRegister frmRegister = new FrmRegister();
            int num2 = (int) frmRegister.ShowDialog();
            if (!frmRegister.IsRegisterSuccess)
            {
              this.Close();
              return;
            }
            AppInfo.IsAllDownload = true;
            continue;
          }
          if (!this.SetSysTime())
          {
            this.Close();
            return;
          }
          try
          {
            // Any exception from starting the thread is ignored, so login is never blocked by it.
            this._ThdEvmetorOnline.Start();
          }
          catch
          {
          }
          FrmLogin frmLogin = new FrmLogin();
          int num5 = (int) frmLogin.ShowDialog();
          // After the login dialog closes, the connection is closed and the loop breaks, which
          // closes this form.
          DBHelper.CloseSqlConn();
        }
        else
        {
          // Offline path: for BranchType "5" the lock result is ignored, for other types it must
          // be 0; then the POS form opens modally with TradeType "5".
          if (AppInfo.BranchType == "5")
          {
            LockInfo.CheckLock(flag1);
          }
          else if (AppInfo.BranchType != "5" && LockInfo.CheckLock(flag1) != 0)
          {
            this.Close();
            return;
          }
          int num1 = (int) new global::EVMETOR.Renbenor.Client.POS.FrmBackground()
          {
            TradeType = "5"
          }.ShowDialog();
        }
        break;
      }
      this.Close();
    }

    /// <summary>
    /// Copies every .rdl file from the startup folder into Rdlc without overwriting and into
    /// BckSheetRdl with overwriting, creating both folders first. Each file's failure is caught on
    /// its own, so one locked or existing file doesn't stop the rest.
    /// </summary>
    private void CopyRdlFiles()
    {
      try
      {
        string path1 = System.IO.Path.Combine(Application.StartupPath, "Rdlc");
        string path2 = System.IO.Path.Combine(Application.StartupPath, "BckSheetRdl");
        string startupPath = Application.StartupPath;
        if (!global::System.IO.Directory.Exists(path1))
          global::System.IO.Directory.CreateDirectory(path1);
        if (!global::System.IO.Directory.Exists(path2))
          global::System.IO.Directory.CreateDirectory(path2);
        string[] files = global::System.IO.Directory.GetFiles(startupPath, "*.rdl");
        foreach (string fileName in files)
        {
          try
          {
            global::System.IO.FileInfo fileInfo = new global::System.IO.FileInfo(fileName);
            // The "*.rdl" pattern also matches longer extensions such as ".rdlc", so the extension
            // is checked again.
            if (fileInfo.Extension.ToLower() == ".rdl")
            {
              global::System.IO.File.SetAttributes(fileInfo.FullName, global::System.IO.FileAttributes.Normal);
              string path3 = System.IO.Path.Combine(path1, fileInfo.Name);
              if (global::System.IO.File.Exists(path3))
                global::System.IO.File.SetAttributes(path3, global::System.IO.FileAttributes.Normal);
              // With overwrite false an existing target makes Copy throw, which the per-file catch
              // absorbs and leaves the old copy in place.
              global::System.IO.File.Copy(fileName, path3, false);
            }
          }
          catch
          {
          }
        }
        foreach (string fileName in files)
        {
          try
          {
            global::System.IO.FileInfo fileInfo = new global::System.IO.FileInfo(fileName);
            if (fileInfo.Extension.ToLower() == ".rdl")
            {
              global::System.IO.File.SetAttributes(fileInfo.FullName, global::System.IO.FileAttributes.Normal);
              string path3 = System.IO.Path.Combine(path2, fileInfo.Name);
              if (global::System.IO.File.Exists(path3))
                global::System.IO.File.SetAttributes(path3, global::System.IO.FileAttributes.Normal);
              global::System.IO.File.Copy(fileName, path3, true);
            }
          }
          catch
          {
          }
        }
      }
      catch
      {
      }
    }
  }
}
