/*
 * Form that uploads local sales data, downloads master data tables for this store and POS, and
 * saves backup and auto-delete settings. Each of the three transfer buttons disables the controls
 * through Refersh and then starts a background thread on TransData, passing "0" for upload, "1"
 * for download or "2" for both. The worker runs the UploadBll and DownloadBll calls in turn and
 * sends progress back to the UI thread: Invoke for Refersh and RefreshUpload, BeginInvoke inside
 * ShowMessageProg. The Enabled state of btnEsc doubles as the "transfer running" flag that
 * btnEsc_Click checks. Each line shown in txtInfo is also appended to downloadlog.txt, but only if
 * that file already existed when the form was built.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Transfer
{
    public class FrmPosTransfer : FrmChild
    {

        /// <summary>
        /// Set once in the constructor, so creating downloadlog.txt while the form is open does not
        /// turn logging on until the form is created again.
        /// </summary>
        private bool _isWriteLog;
        /// <summary>
        /// The store, POS and branch identifiers are copied from the constructor and passed
        /// unchanged to the DownloadBll calls; the constructor's stockNo parameter is stored here.
        /// </summary>
        private string _storeNo = string.Empty;
        private string _posId = string.Empty;
        private string _branchNo = string.Empty;
        private DownloadBll _downloadBll;
        private UploadBll _uploadBll;
        /// <summary>
        /// Holds only the most recently started worker. A second start is prevented because Refersh
        /// disables all three buttons before Start is called.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Signature of ShowMessageProg: status text, progress value from 0 to 100, and an optional
        /// line for the info box.
        /// </summary>
        private delegate void MyThreadMessageProg(string message, int vale, string tempMes);
        /// <summary>
        /// Both refresh delegates take one object array. Invoke therefore needs an outer array for
        /// the argument list around the inner array that becomes obj.
        /// </summary>
        private delegate void RefreshDelegate(object[] obj);
        private delegate void RefreshUploadDelegate(object[] obj);

        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private EVMETOR.Renbenor.ExControls.PanelEx panAutoUp;
        private EVMETOR.Renbenor.ExControls.PanelEx panDataDelete;
        private EVMETOR.Renbenor.ExControls.PanelEx panDataRenbenor;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private System.Windows.Forms.ProgressBar pbSingle;
        private System.Windows.Forms.Button btnUpDown;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnAutoUpSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numUpTicks;
        private System.Windows.Forms.CheckBox chkEnableUpload;
        private System.Windows.Forms.CheckBox chkEnableBackup;
        private System.Windows.Forms.Button btnRenbenorSave;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numDeleteBeforeDays;
        private System.Windows.Forms.Button btnDataDelSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private EVMETOR.Win.Controls.LabelEx lbMain;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.CheckBox chkTransferEnableBacDel;



        /// <summary>
        /// Builds both data-access objects from local connection strings, then loads the saved
        /// settings from AppInfo into the controls.
        /// </summary>
        public FrmPosTransfer(string branchNo, string stockNo, string posId)
        {
            InitializeComponent();
            _downloadBll = new DownloadBll(GConn.GetLocalItemHelperStr());
            _uploadBll = new UploadBll(GConn.GetLocalSaleHelperStr());
            // Logging is enabled only if the log file is already present next to the executable;
            // WriteTestLog never creates it on its own.
            if (System.IO.File.Exists(Application.StartupPath + "\\downloadlog.txt"))
            {
                _isWriteLog = true;
            }
            _branchNo = branchNo;
            _storeNo = stockNo;
            _posId = posId;
            lbMain.Text = string.Empty;

            // Each flag counts as on only if it equals exactly "1"; any other value leaves the
            // checkbox cleared.
            if (AppInfo.TransferAutoUpData.Equals("1"))
            {
                chkEnableUpload.Checked = true;
            }
            else
            {
                chkEnableUpload.Checked = false;
            }
            // Values below 5 are raised to 5, for example 3 becomes 5 while 10 stays 10, which
            // matches the 5 to 60 minute note shown on the panel.
            decimal decTem = AppInfo.TransferAutoUpDataTime < 5 ? 5 : AppInfo.TransferAutoUpDataTime;
            numUpTicks.Value = decTem;

            //启用备份
            if (AppInfo.TransferEnableBackup.Equals("1"))
            {
                chkEnableBackup.Checked = true;
            }
            else
            {
                chkEnableBackup.Checked = false;
            }

            //删除备份
            decimal dec = AppInfo.TransferEnableBacDelDays < 30 ? 30 : AppInfo.TransferEnableBacDelDays;
            // The same clamp gives a floor of 30, which equals the spinner's Minimum, so a stored
            // 7 is shown as 30.
            numDeleteBeforeDays.Value = dec;

            //是否自动清空
            if (AppInfo.TransferEnableBacDel.Equals("1"))
            {
                chkTransferEnableBacDel.Checked = true;
            }
            else
            {
                chkTransferEnableBacDel.Checked = false;
            }
        }

        #region 按钮事件
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Each upload, download or sync click clears the info box and disables the controls on
            // the UI thread before the worker starts. The worker then disables them again itself.
            txtInfo.Text = string.Empty;
            _thread = new Thread(new ParameterizedThreadStart(TransData));
            _thread.IsBackground = true;
            Refersh(new object[] { false, false });
            _thread.Start("0");
        }

        /// <summary>
        /// Runs on the UI thread once for each uploaded row. The progress bar is rescaled to the
        /// table's row count, so it counts rows here but percent in ShowMessageProg.
        /// </summary>
        private void RefreshUpload(object[] obj)
        {
            lbMain.Text = "正在上传......";
            UploadParm uploadParm = obj[0] as UploadParm;
            string temp = string.Empty;
            pbSingle.Maximum = uploadParm.Result.RowCount;
            // CurIndex is zero-based, so adding 1 turns it into a count. With RowCount 3 and
            // CurIndex 2 the bar shows 3 of 3; an index at or past the count is clamped to
            // RowCount so Value never exceeds Maximum.
            if (uploadParm.Result.RowCount <= uploadParm.Result.CurIndex)
            {
                pbSingle.Value = uploadParm.Result.RowCount;
            }
            else
            {
                pbSingle.Value = uploadParm.Result.CurIndex + 1;
            }

            // Only these two table names produce a message. For any other table temp stays empty,
            // and SetText still appends a blank line to the info box.
            if (uploadParm.TableName == "t_rm_saleflow")
            {
                temp = string.Format("上传销售数据[{0}]成功，耗时[{1}]毫秒！\r\n", uploadParm.sheet_no, uploadParm.CostTime);
            }
            else if (uploadParm.TableName == "t_rm_operator_log")
            {
                temp = string.Format("上传销售日记成功，耗时[{0}]毫秒！\r\n", uploadParm.CostTime);
            }

            SetText(temp);
        }

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            txtInfo.Text = string.Empty;
            _thread = new Thread(new ParameterizedThreadStart(TransData));
            _thread.IsBackground = true;
            Refersh(new object[] { false, false });
            _thread.Start("1");
        }

        /// <summary>
        /// 上传下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpDown_Click(object sender, EventArgs e)
        {
            txtInfo.Text = string.Empty;
            _thread = new Thread(new ParameterizedThreadStart(TransData));
            _thread.IsBackground = true;
            Refersh(new object[] { false, false });
            _thread.Start("2");
        }
        #endregion

        #region 方法区
        /// <summary>
        /// 数据传输
        /// </summary>
        /// <param name="status">0:上传数据   1:下载数据    2:同步数据 </param>
        private void TransData(object status)
        {
            // Anything other than "0", "1" or "2" skips both sections and goes straight to
            // re-enabling the controls.
            string strStatus = SIString.TryStr(status);
            bool isFinish = false;
            Thread.Sleep(200);
            MyThreadMessageProg MafThreadMessageProg = new MyThreadMessageProg(this.ShowMessageProg);
            // Disables the controls again from the worker, using a synchronous Invoke so they are
            // off before any transfer call runs.
            this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { false, false } });

            #region 上传数据
            // Mode "2" runs the upload section first and then the download section. A "No" answer
            // during upload returns early, so no download happens.
            if (strStatus.Equals("0") || strStatus.Equals("2"))
            {
                // Becomes true after the first row uploads in any table. If there are no rows at
                // all, or every row fails, the "nothing to upload" message is shown instead.
                bool isSuccess = false;
                List<UploadParm> listUpload = _uploadBll.GetUpload();
                foreach (var item in listUpload)
                {
                    // Progress state is reset for each table. sheet_no is cleared so that
                    // RefreshUpload shows only what UploadData leaves in it for this row.
                    item.Result = new ResultParam();
                    item.Result.RowCount = _uploadBll.GetCount(item);
                    item.sheet_no = string.Empty;
                    for (int i = 0; i < item.Result.RowCount; i++)
                    {
                        try
                        {
                            // CurIndex tells UploadData which row to send and tells RefreshUpload
                            // how far along the table is.
                            item.Result.CurIndex = i;
                            _uploadBll.UploadData(item);
                            isSuccess = true;
                            this.Invoke(new RefreshUploadDelegate(RefreshUpload), new object[] { new object[] { item } });
                        }
                        catch (Exception ex)
                        {
                            WriteTestLog("上传数据失败,详细信息 :" + ex.Message);
                            // "Yes" goes on to the next row of the same table. "No" re-enables the
                            // controls with the window open and ends the whole transfer.
                            if (MsgBox.ShowYesNo("上传数据失败，是否跳过本上传继续传输？\r\n详细信息如下: \r\n" + ex.Message) == System.Windows.Forms.DialogResult.No)
                            {
                                this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, false } });
                                return;
                            }
                        }
                    }
                }
                if (!isSuccess)
                {
                    MafThreadMessageProg(string.Format("没有需要上传的数据"), 0, "");
                }
                else
                {
                    MafThreadMessageProg(string.Format("上传成功..."), 100, "");
                }
            }
            #endregion

            #region 下载数据
            if (strStatus.Equals("1") || strStatus.Equals("2"))
            {
                // countCur and costTime are passed by ref to every table's call and never reset
                // here, so each summary line shows whatever the last call left in them.
                long countCur = 0;
                decimal costTime = 0;
                int showIndex = 0;

                List<DownloadParm> listDown = _downloadBll.GetDownloadParam();
                foreach (var item in listDown)
                {
                    // Progress rises by 1 before each table and by 5 after a success. The first
                    // table shows 1 and then 6, the second 7 and then 12. Once it passes 100 it
                    // drops back to 95 before the next table, so late tables hover between 95 and
                    // 100.
                    showIndex++;
                    if (showIndex > 100)
                    {
                        showIndex = 95;
                    }
                    MafThreadMessageProg(string.Format("正在下载{0}...", item.DispalyName), showIndex, "");
                    try
                    {
                        // Table names are compared in lower case. A name not listed here runs no
                        // download, yet still reports "download finished" using the previous
                        // counters.
                        switch (item.TableName.ToLower())
                        {
                            case "t_bd_item_cls":
                                // isFinish is false for every call in this method.
                                _downloadBll.DownLoadItemCls(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_bd_item_brand":
                                _downloadBll.DownLoadItemBrand(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_bd_item_info":
                                _downloadBll.DownLoadItemInfo(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_bd_item_much_unit":
                                _downloadBll.DownLoadItemMuchUnitInfo(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_bd_item_combsplit":
                                _downloadBll.DownLoadCombItem(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_pc_branch_price":
                                _downloadBll.DownLoadBranchPrice(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_bd_payment_info":
                                _downloadBll.DownLoadPayment(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_vip_info":
                                _downloadBll.DownLoadVipInfo(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_saleman":
                                _downloadBll.DownLoadSaleMan(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_sys_operator":
                                // The operator table is the only one in this switch that also
                                // receives the branch number, and the item element table receives
                                // only the branch number.
                                _downloadBll.DownLoadOperator(_branchNo, _storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_vip_set":
                                _downloadBll.DownLoadVipSet(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_vip_reference":
                                _downloadBll.DownLoadVipRef(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_vip_type":
                                _downloadBll.DownLoadVipType(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_vip_discount":
                                _downloadBll.DownLoadVipDiscount(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_sys_system":
                                _downloadBll.DownLoadSystem(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_sys_plukey":
                                _downloadBll.DownLoadPluKey(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_function":
                                _downloadBll.DownLoadFunction(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_plan_rule":
                                _downloadBll.DownLoadPlanRule(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_plan_master":
                                _downloadBll.DownLoadPlanMaster(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_rm_plan_detail":
                                _downloadBll.DownLoadPlanDetail(_storeNo, _posId, isFinish, ref countCur, ref costTime);
                                break;
                            case "t_bd_base_code":
                                _downloadBll.DownLoadBaseCode(ref countCur, ref costTime);
                                break;
                            case "t_bd_item_barcode":
                                _downloadBll.DownLoadItemBarcode(ref countCur, ref costTime);
                                break;
                            case "t_bd_item_element":
                                _downloadBll.DownLoadItemElement(_branchNo, ref countCur, ref costTime);
                                break;
                            case "t_bd_branch_info":
                                _downloadBll.DownLoadBranchInfo(ref countCur, ref costTime);
                                break;
                            case "t_rm_salecls_info":
                                _downloadBll.DownLoadSaleClsInfo(_posId, isFinish, ref countCur, ref costTime);
                                break;
                        }
                        showIndex += 5;
                        if (showIndex > 100)
                        {
                            showIndex = 100;
                        }
                        string strTemp = string.Format("{0}：下载记录数{1}，耗时{2}秒 ", item.DispalyName, countCur, costTime);
                        MafThreadMessageProg(string.Format("{0}下载结束...", item.DispalyName), showIndex, strTemp);
                    }
                    catch (Exception ex)
                    {
                        WriteTestLog("下载数据失败,详细信息 :" + ex.Message);
                        // "Yes" moves on to the next table. "No" re-enables the controls and
                        // returns, which also skips the CheckAndRedownload step.
                        if (MsgBox.ShowYesNo("下载数据失败，是否跳过本下载继续传输？\r\n详细信息如下: \r\n" + ex.Message) == System.Windows.Forms.DialogResult.No)
                        {
                            this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, false } });
                            return;
                        }
                    }
                }
                // Runs once, after every table in the list has been attempted, including any
                // tables that were skipped. An exception here is logged and reported, and the
                // controls are re-enabled with the window left open.
                try
                {
                    _downloadBll.CheckAndRedownload(_storeNo, _posId);
                }
                catch (Exception ex)
                {
                    WriteTestLog("下载数据失败,详细信息 :" + ex.Message);
                    MsgBox.Show("下载数据失败，详细信息如下: \r\n" + ex.Message);
                    this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, false } });
                    return;
                }
                MafThreadMessageProg(string.Format("下载结束..."), 100, "");
            }
            #endregion

            // Reached only when no prompt was answered "No" and CheckAndRedownload did not throw;
            // this call re-enables every control.
            this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, true } });
        }

        /// <summary>
        /// Must run on the UI thread. Each line goes to the log first, then the caret is moved to
        /// the end of the box so it scrolls to the newest entry.
        /// </summary>
        private void SetText(string strTemp)
        {
            WriteTestLog(strTemp);
            txtInfo.AppendText("\r\n" + strTemp);
            txtInfo.Select(txtInfo.TextLength, 0);
            txtInfo.ScrollToCaret();
        }

        /// <summary>
        /// When called from the worker, this method reposts itself with BeginInvoke and returns at
        /// once, so the update happens later on the UI thread. On the UI thread it resets the bar
        /// to a 0 to 100 scale.
        /// </summary>
        private void ShowMessageProg(string message, int value, string tempMes)
        {
            if (pbSingle.InvokeRequired)
            {
                MyThreadMessageProg MafThreadMessageProg = new MyThreadMessageProg(ShowMessageProg);
                this.BeginInvoke(MafThreadMessageProg, new object[] { message, value, tempMes });
            }
            else
            {
                lbMain.Text = message;
                pbSingle.Minimum = 0;
                pbSingle.Maximum = 100;
                pbSingle.Value = value;
                if (!string.IsNullOrEmpty(tempMes))
                {
                    SetText(tempMes);
                }
            }
        }

        /// <summary>
        /// obj[0] switches the transfer buttons, the exit button and the three settings panels
        /// together. Turning btnEsc off is what makes btnEsc_Click refuse to close during a
        /// transfer.
        /// </summary>
        private void Refersh(object[] obj)
        {
            bool isEnabled = Convert.ToBoolean(obj[0]);
            bool isFinished = Convert.ToBoolean(obj[1]);
            btnUp.Enabled = isEnabled;
            btnDown.Enabled = isEnabled;
            btnUpDown.Enabled = isEnabled;
            btnEsc.Enabled = isEnabled;
            panAutoUp.Enabled = isEnabled;
            panDataRenbenor.Enabled = isEnabled;
            panDataDelete.Enabled = isEnabled;
        }
        #endregion

        #region 保存数据区
        private void btnAutoUpSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The value is written to the registry first and then to AppInfo, so the running session
        /// sees the new setting without reading the registry again.
        /// </summary>
        private void btnRenbenorSave_Click(object sender, EventArgs e)
        {
            try
            {
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "TransferEnableBackup", chkEnableBackup.Checked ? "1" : "0");
                AppInfo.TransferEnableBackup = chkEnableBackup.Checked ? "1" : "0";
                MsgBox.Show("保存成功！");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnDataDel_Click(object sender, EventArgs e)
        {
            //启用自动清空
            SIRegEditor.SetRegistryKey(AppInfo.RegPath, "TransferEnableBacDel", chkTransferEnableBacDel.Checked ? "1" : "0");
            //删除天数
            SIRegEditor.SetRegistryKey(AppInfo.RegPath, "TransferEnableBacDelDays", numDeleteBeforeDays.Value.ToString("0.00"));
            // The day count is written to the registry as text with two decimals, so 45 is stored
            // as "45.00". In AppInfo it is kept as the decimal value.
            AppInfo.TransferEnableBacDel = chkTransferEnableBacDel.Checked ? "1" : "0";
            AppInfo.TransferEnableBacDelDays = numDeleteBeforeDays.Value;
            MsgBox.Show("保存成功！");
        }
        #endregion

        #region 退出 按钮
        /// <summary>
        /// Checks the same Enabled flag that Refersh clears, so an exit request made while a
        /// transfer is running only shows a message.
        /// </summary>
        protected override void btnEsc_Click(object sender, EventArgs e)
        {
            if (!btnEsc.Enabled)
            {
                MsgBox.Show("下载未结束，不能退出!");
                return;
            }
            base.btnEsc_Click(sender, e);
        }
        #endregion

        #region  写入日志
        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="strLog"></param>
        /// <returns></returns>
        public bool WriteTestLog(string strLog)
        {
            // Returns false without writing when logging is off, or when the text is empty or only
            // whitespace after trimming.
            if (!_isWriteLog)
            {
                return false;
            }
            strLog = SIString.TryStr(strLog).Trim();
            if (strLog == string.Empty)
            {
                return false;
            }

            // The file is opened in Append mode on every call, and each entry is stamped with the
            // local time to the second.
            System.IO.FileStream fs = null;
            System.IO.StreamWriter sw = null;
            try
            {
                //每次写入文字时都创建文件，将文件属性防止为append，这样才能在文件中执行添加操作
                fs = new System.IO.FileStream(Application.StartupPath + "\\downloadlog.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
                sw = new System.IO.StreamWriter(fs);
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                sw.Close();
                fs.Close();
                return true;
            }
            catch
            {
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container before letting the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The auto-upload panel is hidden and placed below the visible area, and
        /// the inherited OK button is hidden. numUpTicks accepts 1 to 60 with a default of 5, and
        /// numDeleteBeforeDays has a minimum of 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.lbMain = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnUpDown = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.pbSingle = new System.Windows.Forms.ProgressBar();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panAutoUp = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnAutoUpSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numUpTicks = new System.Windows.Forms.NumericUpDown();
            this.chkEnableUpload = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panDataRenbenor = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.chkEnableBackup = new System.Windows.Forms.CheckBox();
            this.btnRenbenorSave = new System.Windows.Forms.Button();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panDataDelete = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.numDeleteBeforeDays = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.chkTransferEnableBacDel = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDataDelSave = new System.Windows.Forms.Button();
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panAutoUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpTicks)).BeginInit();
            this.panDataRenbenor.SuspendLayout();
            this.panDataDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDeleteBeforeDays)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(618, 35);
            this.lbTitle.Text = "数据上传/下载";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(538, 13);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(20, 13);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 442);
            this.plBottom.Size = new System.Drawing.Size(618, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panDataDelete);
            this.plMain.Controls.Add(this.panDataRenbenor);
            this.plMain.Controls.Add(this.panAutoUp);
            this.plMain.Controls.Add(this.panelEx2);
            this.plMain.Controls.Add(this.panelEx1);
            this.plMain.Size = new System.Drawing.Size(618, 407);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lbMain);
            this.panelEx1.Controls.Add(this.btnUpDown);
            this.panelEx1.Controls.Add(this.btnDown);
            this.panelEx1.Controls.Add(this.btnUp);
            this.panelEx1.Controls.Add(this.pbSingle);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Location = new System.Drawing.Point(16, 11);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(584, 98);
            this.panelEx1.TabIndex = 0;
            // 
            // lbMain
            // 
            this.lbMain.AutoSize = true;
            this.lbMain.BackColor = System.Drawing.Color.Transparent;
            this.lbMain.ForeColor = System.Drawing.Color.Blue;
            this.lbMain.Location = new System.Drawing.Point(11, 70);
            this.lbMain.Name = "lbMain";
            this.lbMain.Size = new System.Drawing.Size(65, 12);
            this.lbMain.TabIndex = 14;
            this.lbMain.Text = "正在下载表";
            this.lbMain.UserProperty = "";
            // 
            // btnUpDown
            // 
            this.btnUpDown.Location = new System.Drawing.Point(491, 65);
            this.btnUpDown.Name = "btnUpDown";
            this.btnUpDown.Size = new System.Drawing.Size(75, 23);
            this.btnUpDown.TabIndex = 13;
            this.btnUpDown.Text = "同步(&T)";
            this.btnUpDown.UseVisualStyleBackColor = true;
            this.btnUpDown.Click += new System.EventHandler(this.btnUpDown_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(406, 65);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 12;
            this.btnDown.Text = "下载(&L)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(322, 65);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 11;
            this.btnUp.Text = "上传(&U)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // pbSingle
            // 
            this.pbSingle.Location = new System.Drawing.Point(10, 32);
            this.pbSingle.Name = "pbSingle";
            this.pbSingle.Size = new System.Drawing.Size(558, 25);
            this.pbSingle.TabIndex = 4;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.LightGray;
            this.labelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEx1.Location = new System.Drawing.Point(0, 0);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(582, 20);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = " 传输过程";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx1.UserProperty = "";
            // 
            // panAutoUp
            // 
            this.panAutoUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panAutoUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panAutoUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panAutoUp.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panAutoUp.Controls.Add(this.btnAutoUpSave);
            this.panAutoUp.Controls.Add(this.label2);
            this.panAutoUp.Controls.Add(this.numUpTicks);
            this.panAutoUp.Controls.Add(this.chkEnableUpload);
            this.panAutoUp.Controls.Add(this.label1);
            this.panAutoUp.Controls.Add(this.labelEx2);
            this.panAutoUp.Location = new System.Drawing.Point(23, 410);
            this.panAutoUp.Name = "panAutoUp";
            this.panAutoUp.Size = new System.Drawing.Size(134, 61);
            this.panAutoUp.TabIndex = 0;
            this.panAutoUp.Visible = false;
            // 
            // btnAutoUpSave
            // 
            this.btnAutoUpSave.Location = new System.Drawing.Point(406, 23);
            this.btnAutoUpSave.Name = "btnAutoUpSave";
            this.btnAutoUpSave.Size = new System.Drawing.Size(75, 23);
            this.btnAutoUpSave.TabIndex = 15;
            this.btnAutoUpSave.Text = "保存(&B)";
            this.btnAutoUpSave.UseVisualStyleBackColor = true;
            this.btnAutoUpSave.Click += new System.EventHandler(this.btnAutoUpSave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F);
            this.label2.Location = new System.Drawing.Point(228, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 14);
            this.label2.TabIndex = 14;
            this.label2.Text = "分钟上传一次本地数据";
            // 
            // numUpTicks
            // 
            this.numUpTicks.Font = new System.Drawing.Font("宋体", 10F);
            this.numUpTicks.Location = new System.Drawing.Point(173, 24);
            this.numUpTicks.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numUpTicks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpTicks.Name = "numUpTicks";
            this.numUpTicks.Size = new System.Drawing.Size(49, 23);
            this.numUpTicks.TabIndex = 13;
            this.numUpTicks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUpTicks.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // chkEnableUpload
            // 
            this.chkEnableUpload.AutoSize = true;
            this.chkEnableUpload.Font = new System.Drawing.Font("宋体", 10F);
            this.chkEnableUpload.Location = new System.Drawing.Point(12, 26);
            this.chkEnableUpload.Name = "chkEnableUpload";
            this.chkEnableUpload.Size = new System.Drawing.Size(159, 18);
            this.chkEnableUpload.TabIndex = 12;
            this.chkEnableUpload.Text = "启用数据自动上传,每";
            this.chkEnableUpload.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(10, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(269, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "注：为了保障性能，自动上传时间范围在5-60分钟";
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.LightGray;
            this.labelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEx2.Location = new System.Drawing.Point(0, 0);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(132, 20);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = " 数据自动上传";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx2.UserProperty = "";
            // 
            // panDataRenbenor
            // 
            this.panDataRenbenor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panDataRenbenor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panDataRenbenor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panDataRenbenor.BorderType = System.Windows.Forms.DockStyle.None;
            this.panDataRenbenor.Controls.Add(this.label3);
            this.panDataRenbenor.Controls.Add(this.chkEnableBackup);
            this.panDataRenbenor.Controls.Add(this.btnRenbenorSave);
            this.panDataRenbenor.Controls.Add(this.labelEx3);
            this.panDataRenbenor.Location = new System.Drawing.Point(16, 225);
            this.panDataRenbenor.Name = "panDataRenbenor";
            this.panDataRenbenor.Size = new System.Drawing.Size(584, 79);
            this.panDataRenbenor.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(10, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(239, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "注:启用数据备份默认保留30天的备份数据库";
            // 
            // chkEnableBackup
            // 
            this.chkEnableBackup.AutoSize = true;
            this.chkEnableBackup.Font = new System.Drawing.Font("宋体", 10F);
            this.chkEnableBackup.Location = new System.Drawing.Point(12, 32);
            this.chkEnableBackup.Name = "chkEnableBackup";
            this.chkEnableBackup.Size = new System.Drawing.Size(152, 18);
            this.chkEnableBackup.TabIndex = 15;
            this.chkEnableBackup.Text = "启用本地数据库备份";
            this.chkEnableBackup.UseVisualStyleBackColor = true;
            // 
            // btnRenbenorSave
            // 
            this.btnRenbenorSave.Location = new System.Drawing.Point(406, 27);
            this.btnRenbenorSave.Name = "btnRenbenorSave";
            this.btnRenbenorSave.Size = new System.Drawing.Size(75, 23);
            this.btnRenbenorSave.TabIndex = 14;
            this.btnRenbenorSave.Text = "保存(&S)";
            this.btnRenbenorSave.UseVisualStyleBackColor = true;
            this.btnRenbenorSave.Click += new System.EventHandler(this.btnRenbenorSave_Click);
            // 
            // labelEx3
            // 
            this.labelEx3.BackColor = System.Drawing.Color.LightGray;
            this.labelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEx3.Location = new System.Drawing.Point(0, 0);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(582, 20);
            this.labelEx3.TabIndex = 1;
            this.labelEx3.Text = " 数据库备份";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx3.UserProperty = "";
            // 
            // panDataDelete
            // 
            this.panDataDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panDataDelete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panDataDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panDataDelete.BorderType = System.Windows.Forms.DockStyle.None;
            this.panDataDelete.Controls.Add(this.numDeleteBeforeDays);
            this.panDataDelete.Controls.Add(this.label6);
            this.panDataDelete.Controls.Add(this.chkTransferEnableBacDel);
            this.panDataDelete.Controls.Add(this.label5);
            this.panDataDelete.Controls.Add(this.btnDataDelSave);
            this.panDataDelete.Controls.Add(this.labelEx4);
            this.panDataDelete.Location = new System.Drawing.Point(16, 315);
            this.panDataDelete.Name = "panDataDelete";
            this.panDataDelete.Size = new System.Drawing.Size(584, 79);
            this.panDataDelete.TabIndex = 0;
            // 
            // numDeleteBeforeDays
            // 
            this.numDeleteBeforeDays.Font = new System.Drawing.Font("宋体", 10F);
            this.numDeleteBeforeDays.Location = new System.Drawing.Point(150, 23);
            this.numDeleteBeforeDays.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDeleteBeforeDays.Name = "numDeleteBeforeDays";
            this.numDeleteBeforeDays.Size = new System.Drawing.Size(49, 23);
            this.numDeleteBeforeDays.TabIndex = 16;
            this.numDeleteBeforeDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numDeleteBeforeDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(10, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(173, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "注：只会删除已上传的本地数据";
            // 
            // chkTransferEnableBacDel
            // 
            this.chkTransferEnableBacDel.AutoSize = true;
            this.chkTransferEnableBacDel.Font = new System.Drawing.Font("宋体", 10F);
            this.chkTransferEnableBacDel.Location = new System.Drawing.Point(12, 24);
            this.chkTransferEnableBacDel.Name = "chkTransferEnableBacDel";
            this.chkTransferEnableBacDel.Size = new System.Drawing.Size(138, 18);
            this.chkTransferEnableBacDel.TabIndex = 15;
            this.chkTransferEnableBacDel.Text = "启用数据自动删除";
            this.chkTransferEnableBacDel.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 10F);
            this.label5.Location = new System.Drawing.Point(209, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 14);
            this.label5.TabIndex = 18;
            this.label5.Text = "天以前的本地业务数据";
            // 
            // btnDataDelSave
            // 
            this.btnDataDelSave.Location = new System.Drawing.Point(406, 24);
            this.btnDataDelSave.Name = "btnDataDelSave";
            this.btnDataDelSave.Size = new System.Drawing.Size(75, 23);
            this.btnDataDelSave.TabIndex = 15;
            this.btnDataDelSave.Text = "保存(&C)";
            this.btnDataDelSave.UseVisualStyleBackColor = true;
            this.btnDataDelSave.Click += new System.EventHandler(this.btnDataDel_Click);
            // 
            // labelEx4
            // 
            this.labelEx4.BackColor = System.Drawing.Color.LightGray;
            this.labelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEx4.Location = new System.Drawing.Point(0, 0);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(582, 20);
            this.labelEx4.TabIndex = 1;
            this.labelEx4.Text = " 数据删除";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx4.UserProperty = "";
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtInfo);
            this.panelEx2.Controls.Add(this.labelEx6);
            this.panelEx2.Location = new System.Drawing.Point(16, 115);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(584, 98);
            this.panelEx2.TabIndex = 0;
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Location = new System.Drawing.Point(0, 20);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(582, 76);
            this.txtInfo.TabIndex = 1;
            // 
            // labelEx6
            // 
            this.labelEx6.BackColor = System.Drawing.Color.LightGray;
            this.labelEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEx6.Location = new System.Drawing.Point(0, 0);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(582, 20);
            this.labelEx6.TabIndex = 0;
            this.labelEx6.Text = " 传输信息";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx6.UserProperty = "";
            // 
            // FrmPosTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 492);
            this.Name = "FrmPosTransfer";
            this.Text = "数据上传/下载";
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panAutoUp.ResumeLayout(false);
            this.panAutoUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpTicks)).EndInit();
            this.panDataRenbenor.ResumeLayout(false);
            this.panDataRenbenor.PerformLayout();
            this.panDataDelete.ResumeLayout(false);
            this.panDataDelete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDeleteBeforeDays)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
