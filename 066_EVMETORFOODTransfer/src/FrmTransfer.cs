/*
 * Runs a data transfer for the given branch, store and terminal codes on a background thread:
 * first the uploads listed by UploadBll, then the download tables listed by DownloadBll, then a
 * final check. The thread starts when the form loads or when a button is clicked. The worker
 * reaches the form only through Invoke or BeginInvoke. Refersh sets the three buttons and can
 * close the form, RefreshUpload and ShowMessageProg drive the single label and progress bar, and
 * SetText appends to the info box and the log. DownLoad walks the same table list synchronously,
 * with no UI updates.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using System.IO;
using System.Threading;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Transfer
{
    public partial class FrmTransfer : FrmChild
    {
        /// <summary>
        /// The store, terminal and branch codes are passed through to the upload and download
        /// calls; _branchNo reaches only the operator and item-element downloads.
        /// </summary>
        private string _storeNo = string.Empty;
        private string _posId = string.Empty;
        private string _branchNo = string.Empty;

        /// <summary>
        /// Download uses the item connection string and upload the sale connection string; both are
        /// set only by the parameterised constructor, and the parameterless one leaves them null.
        /// </summary>
        private DownloadBll _downloadBll;
        private UploadBll _uploadBll;

        /// <summary>
        /// FrmTransfer_Load reads this to choose whether the worker runs a full, incremental or
        /// default download.
        /// </summary>
        private DownloadType _type;

        /// <summary>
        /// True only when downloadlog.txt already exists in the startup folder at construction;
        /// WriteTestLog does nothing otherwise.
        /// </summary>
        private bool _isWriteLog;

        /// <summary>
        /// Holds the latest worker; each start replaces the reference without waiting on an earlier
        /// thread.
        /// </summary>
        private Thread _thread;

        public FrmTransfer()
        {
            InitializeComponent();
        }

        public FrmTransfer(string strItemConn, string strSaleConn, DownloadType type, string branchNo, string storeNo,
                           string posId)
            : this()
        {
            _downloadBll = new DownloadBll(strItemConn);
            _uploadBll = new UploadBll(strSaleConn);
            _branchNo = branchNo;
            _storeNo = storeNo;
            _posId = posId;
            _type = type;

            Visible = false;

            // Logging is switched on by creating this file, and it is checked once here rather
            // than on each write.
            if (File.Exists(Application.StartupPath + "\\downloadlog.txt"))
            {
                _isWriteLog = true;
            }
        }

        private void FrmTransfer_Load(object sender, EventArgs e)
        {
            // Each branch starts one background transfer. The final branch starts the thread with
            // no argument, so TransData receives null and treats it like an incremental run, with
            // allDownload false.
            if (_type == DownloadType.All)
            {
                btnAll_Click(null, null);
            }
            else if (_type == DownloadType.Inc)
            {
                btnInc_Click(null, null);
            }
            else
            {
                ItemDownLoad();
            }
        }


        //全部下载
        private void btnAll_Click(object sender, EventArgs e)
        {
            // The thread argument true becomes allDownload in TransData; IsBackground lets the
            // process exit without waiting on a running transfer.
            _thread = new Thread(TransData);
            _thread.IsBackground = true;
            _thread.Start(true);
        }

        //增量下载
        private void btnInc_Click(object sender, EventArgs e)
        {
            // Same as btnAll_Click, but passes false, so each table is fetched in incremental
            // mode.
            _thread = new Thread(TransData);
            _thread.IsBackground = true;
            _thread.Start(false);
        }

        private void ItemDownLoad()
        {
            // Thread.Start() with no argument hands null to the parameterised TransData.
            _thread = new Thread(TransData);
            _thread.IsBackground = true;
            _thread.Start();
        }


        //下载
        public bool DownLoad(object isAll)
        {
            // Null counts as false; a non-null argument must be a boxed bool, or the cast throws.
            bool allDownload = (isAll != null && (bool)isAll);

            // count and costTime are passed by ref to every table call and are not reset here
            // between tables.
            long count = 0;
            decimal costTime = 0;
            List<DownloadParm> lisDownload = _downloadBll.GetDownloadParam();
            // Tables are processed in the order the list returns them; a name the switch does not
            // match is passed over with no action.
            foreach (DownloadParm downloadParm in lisDownload)
            {
                try
                {
                    // Matching uses the lower-cased table name, so case differences in the
                    // parameter rows make no difference.
                    switch (downloadParm.TableName.ToLower())
                    {
                        case "t_bd_item_cls":
                            _downloadBll.DownLoadItemCls(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_brand":
                            _downloadBll.DownLoadItemBrand(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_info":
                            _downloadBll.DownLoadItemInfo(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_much_unit":
                            _downloadBll.DownLoadItemMuchUnitInfo(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_combsplit":
                            _downloadBll.DownLoadCombItem(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_pc_branch_price":
                            _downloadBll.DownLoadBranchPrice(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_payment_info":
                            _downloadBll.DownLoadPayment(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_info":
                            _downloadBll.DownLoadVipInfo(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_saleman":
                            _downloadBll.DownLoadSaleMan(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_operator":
                            _downloadBll.DownLoadOperator(_branchNo, _storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_set":
                            _downloadBll.DownLoadVipSet(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_reference":
                            _downloadBll.DownLoadVipRef(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_type":
                            _downloadBll.DownLoadVipType(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_discount":
                            _downloadBll.DownLoadVipDiscount(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_system":
                            _downloadBll.DownLoadSystem(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_plukey":
                            _downloadBll.DownLoadPluKey(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_function":
                            _downloadBll.DownLoadFunction(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_plan_rule":
                            _downloadBll.DownLoadPlanRule(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_plan_master":
                            _downloadBll.DownLoadPlanMaster(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_plan_detail":
                            _downloadBll.DownLoadPlanDetail(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;

                        // From here on the calls do not take allDownload, so the full or
                        // incremental choice does not reach them; the sale-class call takes it,
                        // but not the store code.
                        case "t_bd_base_code":
                            _downloadBll.DownLoadBaseCode(ref count, ref costTime);
                            break;
                        case "t_bd_item_barcode":
                            _downloadBll.DownLoadItemBarcode(ref count, ref costTime);
                            break;
                        case "t_bd_item_element":
                            _downloadBll.DownLoadItemElement(_branchNo,ref count, ref costTime);
                            break;

                        case "t_rm_salecls_info":
                            _downloadBll.DownLoadSaleClsInfo(_posId, allDownload, ref count, ref costTime);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The first failing table ends the whole run with false; later tables are not
                    // attempted and no prompt is shown.
                    WriteTestLog("下载数据失败,详细信息 :" + ex.Message);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Runs on the background thread, so every control change goes through Invoke, which
        /// blocks, or ShowMessageProg, which posts. It ends in one of three ways: the user declines
        /// to skip a failure, the final check throws, or everything finishes and the form closes.
        /// </summary>
        public void TransData(object isAll)
        {
            bool allDownload = (isAll != null && (bool)isAll);
            // Waits 200 ms before the first Invoke into the form.
            Thread.Sleep(200);

            // Calls through this delegate still land in ShowMessageProg, which moves itself onto
            // the UI thread.
            MyThreadMessageProg messageProgDelegate =
                ShowMessageProg;

            // Disables all three buttons for the whole run without closing. The outer array is the
            // Invoke argument list, and the inner one becomes Refersh's single object[] parameter.
            Invoke(new RefreshDelegate(Refersh), new object[] { (object)new object[] { false, false } });

            //上传数据
            List<UploadParm> lisUpload = _uploadBll.GetUpload();
            // Uploads finish before any download starts; a table with RowCount 0 runs no
            // iterations and shows nothing.
            foreach (UploadParm uploadParm in lisUpload)
            {
                // A fresh ResultParam on each pass, so values from an earlier run are not carried
                // into this one.
                uploadParm.Result = new ResultParam();

                uploadParm.Result.RowCount = _uploadBll.GetCount(uploadParm);

                // sheet_no is cleared once per upload table, not once per row.
                uploadParm.sheet_no = string.Empty;
                // One UploadData call per index; for example, RowCount 3 gives calls with CurIndex
                // 0, 1 and 2.
                for (int index = 0; index < uploadParm.Result.RowCount; index++)
                {
                    try
                    {
                        uploadParm.Result.CurIndex = index;
                        _uploadBll.UploadData(uploadParm);
                        // Invoke blocks until RefreshUpload has updated the bar and text, so the
                        // next upload waits until the UI shows this one; casting the array to
                        // object keeps it as a single argument.
                        this.Invoke(new RefreshUploadDelegate(RefreshUpload), (object)new object[] { (object)uploadParm });
                    }
                    catch (Exception ex)
                    {
                        WriteTestLog("上传数据失败,详细信息 :" + ex.Message);
                        // Yes moves on to the next index of the same table; No re-enables the
                        // buttons, leaves the form open and abandons the rest of the run,
                        // including every download.
                        if (MsgBox.ShowYesNo("上传数据失败，是否跳过本上传继续传输？\r\n详细信息如下: \r\n" + ex.Message) == DialogResult.No)
                        {
                            Invoke(new RefreshDelegate(Refersh), (object)new object[] { (object)(true), (object)(false) });
                            return;
                        }
                    }
                }
            }

            //下载数据
            long count = 0;
            decimal costTime = 0;
            // index1 is the progress bar value: +1 when a table starts and +5 when it succeeds,
            // capped at 100. If every table succeeds, table 1 shows 1 then 6, table 2 shows 7 then
            // 12, and table 17 shows 97 then 100. From table 18 on, the start step goes past 100
            // and is pulled back to 95, so the bar swings between 95 and 100.
            int index1 = 0;
            List<DownloadParm> lisDownload = _downloadBll.GetDownloadParam();
            foreach (DownloadParm downloadParm in lisDownload)
            {
                index1++;
                if (index1 > 100)
                {
                    index1 = 95;
                }
                messageProgDelegate(String.Format("正在下载{0}...", downloadParm.DispalyName), index1, "");
                try
                {
                    // Besides the tables in DownLoad's switch, this one also handles
                    // t_bd_branch_info and t_sys_gift_item_cls.
                    switch (downloadParm.TableName.ToLower())
                    {
                        case "t_bd_item_cls":
                            _downloadBll.DownLoadItemCls(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_brand":
                            _downloadBll.DownLoadItemBrand(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_info":
                            _downloadBll.DownLoadItemInfo(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_much_unit":
                            _downloadBll.DownLoadItemMuchUnitInfo(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_item_combsplit":
                            _downloadBll.DownLoadCombItem(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_pc_branch_price":
                            _downloadBll.DownLoadBranchPrice(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_bd_payment_info":
                            _downloadBll.DownLoadPayment(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_info":
                            _downloadBll.DownLoadVipInfo(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_saleman":
                            _downloadBll.DownLoadSaleMan(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_operator":
                            _downloadBll.DownLoadOperator(_branchNo, _storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_set":
                            _downloadBll.DownLoadVipSet(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_reference":
                            _downloadBll.DownLoadVipRef(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_type":
                            _downloadBll.DownLoadVipType(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_vip_discount":
                            _downloadBll.DownLoadVipDiscount(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_system":
                            _downloadBll.DownLoadSystem(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_plukey":
                            _downloadBll.DownLoadPluKey(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_function":
                            _downloadBll.DownLoadFunction(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_plan_rule":
                            _downloadBll.DownLoadPlanRule(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_plan_master":
                            _downloadBll.DownLoadPlanMaster(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_rm_plan_detail":
                            _downloadBll.DownLoadPlanDetail(_storeNo, _posId, allDownload, ref count, ref costTime);
                            break;

                        case "t_bd_base_code":
                            _downloadBll.DownLoadBaseCode(ref count, ref costTime);
                            break;

                        case "t_bd_item_barcode":
                            _downloadBll.DownLoadItemBarcode(ref count, ref costTime);
                            break;

                        case "t_bd_item_element":
                            _downloadBll.DownLoadItemElement(_branchNo, ref count, ref costTime);
                            break;
                        case "t_bd_branch_info":
                            _downloadBll.DownLoadBranchInfo(ref count, ref costTime);
                            break;
                        case "t_rm_salecls_info":
                            _downloadBll.DownLoadSaleClsInfo(_posId, allDownload, ref count, ref costTime);
                            break;
                        case "t_sys_gift_item_cls":
                            _downloadBll.DownLoadSysGiftItemCls(ref count, ref costTime);
                            break;
                    }
                    // Reached only when the table call returned, so a failed table adds nothing to
                    // the bar.
                    index1 += 5;
                    if (index1 > 100)
                    {
                        index1 = 100;
                    }
                    // The figures shown are whatever count and costTime hold after the call; they
                    // are shared across tables and not reset here, so they depend on the table
                    // method setting them.
                    string tempInfo = String.Format("{0}：下载记录数{1}，耗时{2}秒 ", downloadParm.DispalyName, count, costTime);
                    messageProgDelegate(String.Format("{0}下载结束...", downloadParm.DispalyName), index1, tempInfo);
                }
                catch (Exception ex)
                {
                    WriteTestLog("下载数据失败,详细信息 :" + ex.Message);
                    // Yes skips only this table and continues; No restores the buttons and returns
                    // with the form open, so CheckAndRedownload is not run.
                    if (MsgBox.ShowYesNo("下载数据失败，是否跳过本下载继续传输？\r\n详细信息如下: \r\n" + ex.Message) == DialogResult.No)
                    {
                        Invoke(new RefreshDelegate(Refersh), (object)new object[] { (object)(true), (object)(false) });
                        return;
                    }
                }
            }
            // This runs only when every table either succeeded or was skipped, and before the
            // window closes. An exception here is logged and reported, and the buttons are
            // re-enabled with the window left open.
            try
            {
                _downloadBll.CheckAndRedownload(_storeNo, _posId);
            }
            catch (Exception ex)
            {
                WriteTestLog("下载数据失败,详细信息 :" + ex.Message);
                MsgBox.Show("下载数据失败，详细信息如下: \r\n" + ex.Message);
                Invoke(new RefreshDelegate(Refersh), (object)new object[] { (object)(true), (object)(false) });
                return;
            }
            // Sets the bar to 100; then Refersh(true, true) re-enables the buttons and closes the
            // form.
            messageProgDelegate(String.Format("下载结束..."), 100, "");
            Invoke(new RefreshDelegate(Refersh), (object)new object[] { (object)(true), (object)(true) });
        }

        //委托刷新函数
        private void Refersh(object[] obj)
        {
            // obj[0] enables or disables the three buttons together; obj[1] true also closes the
            // form, which happens only after a complete run.
            bool result1 = Convert.ToBoolean(obj[0]);
            bool result2 = Convert.ToBoolean(obj[1]);
            btnAll.Enabled = result1;
            btnInc.Enabled = result1;
            // btnEsc.Enabled is what btnEsc_Click checks, so this line decides whether the user
            // may leave.
            btnEsc.Enabled = result1;
            if (result2)
            {
                Close();
            }
        }

        //上传刷新函数
        private void RefreshUpload(object[] obj)
        {
            // Runs on the UI thread once per uploaded index.
            lbMain.Text = "正在上传......";
            UploadParm tempResult = obj[0] as UploadParm;
            string tempInfo = String.Empty;
            // Maximum is reset to the table's row count on each call; ShowMessageProg sets it back
            // to 100 for downloads.
            pbSingle.Maximum = tempResult.Result.RowCount;
            // Value is CurIndex + 1, clamped to RowCount, so it never exceeds Maximum; for
            // example, RowCount 3 with CurIndex 0 gives 1, and CurIndex 2 gives 3.
            if (tempResult.Result.RowCount <= tempResult.Result.CurIndex)
            {
                pbSingle.Value = tempResult.Result.RowCount;
            }
            else
            {
                pbSingle.Value = tempResult.Result.CurIndex + 1;
            }
            // Only these five table names get a message. Any other name leaves tempInfo empty,
            // which still appends a blank line to the box but writes nothing to the log.
            if (tempResult.TableName == "t_rm_saleflow")
            {
                tempInfo = String.Format("上传销售数据[{0}]成功，耗时[{1}]毫秒！\r\n", tempResult.sheet_no,
                                         tempResult.CostTime);
            }
            else if (tempResult.TableName == "t_rm_operator_log")
            {
                tempInfo = String.Format("上传销售日记100条成功，耗时[{0}]毫秒！\r\n", tempResult.CostTime);
            }
            else if (tempResult.TableName == "t_sys_operator_log")
            {
                tempInfo = String.Format("上传操作日志100条成功，耗时[{0}]毫秒！\r\n", tempResult.CostTime);
            }
            else if (tempResult.TableName == "t_rm_mobile_paylog")
            {
                tempInfo = String.Format("上传移动支付日志成功，耗时[{0}]毫秒！\r\n", tempResult.CostTime);
            }
            else if (tempResult.TableName == "t_rm_gift_certificate")
            {
                tempInfo = String.Format("上传促销买满赠礼券数据成功，耗时[{0}]毫秒！\r\n", tempResult.CostTime);
            }
            SetText(tempInfo);
        }

        /// <summary>
        /// Must run on the UI thread. It logs the text, appends it on a new line and scrolls to the
        /// end so the latest entry stays visible.
        /// </summary>
        private void SetText(string strTemp)
        {
            WriteTestLog(strTemp);
            txtInfo.AppendText("\r\n" + strTemp);
            txtInfo.Select(txtInfo.TextLength, 0);
            txtInfo.ScrollToCaret();
        }

        private delegate void MyThreadMessageProg(string message, int vale, string tempMes);

        private void ShowMessageProg(string message, int vale, string tempMes)
        {
            // When called from the worker, it re-posts itself with BeginInvoke, which does not
            // wait, so the worker goes on to the table download while the label updates.
            if (pbSingle.InvokeRequired)
            {
                MyThreadMessageProg d = new MyThreadMessageProg(ShowMessageProg);
                this.BeginInvoke(d, new object[] { message, vale, tempMes });
            }
            else
            {

                lbMain.Text = message;
                // Minimum and Maximum are reset each time because RefreshUpload changes Maximum to
                // a row count; Value must lie in 0 to 100, which the capping in TransData keeps.
                pbSingle.Minimum = 0;
                pbSingle.Maximum = 100;
                pbSingle.Value = vale;
                // Start-of-table calls pass an empty tempMes, so only completion messages reach
                // the info box and the log.
                if (!String.IsNullOrEmpty(tempMes))
                {
                    SetText(tempMes);
                }
            }
        }

        private delegate void RefreshDelegate(object[] obj);

        private delegate void RefreshUploadDelegate(object[] obj);

        protected override void btnEsc_Click(object sender, EventArgs e)
        {
            // btnEsc's Enabled flag marks that no transfer is running. It starts disabled in the
            // designer, is set false at the start of TransData and becomes true only when the
            // worker stops.
            if (!btnEsc.Enabled)
            {
                MsgBox.Show("下载未结束，不能退出!");
                return;
            }
            base.btnEsc_Click(sender, e);
        }

        /// <summary>
        /// 记录下载日志
        /// </summary>
        /// <param name="strLog"></param>
        /// <returns></returns>
        public bool WriteTestLog(string strLog)
        {
            // Logging is off unless the log file existed at construction; the method then returns
            // false without writing.
            if (!_isWriteLog)
            {
                return false;
            }
            // The text is trimmed, and blank messages, such as RefreshUpload's for unlisted
            // tables, are not logged.
            strLog = SIString.TryStr(strLog).Trim();
            if (strLog == string.Empty)
            {
                return false;
            }

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                // The file is opened in append mode on every call and closed straight away, so
                // each line is written and released on its own; each line carries a yyyy-MM-dd
                // HH:mm:ss local-time stamp.
                fs = new FileStream(Application.StartupPath + "\\downloadlog.txt", FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                sw.Close();
                fs.Close();
            }
            catch
            {
                // Any write error is swallowed after closing whatever was opened, and the method
                // still returns true.
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
            return true;
        }
    }
}
