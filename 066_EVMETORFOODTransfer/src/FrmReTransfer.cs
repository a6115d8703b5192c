/*
 * Resends backed-up sales data for a chosen time range. The button handler starts a background
 * thread, which reads tab-separated daily files from the RenbenorData folder under the application
 * directory. It keeps the rows whose operation date falls in the range, turns each row into a
 * stored-procedure call and runs all the calls in one SQL transaction. The worker reaches the form
 * only by invoking DisplayProcess, which sets the label and progress bar, and ReferResh, which
 * restores the buttons. The shared isCancel flag is set by the cancel button on the UI thread and
 * polled by the worker between calls; it makes the transaction roll back instead of commit.
 */
using System;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using System.Threading;
using EVMETOR.FOOD.DalHelper;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;
using System.IO;

namespace EVMETOR.FOOD.Transfer
{
    public partial class FrmReTransfer : FrmChild
    {
        /// <summary>
        /// 声明一个委托
        /// </summary>
        public delegate void DisplayProcessDelegate(object[] param);
        /// <summary>
        /// Lets the worker thread run ReferResh on the UI thread.
        /// </summary>
        public delegate void ReferReshForm();
        /// <summary>
        /// Written by btnCancel_Click on the UI thread and read by ExecuteUpload on the worker;
        /// btnEnter_Click resets it to false before each run.
        /// </summary>
        private bool isCancel;
        /// <summary>
        /// When false, both the start and the cancel button refuse with a message instead of
        /// acting.
        /// </summary>
        private bool isGrantEdit = true;

        public FrmReTransfer(bool grantEdit)
        {
            InitializeComponent();
            this.isGrantEdit = grantEdit;
        }

        private void FrmReTransfer_Load(object sender, EventArgs e)
        {
            // The default range is the last 24 hours. Opening at 10:00 gives yesterday 10:00 to
            // today 10:00, and the time of day matters because rows are filtered by full
            // timestamp.
            this.dtpStart.Value = DateTime.Now.AddDays(-1);
            this.dtpEnd.Value = DateTime.Now;
            this.lblMsg.Text = string.Empty;
            // Cancel is only enabled while a worker is running.
            this.btnCancel.Enabled = false;
        }

        #region 线程委托

        /// <summary>
        /// Entry point of the background thread; obj must be a ThreadModel. Reading and uploading
        /// sit in separate try blocks, so a read failure ends the run before any transaction is
        /// opened.
        /// </summary>
        public void UploadDataForSale(object obj)
        {
            // Without the RenbenorData folder there is nothing to resend, so the buttons are reset and
            // the worker ends at once.
            if (!Directory.Exists(string.Format(@"{0}\RenbenorData", Application.StartupPath)))
            {
                // Progress is always passed as {text, maximum, value}; 100 and 0 show an empty
                // bar.
                Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "备份数据不存在!", 100, 0 } });
                MsgBox.Show(string.Format(@"备份数据不存在!"));
                Invoke(new ReferReshForm(ReferResh));
                return;
            }
            ThreadModel _threadModel = obj as ThreadModel;
            List<UploadTableModel> lstUploadTableModel = GetUploadTableModel(_threadModel);
            FileStream fs = null;
            StreamReader sr = null;
            DateTime dtStart = _threadModel.DtStart;
            DateTime dtEnd = _threadModel.DtEnd;
            string showText = "正在读取数据......";
            // During reading the bar counts files, not rows.
            int totalCount = lstUploadTableModel.Count;
            int processCount = 0;
            List<SqlServerParam> lstSqlServerParam = new List<SqlServerParam>();
            try
            {
                foreach (UploadTableModel tableModel in lstUploadTableModel)
                {
                    processCount++;
                    // BeginInvoke does not wait for the UI, so reading goes on while the bar
                    // repaints.
                    BeginInvoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { showText, totalCount, processCount } });
                    if (File.Exists(tableModel.FileName))
                    {
                        fs = new FileStream(tableModel.FileName, FileMode.Open, FileAccess.Read);
                        sr = new StreamReader(fs);
                        string strLine = string.Empty;
                        int loopCount = 0;
                        string[] strParamName = null;
                        string[] strParamValue = null;
                        while ((strLine = sr.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(strLine))
                            {
                                // The first non-empty line of each file is its header. The
                                // positions of the date and flow-number columns are looked up once
                                // per file and kept on the model for the data rows and
                                // GetSqlServerParam.
                                if (loopCount == 0)
                                {
                                    strParamName = strLine.Split('\t');
                                    tableModel.Oper_Date_Index = GetCompareKeyIndex(tableModel.Oper_Date_Name, strParamName);
                                    tableModel.Flow_No_Index = GetCompareKeyIndex(tableModel.Flow_No_Name, strParamName);
                                    loopCount++;
                                    continue;
                                }
                                strParamValue = strLine.Split('\t');
                                // Filtering uses the full timestamp with inclusive bounds, so the
                                // first and last day's files contribute only the rows inside the
                                // range.
                                DateTime dtOperDate = strParamValue[tableModel.Oper_Date_Index].TryDateTime().Value;
                                if (dtOperDate < dtStart || dtOperDate > dtEnd)
                                {
                                    continue;
                                }
                                SqlServerParam sqlServerParam = GetSqlServerParam(tableModel, strParamName, strParamValue);
                                // Rows from every file go into one list, so the whole range is
                                // sent in a single transaction in file order.
                                lstSqlServerParam.Add(sqlServerParam);
                            }
                        }
                        // This closes the streams on the normal path; the catch below closes them
                        // after a failure.
                        sr.Close();
                        fs.Close();
                    }
                }
                showText = "数据读取完毕!";
                processCount = totalCount;
                Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { showText, totalCount, processCount } });
            }
            catch (Exception ex)
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "重传失败!", 100, 0 } });
                MsgBox.Show(string.Format("重传失败!\r\n异常信息为：{0}", ex.Message));
                Invoke(new ReferReshForm(ReferResh));
                return;
            }
            try
            {
                // ExecuteUpload either returns 1 or throws; it replaces its second argument
                // internally, so passing null is fine.
                ExecuteUpload(lstSqlServerParam, null);
                // When cancelled, ExecuteUpload's finally has already reset the bar and the
                // buttons, so nothing more is shown here.
                if (!this.isCancel)
                {
                    showText = "重传成功!";
                    processCount = totalCount;
                    Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { showText, totalCount, processCount } });
                    Invoke(new ReferReshForm(ReferResh));
                }
            }
            catch (Exception ex)
            {
                Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "重传失败!", 100, 0 } });
                MsgBox.Show(string.Format("重传失败!\r\n异常信息为：{0}", ex.Message));
                Invoke(new ReferReshForm(ReferResh));
            }
        }

         /// <summary>
         /// Builds three upload entries per day, from dtStart.Date to dtEnd.Date inclusive.
         /// Starting 10:00 on one day and ending 09:00 two days later gives Days = 2, so i runs 0,
         /// 1, 2.
         /// </summary>
         private List<UploadTableModel> GetUploadTableModel(ThreadModel _threadModel)
         {
             DateTime dtStart = _threadModel.DtStart;
             DateTime dtEnd = _threadModel.DtEnd;
             List<UploadTableModel> lstUploadTableModel = new List<UploadTableModel>();
             int i = 0;
             while (i <= (dtEnd.Date - dtStart.Date).Days)
             {
                 string fileName = string.Format(@"{0}\RenbenorData\saleflow{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                 // A day counts only if its saleflow file exists. Its payflow and acclist entries
                 // are then added without checking, and UploadDataForSale skips absent files.
                 if (File.Exists(fileName))
                 {
                     UploadTableModel tableModelSaleFlow = new UploadTableModel();
                     tableModelSaleFlow.FileName = string.Format(@"{0}\RenbenorData\saleflow{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                     // Per day the order is saleflow, payflow, acclist, and the calls are executed
                     // in that order.
                     tableModelSaleFlow.TableType = UploadTableType.saleflow;
                     tableModelSaleFlow.Oper_Date_Name = "oper_date";
                     tableModelSaleFlow.Flow_No_Name = "flow_no";
                     tableModelSaleFlow.ExecSql = "p_saleflow_upload";
                     lstUploadTableModel.Add(tableModelSaleFlow);

                     UploadTableModel tableModelPayFlow = new UploadTableModel();
                     tableModelPayFlow.FileName = string.Format(@"{0}\RenbenorData\payflow{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                     tableModelPayFlow.TableType = UploadTableType.payflow;
                     tableModelPayFlow.Oper_Date_Name = "oper_date";
                     tableModelPayFlow.Flow_No_Name = "flow_no";
                     tableModelPayFlow.ExecSql = "p_payflow_upload";
                     lstUploadTableModel.Add(tableModelPayFlow);

                     UploadTableModel tableModelRalvibexList = new UploadTableModel();
                     tableModelRalvibexList.FileName = string.Format(@"{0}\RenbenorData\acclist{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                     tableModelRalvibexList.TableType = UploadTableType.acclist;
                     // For acclist entries the date column is looked up under the name ope_date.
                     tableModelRalvibexList.Oper_Date_Name = "ope_date";
                     tableModelRalvibexList.Flow_No_Name = "flow_no";
                     tableModelRalvibexList.ExecSql = "p_acclist_upload";
                     lstUploadTableModel.Add(tableModelRalvibexList);
                 }
                 i++;
             }
             return lstUploadTableModel;
         }

        #endregion

        #region 自定义方法

        /// <summary>
        /// Runs every prepared call on one connection inside the transaction from
        /// DBHelper.BeginSQLTrans. It commits only if all calls succeed and no cancel was
        /// requested, and on failure it rolls back and throws.
        /// </summary>
        public int ExecuteUpload(List<SqlServerParam> lstSqlServerParam, List<string> lstPrimaryKey)
        {
            SqlTransaction srtTran = null;
            SqlConnection srtConn = null;
            string showText = "正在上传数据......";
            int totalCount = lstSqlServerParam.Count;
            int processCount = 0;
            try
            {
                // Collects the flow numbers returned by the saleflow procedure. A later call whose
                // PrimaryKey equals one of them is skipped, although it still advances the
                // progress bar.
                lstPrimaryKey = new List<string>();
                srtTran = DBHelper.BeginSQLTrans();
                srtConn = srtTran.Connection;
                using (SqlCommand sqlCmd = new SqlCommand())
                {
                    sqlCmd.Connection = srtTran.Connection;
                    if (srtTran.Connection.State != ConnectionState.Open)
                    {
                        srtTran.Connection.Open();
                    }
                    foreach (SqlServerParam sqlServerParam in lstSqlServerParam)
                    {
                        // Cancel is checked before each call, so after the user confirms at most
                        // the call in progress finishes.
                        if (this.isCancel) break;
                        processCount++;
                        Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { showText, totalCount, processCount } });
                        if (!lstPrimaryKey.Contains(sqlServerParam.PrimaryKey))
                        {
                            sqlCmd.CommandText = sqlServerParam.CommandText;
                            sqlCmd.Transaction = srtTran;
                            if (sqlServerParam.IsStore)
                            {
                                sqlCmd.CommandType = CommandType.StoredProcedure;
                            }
                            else
                            {
                                sqlCmd.CommandType = CommandType.Text;
                            }
                            // One SqlCommand is reused for every call, which is why its parameters
                            // are cleared after each execution.
                            foreach (SqlParameter sqlParam in sqlServerParam.SqlParam)
                            {
                                sqlCmd.Parameters.Add(sqlParam);
                            }
                            int result = sqlCmd.ExecuteNonQuery();
                            string outParam = string.Empty;
                            // Only the saleflow procedure gets an @outParam, added by
                            // GetSqlServerParam. A non-empty output is recorded and exempts that
                            // call from the zero-rows check.
                            if (sqlCmd.CommandText.Equals("p_saleflow_upload"))
                                outParam = Convert.ToString(sqlCmd.Parameters["@outParam"].Value);
                            if (!string.IsNullOrEmpty(outParam))
                            {
                                lstPrimaryKey.Add(outParam);//记录当前为其他类型插入的数据的主键值,避免影响行数重复问题
                            }
                            else
                            {
                                // Any other call that affects no rows throws, which rolls back the
                                // whole transaction.
                                if (result <= 0)
                                {
                                    throw new Exception("影响行数为0，执行失败!");
                                }
                            }
                            sqlCmd.Parameters.Clear();
                        }
                    }
                    // A cancel breaks the loop and reaches this point without committing; the
                    // finally block does the rollback.
                    if (!this.isCancel)
                    {
                        srtTran.Commit();
                    }
                }
                return 1;
            }
            catch (InvalidOperationException)
            {
                // Rolls back only while the transaction still holds a connection, then reports the
                // error as an unstable network.
                if (srtTran != null && srtTran.Connection != null) srtTran.Rollback();
                throw new Exception("当前网络不稳定!");
            }
            catch (SqlException ex)
            {
                if (srtTran != null && srtTran.Connection != null) srtTran.Rollback();
                throw ex;
            }
            catch (Exception ex)
            {
                if (srtTran != null && srtTran.Connection != null) srtTran.Rollback();
                throw ex;
            }
            finally
            {
                // On cancel the transaction is rolled back and the bar is walked down from
                // processCount to 0. For example, after 5 calls it shows 5, 4, 3, 2, 1, 0, then it
                // is cleared and the buttons are restored. Each Invoke blocks the worker until the
                // UI has handled it.
                if (this.isCancel)
                {
                    if (srtTran != null && srtTran.Connection != null)
                    {
                        srtTran.Rollback();
                    }
                    showText = "重传取消，回滚数据......";
                    for (int i=processCount; i>=0; i--)
                    {                       
                        Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { showText, totalCount, i } });
                    }
                    Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "", totalCount, 0 } });
                    Invoke(new ReferReshForm(ReferResh));
                }
                // The connection is closed after a commit, a rollback or an exception alike.
                if (srtConn != null && srtConn.State != ConnectionState.Closed)
                {
                    srtConn.Close();
                }
            }
        }

        private SqlServerParam GetSqlServerParam(UploadTableModel tableModel, string[] strParamName, string[] strParamValue)
        {
            SqlServerParam sqlServerParam = new SqlServerParam();
            sqlServerParam.CommandText = tableModel.ExecSql;
            sqlServerParam.IsStore = true;
            sqlServerParam.PrimaryKey = strParamValue[tableModel.Flow_No_Index];
            sqlServerParam.SqlParam = new List<SqlParameter>();
            for (int i = 0; i < strParamName.Length; i++)
            {
                if (strParamName[i].ToLower().Equals(tableModel.Oper_Date_Name.ToLower()))
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format(@"@{0}", strParamName[i]), SqlDbType.DateTime));
                    // Exactly one parameter is added per column in order, so SqlParam[i] is the
                    // one just created.
                    sqlServerParam.SqlParam[i].SqlValue = strParamValue[i];
                }
                else
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format(@"@{0}", strParamName[i]), strParamValue[i]));
                }
            }
            if (tableModel.TableType == UploadTableType.saleflow)
            {
                // saleflow calls always carry @gift_msg, set to an empty string when the file
                // lacks that column, plus the varchar(20) output @outParam that ExecuteUpload
                // reads back.
                if (!sqlServerParam.SqlParam.Exists(a => a.ParameterName.Equals("@gift_msg")))
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format(@"@gift_msg"), string.Empty));
                }
                SqlParameter outParam = new SqlParameter();
                outParam.ParameterName = "@outParam";
                outParam.SqlDbType = SqlDbType.VarChar;
                outParam.Size = 20;
                outParam.Direction = ParameterDirection.Output;
                sqlServerParam.SqlParam.Add(outParam);
            }
            if (tableModel.TableType == UploadTableType.payflow)
            {
                // payflow calls always carry @rdm_no, set to database null when the file lacks
                // that column.
                if (!sqlServerParam.SqlParam.Exists(a => a.ParameterName.Equals("@rdm_no")))
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format(@"@rdm_no"), DBNull.Value));
                }
            }
            return sqlServerParam;
        }

        /// <summary>
        /// Compares names case-insensitively and returns the first matching column index, or -1 if
        /// none matches.
        /// </summary>
        private int GetCompareKeyIndex(string compareKeyName, string[] strParamName)
        {
            for (int i = 0; i < strParamName.Length; i++)
            {
                if (strParamName[i].ToLower().Equals(compareKeyName.ToLower()))
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region 回调显示方法

        /// <summary>
        /// Runs on the UI thread with param = {text, maximum, value}. Maximum is set before Value
        /// so the new value is checked against the new range.
        /// </summary>
        private void DisplayProcess(object[] param)
        {
            this.lblMsg.Text = param[0].ToString();
            this.pbSingle.Maximum = Convert.ToInt32(param[1]);
            this.pbSingle.Minimum = 0;
            this.pbSingle.Value = Convert.ToInt32(param[2]);
        }

        /// <summary>
        /// Puts the buttons back in their idle state: start and exit on, cancel off.
        /// </summary>
        private void ReferResh()
        {
            this.btnEnter.Enabled = true;
            this.btnEsc.Enabled = true;
            this.btnCancel.Enabled = false;
        }

        #endregion

        #region 按钮及窗体事件

        /// <summary>
        /// After the permission check this clears the cancel flag and copies both picker values
        /// into a ThreadModel. It then starts a background thread, so closing the app does not wait
        /// for it, and disables start and exit so a second run cannot begin.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (!isGrantEdit)
            {
                MsgBox.Show("该操作员没有编辑权限!");
                return;
            }
            this.isCancel = false;
            ThreadModel _threadModel = new ThreadModel();
            _threadModel.DtStart = this.dtpStart.Value;
            _threadModel.DtEnd = this.dtpEnd.Value;
            Thread threadWork = new Thread(new ParameterizedThreadStart(this.UploadDataForSale));
            threadWork.IsBackground = true;
            threadWork.Start(_threadModel);
            this.btnEnter.Enabled = false;
            this.btnCancel.Enabled = true;
            btnEsc.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!isGrantEdit)
            {
                MsgBox.Show("该操作员没有编辑权限!");
                return;
            }
            // Only sets the flag after confirmation. The reading phase does not poll it, so it
            // takes effect once the upload loop starts.
            DialogResult _result = MsgBox.ShowYesNo("在重传未完成的情况下取消，之前已上传的将回滚，请确认是否取消当前的重传？");
            if (_result == DialogResult.Yes)
            {
                this.isCancel = true;
                this.btnCancel.Enabled = false;
            }
        }

        /// <summary>
        /// btnEsc stays disabled while a resend runs, and this check refuses to close the form
        /// during that time.
        /// </summary>
        protected override void btnEsc_Click(object sender, EventArgs e)
        {
            if (!base.btnEsc.Enabled)
            {
                MsgBox.Show("重传未结束，不能退出!");
                return;
            }
            base.btnEsc_Click(sender, e);
        }
        #endregion       
    }
}
