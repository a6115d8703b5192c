/*
 * Runs one data transfer for the POS client: it uploads pending data first, then downloads each
 * listed table, then runs a final check-and-redownload step. The constructor stores the branch,
 * store and machine identifiers and builds the upload and download BLL objects. The Shown handler
 * starts TransData on a background thread, with true, false or null as its flag depending on the
 * requested DownloadType. Every UI change goes back through Invoke to Refersh, RefreshUpload or
 * ShowMessageProg, and the buttons stay disabled until the run either finishes and closes the form
 * or stops on an error and re-enables them.
 */
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    public partial class FrmTransfer : EVMETOR.FOOD.Base.FrmChild
    {
        #region 私有变量

        #region 初始化变量

        /// <summary>
        /// Passed only to DownLoadOperator and CheckAndRedownload.
        /// </summary>
        private string _storeNo = string.Empty; //商店ID
        private string _posId = string.Empty;   //机器号
        /// <summary>
        /// Passed to every table download except base codes.
        /// </summary>
        private string _branchNo = string.Empty;    //商店ID

        private DownloadBll _downloadBll;    //下载bll
        private UploadBll _uploadBll;        //上传BLL
        private DownloadType _type; //下载类型

        /// <summary>
        /// Set once in the constructor; WriteTestLog returns at once while this is false.
        /// </summary>
        private bool _isWriteLog;   //记录日志
        #endregion

        /// <summary>
        /// Replaced by each new start; the old reference is simply dropped.
        /// </summary>
        private Thread _thread;

        #region 线程委托
            
        //消息泵委托
        private delegate void MyThreadMessageProg(string message, int vale, string tempMes);
        /// <summary>
        /// Created in FrmTransfer_Load, which runs before Shown starts the worker, so the worker
        /// thread always finds it set.
        /// </summary>
        private MyThreadMessageProg _showMsgProg;

        //刷新UI
        private delegate void RefreshDelegate(object[] obj);

        //刷新上传
        private delegate void RefreshUploadDelegate(object[] obj);

        #endregion

        #endregion

        #region 构造函数

        public FrmTransfer()
        {
            InitializeComponent();
        }

        public FrmTransfer(string strItemConn, string strItemDbPath, DownloadType type, string branchNo, string storeNo, string posId)
			: this()
        {
            // The connection string and database path go only to the download side; the upload BLL
            // takes no arguments.
            _downloadBll = new DownloadBll(strItemConn, strItemDbPath);
            _uploadBll = new UploadBll();

            _branchNo = branchNo;
            _storeNo = storeNo;
            _posId = posId;
            _type = type;
            // The form stays hidden until it is shown by its caller.
            this.Visible = false;
            // Logging is turned on only when downloadlog.txt already exists beside the executable;
            // WriteTestLog appends to that same file.
            if (File.Exists(Application.StartupPath + "\\downloadlog.txt"))
                _isWriteLog = true;

        }
        #endregion

        #region 窗体加载

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmTransfer_Load(object sender, EventArgs e)
        {

            _showMsgProg = new MyThreadMessageProg(ShowMessageProg);
        }

        /// <summary>
        /// 启动传输
        /// </summary>
        private void FrmTransfer_Shown(object sender, EventArgs e)
        {
            // The Shown handler calls the button handlers directly with null arguments, so an
            // automatic run and a button press follow the same path.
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
                // Any other DownloadType passes null, which TransData treats the same as false.
                ItemDownLoad();
            }
        }
        #endregion

        #region 全部下载、同步下载 事件

        private void btnAll_Click(object sender, EventArgs e)
        {
            _thread = new Thread(TransData);
            _thread.IsBackground = true;
            // The boxed true becomes isTmp inside TransData and is passed to each table download.
            _thread.Start(true);
        }

        private void btnInc_Click(object sender, EventArgs e)
        {
            _thread = new Thread(TransData);
            _thread.IsBackground = true;
            _thread.Start(false);
        }
        private void ItemDownLoad()
        {
            _thread = new Thread(TransData);
            _thread.IsBackground = true;
            _thread.Start(null);
        }
        #endregion

        #region 全部下载

        /// <summary>
        /// 全部下载
        /// </summary>
        public void TransData(object isAll)
        {
            // A null argument counts as false, so only an explicit true sets the flag.
            bool isTmp = isAll != null && (bool)isAll;
            // The short pause gives the form time to finish being shown before the first Invoke.
            Thread.Sleep(200);
            try//禁用按钮
            {
                // The delegate takes a single object[], so the arguments are wrapped again;
                // without the outer array Invoke would spread the two booleans as separate
                // arguments and fail to match.
                this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { false, false } });
            }
            catch { }
            //上传
            var lstRes = _uploadBll.GetUploadParam();

            // A null upload list skips straight to the download phase.
            if (lstRes != null)
            {
                foreach (var param in lstRes)
                {
                    // Each parameter set is uploaded one entry at a time, so a failure prompt
                    // applies only to entry k.
                    for (int k = 0; k < param.ParamCount; k++)
                    {
                        try
                        {
                            DateTime d1 = DateTime.Now;

                            // The table type chooses the upload call; an entry of any other type
                            // is timed and reported but nothing is uploaded.
                            if (param.UploadTableType == TableType.Trade)
                                _uploadBll.UploadDataForSale(param.LstParam[k]);
                            else if (param.UploadTableType == TableType.Log)
                                _uploadBll.UploadDataForLog(param.LstParam[k]);
                            else if (param.UploadTableType == TableType.Cashier)
                                _uploadBll.UploadDataForCashier(param.LstParam[k]);
                            DateTime d2 = DateTime.Now;
                            param.CostTime = (d2 - d1).TotalSeconds;
                            // Records which entry just finished so RefreshUpload can set the
                            // progress bar and name the entry in its message.
                            param.UploadPoint = k;
                            // This Invoke sits inside the same try, so a UI failure here also
                            // brings up the skip prompt.
                            this.Invoke(new RefreshUploadDelegate(RefreshUpload), new object[] { new object[] { param } });

                        }
                        catch (Exception exp)
                        {
                            WriteTestLog("上传数据失败,详细信息 :" + exp.Message);
                            // Yes moves on to the next entry; No re-enables the buttons without
                            // closing the form and ends the whole run, so no downloads happen.
                            if (MsgBox.ShowYesNo("上传数据失败，是否跳过本上传继续传输？\r\n详细信息如下: \r\n" + exp.Message) == DialogResult.No)
                            {
                                try//禁用按钮
                                {
                                    this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, false } });
                                }
                                catch
                                {

                                }
                                return;
                            }
                        }
                    }
                }
            }

            //下载
            long lngRecord = 0;
            // Both totals are passed by ref to each download call and read back for the summary
            // line; they are not reset between tables.
            decimal decTime = 0;

            int i = 0;
            var lstRes1 = _downloadBll.GetDownloadParam();//返回的数据表
            foreach (var param in lstRes1)//对于每一个需要下载的数据表
            {
                // Progress grows by 1 before and 5 after each table, so table n shows 6n-5 then
                // 6n: table 1 shows 1 then 6, and table 2 shows 7 then 12.
                i++;
                // Keeps the bar in range for long lists: at table 18, 101 becomes 95, then 95+5
                // gives 100.
                if (i > 100)
                    i = 95;
                try
                {
                    // The empty third argument keeps ShowMessageProg from writing to the log box
                    // at the start of a table.
                    this.Invoke(_showMsgProg, string.Format("正在下载{0}...", param.DispalyName), i, "");
                }
                catch
                {
                    
                }

                try
                {
                    // Names are compared in lower case; a name not listed here makes no download
                    // call but is still reported as finished.
                    switch (param.TableName.ToLower())
                    {
                        case "t_bd_item_cls":
                            _downloadBll.DownLoadItemCls(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_bd_item_info":
                            _downloadBll.DownLoadItemInfo(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_bd_item_combsplit":
                            _downloadBll.DownLoadCombItem(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_pc_branch_price":
                            _downloadBll.DownLoadBranchPrice(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_bd_payment_info":
                            _downloadBll.DownLoadPayment(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_vip_info":
                            _downloadBll.DownLoadVipInfo(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_saleman":
                            _downloadBll.DownLoadSaleMan(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_sys_operator":
                            // This table is the only one that also takes the store number.
                            _downloadBll.DownLoadOperator(_branchNo, _storeNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_vip_set":
                            _downloadBll.DownLoadVipSet(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_vip_reference":
                            _downloadBll.DownLoadVipRef(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_vip_type":
                            _downloadBll.DownLoadVipType(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_vip_discount":
                            _downloadBll.DownLoadVipDiscount(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_sys_system":
                            _downloadBll.DownLoadSystem(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_sys_plukey":
                            _downloadBll.DownLoadPluKey(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_function":
                            _downloadBll.DownLoadFunction(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_spec_price":
                            _downloadBll.DownLoadSpecPrice(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_bd_base_code":
                            // Base codes take no branch, machine or all/incremental flag.
                            _downloadBll.DownLoadBaseCode(ref lngRecord, ref decTime);
                            break;
                        case "t_bd_item_barcode":
                            _downloadBll.DownLoadItemBarCode(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;
                        case "t_rm_protion_rule":
                            _downloadBll.DownLoadProtionRule(_branchNo, _posId, isTmp, ref lngRecord, ref decTime);
                            break;

                    }
                    i = i + 5;
                    if (i > 100)
                        i = 100;
                    // Uses whatever record count and time the last call left in the shared totals.
                    string strTemp = string.Format("{0}：下载记录数{1}，耗时{2}秒 ", param.DispalyName, lngRecord, decTime);
                    try
                    {
                        this.Invoke(_showMsgProg, string.Format("{0}下载结束...", param.DispalyName), i, strTemp);
                    }
                    catch
                    {
                    }
                }
                catch (Exception exp) //下载异常
                {
                    WriteTestLog("下载数据失败,详细信息 :" + exp.Message);
                    // As with uploads, Yes skips only this table, and No re-enables the buttons
                    // and stops the run with the form still open.
                    if (MsgBox.ShowYesNo("下载数据失败，是否跳过本下载继续传输？\r\n详细信息如下: \r\n" + exp.Message) == DialogResult.No)
                    {
						try
						{
							this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, false } });
						}
						catch { }
                        return;
                    }
                }//下载结束捕获异常

            }

            // Runs only after every table has either finished or been skipped. An exception here
            // is logged and reported, and the buttons are re-enabled with the form left open.
            try
            {
                this._downloadBll.CheckAndRedownload(this._storeNo, this._posId);
            }
            catch (Exception exp)
            {
                WriteTestLog("下载数据失败,详细信息 :" + exp.Message);
                MsgBox.Show("下载数据失败，详细信息如下: \r\n" + exp.Message);
                try
                {
                    this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, false } });
                }
                catch { }
                return;
            }

            try
            {
                // Forces the bar to 100 even if the per-table steps stopped below it.
                this.Invoke(_showMsgProg, string.Format("下载结束..."), 100, "");
                //更新启用按钮及关闭当前窗口
                this.Invoke(new RefreshDelegate(Refersh), new object[] { new object[] { true, true } });
            }
            catch
            {

            }
        }
        #endregion

        #region 回UI线程界面操作

        /// <summary>
        /// 更新启用按钮及关闭当前窗口
        /// </summary>
        private void Refersh(object[] obj)
        {
            // obj[0] enables or disables the three buttons together; obj[1] true also closes the
            // form, which happens only after a full successful run.
            bool isEnabled = Convert.ToBoolean(obj[0]);
            bool closeForm = Convert.ToBoolean(obj[1]);
            btnAll.Enabled = isEnabled;
            btnInc.Enabled = isEnabled;
            // Disabling Esc is what lets btnEsc_Click refuse to exit while a transfer is running.
            btnEsc.Enabled = isEnabled;
            if (closeForm)
                this.Close();
        }

        /// <summary>
        /// 仅仅更新上传状态
        /// </summary>
        private void RefreshUpload(object[] obj)
        {
            UploadParm param = obj[0] as UploadParm;
            this.lbMain.Text = string.Format("正在上传{0}......", param.DispalyName);
            string strTemp = string.Empty;
            // The bar is rescaled to this parameter set, for example ParamCount 4 with UploadPoint
            // 0 shows 1 of 4.
            pbSingle.Maximum = param.ParamCount;
            pbSingle.Minimum = 0;
            pbSingle.Value = param.UploadPoint + 1;

            // Sale and log messages name the uploaded entry through its ToString; any other type
            // gets the cashier reconciliation text without naming it.
            if (param.UploadTableType == TableType.Trade)
                strTemp = string.Format("上传销售数据[{0}]成功，耗时[{1}]秒！\r\n", param.LstParam[param.UploadPoint].ToString(), param.CostTime);
            else if (param.UploadTableType == TableType.Log)
                strTemp = string.Format("上传销售日记[{0}]成功，耗时[{1}]秒！\r\n", param.LstParam[param.UploadPoint].ToString(), param.CostTime);
            else
                strTemp = string.Format("上传收银对账成功，耗时[{0}]秒！\r\n", param.CostTime);
            SetText(strTemp);
        }

        /// <summary>
        /// 设置文本到输出框
        /// </summary>
        /// <param name="strTemp"></param>
        private void SetText(string strTemp)
        {
            // Every line shown in the info box is also written to the log when logging is enabled.
            WriteTestLog(strTemp);
            // The line break is added before the text, so each message starts on a new line.
            txtInfo.AppendText("\r\n" + strTemp);
            // Moving the caret to the end before ScrollToCaret keeps the newest message in view.
            txtInfo.Select(txtInfo.TextLength, 0);
            txtInfo.ScrollToCaret();  //滚动到光标处
        }

        /// <summary>
        /// 显示当前操作并设置进度条
        /// </summary>
        private void ShowMessageProg(string message, int value, string tempMes)
        {
            this.lbMain.Text = message;
            // The range is reset on each call because RefreshUpload may have left Maximum at an
            // upload count; Maximum is set before Value so a value up to 100 is accepted.
            pbSingle.Minimum = 0; pbSingle.Maximum = 100; pbSingle.Value = value;
            if (!string.IsNullOrEmpty(tempMes))
                SetText(tempMes);

        }
        protected override void btnEsc_Click(object sender, EventArgs e)
        {
            // Esc is disabled during a transfer, so this check blocks closing until Refersh turns
            // it back on.
            if (!btnEsc.Enabled)
            {
                MsgBox.Show("下载未结束，不能退出!");
                return;
            }
            base.btnEsc_Click(sender, e);
        }

        /// <summary>
        /// 记录测试日志
        /// </summary>
        /// <param name="strLog"></param>
        /// <returns></returns>
        public bool WriteTestLog(string strLog)
        {
            if (!_isWriteLog)
                return false;
            // A message that trims to nothing is not written and returns false.
            strLog = strLog.TryStr().Trim();
            if (strLog == string.Empty)
                return false;
            FileStream fs = null;
            StreamWriter writer = null;
            try
            {
                // Opens in Append mode, so each call adds one time-stamped line to the end of the
                // file.
                fs = new FileStream(Application.StartupPath + "\\downloadlog.txt", FileMode.Append, FileAccess.Write);
                writer = new StreamWriter(fs);
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLog);
                writer.Close();
                fs.Close();
            }
            catch
            {
                if (writer != null) writer.Close();
                if (fs != null) fs.Close();
            }
            // Returns true whenever logging was attempted, even if the write threw and was caught.
            return true;
        }
        #endregion



    }
}
