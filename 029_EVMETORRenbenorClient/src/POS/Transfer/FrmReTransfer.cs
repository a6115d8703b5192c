/*
 * Resends locally backed-up sales data to SQL Server for a chosen time range. The resend button
 * starts a background thread that runs UploadDataForSale with the picker values. That thread finds
 * the daily tab-separated files under the RenbenorData folder and turns each row inside the range
 * into a stored-procedure call. ExecuteUpload then runs all the calls in one transaction and
 * commits only if the user has not cancelled. Every progress and button change is passed back to
 * the UI thread through DisplayProcess and ReferResh. The isCancel field is written by the UI
 * thread and polled by the worker thread.
 */
using System;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using System.IO;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    public partial class FrmReTransfer : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Signature used to marshal DisplayProcess onto the UI thread; the single argument is an
        /// array of message text, progress maximum and progress value.
        /// </summary>
        public delegate void DisplayProcessDelegate(object[] param);
         public delegate void ReferReshForm();
        /// <summary>
        /// grantEdit decides whether this operator may start or cancel a resend; both click
        /// handlers check it.
        /// </summary>
        public FrmReTransfer(bool grantEdit)
        {
            InitializeComponent();
            isGrantEdit = grantEdit;
        }
        bool isGrantEdit = true;
        /// <summary>
        /// The range defaults to the last 24 hours, and cancel stays disabled until a resend is
        /// running.
        /// </summary>
        private void FrmReTransfer_Load(object sender, EventArgs e)
        {
            this.dtpStart.Value = DateTime.Now.AddDays(-1);
            this.dtpEnd.Value = DateTime.Now;
            this.lblMsg.Text = string.Empty;
            this.btnCancel.Enabled = false;
        }
        /// <summary>
        /// Runs on the worker thread started by btnEnter_Click and expects the ThreadModel built
        /// there. It reports only through Invoke or BeginInvoke because it must not touch controls
        /// directly. Reading and uploading are separate phases, so a bad file aborts before any
        /// database work starts.
        /// </summary>
        public  void UploadDataForSale(object obj)
        {
            // No RenbenorData folder means there is nothing to resend. The buttons are restored before
            // returning.
            if (!Directory.Exists(string.Format("{0}\\RenbenorData", Application.StartupPath)))
            {
                // The outer array is the Invoke argument list and the inner array is the single
                // parameter. Maximum 100 with value 0 empties the bar.
                this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "备份数据不存在!", 100, 0 } });
                MsgBox.Show("备份数据不存在!");
                this.Invoke(new ReferReshForm(ReferResh));
                return;
            }

            ThreadModel _threadModel = obj as ThreadModel;
            // Entries come in day order, each day giving saleflow, payflow and acclist in that
            // order.
            List<UploadTableModel> lstUploadTableModel = GetUploadTableModel(_threadModel);
            FileStream fs = null;
            StreamReader sr = null;

            DateTime dtStart = _threadModel.DtStart;
            DateTime dtEnd = _threadModel.DtEnd;
            string strMsg = "正在读取数据......";
            // During reading, progress counts files, not rows: a two-day range with both days
            // present gives a maximum of 6.
            int maxCount = lstUploadTableModel.Count;
            int minCount = 0;
            List<SqlServerParam> lstSqlServerParam = new List<SqlServerParam>();
            try
            {
                foreach (UploadTableModel item in lstUploadTableModel)
                {
                    minCount++;
                    // BeginInvoke does not wait, so reading goes on while the label repaints.
                    this.BeginInvoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { strMsg, maxCount, minCount } });
                    ///正式表txt格式     
                    if (File.Exists(item.FileName))
                    {
                        fs = new FileStream(item.FileName, FileMode.Open, FileAccess.Read);
                        sr = new StreamReader(fs);
                        string strResult = string.Empty;
                        int filterRow = 0;
                        string[] strParamName = null;
                        string[] strParamValue = null;
                        while ((strResult = sr.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(strResult))
                            {
                                // The first non-empty line is the header. Its column names become
                                // parameter names, and filterRow rises only once.
                                if (filterRow == 0)//主键位置
                                {
                                    //29列加3列默认值：maf_price_memo、maf_add_price、ranking_no
                                    if (strResult.Split('\t').Length == 29)
                                    {
                                        strResult += "\tmaf_price_memo\tmaf_add_price\tranking_no";
                                    }
                                    strParamName = strResult.Split('\t');
                                    // Both key columns are found by case-insensitive name. An
                                    // absent column gives -1, and indexing with it throws, which
                                    // lands in the catch below and fails the resend.
                                    item.Oper_Date_Index = GetCompareKeyIndex(item.Oper_Date_Name, strParamName);
                                    item.Flow_No_Index = GetCompareKeyIndex(item.Flow_No_Name, strParamName);
                                    filterRow++;
                                }
                                else
                                {
                                    // A 30-field row gets two more fields, "0" and an empty
                                    // string, making 32 to match a padded header. For example,
                                    // header index 30 (maf_add_price) becomes 0 and index 31
                                    // (ranking_no) becomes empty.
                                    if (strResult.Split('\t').Length == 30)
                                    {
                                        strResult += "\t0\t";
                                    }
                                    strParamValue = strResult.Split('\t');
                                    // Rows are filtered by the full date and time, both ends
                                    // inclusive, while files were chosen by date only.
                                    DateTime operDate = SIString.TryDateTime(strParamValue[item.Oper_Date_Index]).Value;
                                    if (operDate >= dtStart && operDate <= dtEnd)
                                    {
                                        SqlServerParam sqlServerParam = GetSqlServerParam(item, strParamName, strParamValue);
                                        lstSqlServerParam.Add(sqlServerParam);
                                    }
                                }
                            }
                        }
                        // Each file's streams are closed before the next is opened, so the catch
                        // only has the last pair to close.
                        sr.Close();
                        fs.Close();
                    }
                }
                strMsg = "数据读取完毕!";
                minCount = maxCount;
                this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { strMsg, maxCount, minCount } });
            }
            catch (Exception ex)
            {
                // Any read or parse error stops here, so nothing from any file reaches the
                // database.
                if (sr != null)
                {
                    sr.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "重传失败!", 100, 0 } });
                MsgBox.Show(string.Format("重传失败!\r\n异常信息为：{0}", ex.Message));
                this.Invoke(new ReferReshForm(ReferResh));
                return;
            }

            try
            {
                // null is passed because ExecuteUpload replaces that list with a new one anyway.
                ExecuteUpload(lstSqlServerParam, null);
                // On cancel, the finally block in ExecuteUpload has already reset the progress bar
                // and buttons, so nothing more is shown here.
                if (!isCancel)
                {
                    strMsg = "重传成功!";
                    minCount = maxCount;
                    this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { strMsg, maxCount, minCount } });
                    this.Invoke(new ReferReshForm(ReferResh));
                }
            }
            catch (Exception ex)
            {
                this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "重传失败!", 100, 0 } });
                MsgBox.Show(string.Format("重传失败!\r\n异常信息为：{0}", ex.Message));
                this.Invoke(new ReferReshForm(ReferResh));
            }
        }
        /// <summary>
        /// Builds the list of files to read. A day is queued only when its saleflow file exists;
        /// its payflow and acclist entries are added regardless and skipped later if missing. If
        /// the end date is before the start date, the loop never runs and the list is empty.
        /// </summary>
        private List<UploadTableModel> GetUploadTableModel(ThreadModel _threadModel)
        {
            DateTime dtStart = _threadModel.DtStart;
            DateTime dtEnd = _threadModel.DtEnd;
            List<UploadTableModel> lstUploadTableModel = new List<UploadTableModel>();
            // Steps one calendar day at a time from the start date, both ends included. Only the
            // date parts are compared, so start yesterday 10:00 and end today 09:00 still queues
            // both yesterday's and today's files.
            for (int i = 0; i <= (dtEnd.Date - dtStart.Date).Days; i++)
            {
                // The file name carries the day as a yyyyMMdd stamp; the same format is repeated
                // for all three file kinds.
                string fileName = string.Format("{0}\\RenbenorData\\saleflow{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                if (File.Exists(fileName))
                {

                    UploadTableModel uploadTableModel = new UploadTableModel();
                    uploadTableModel.FileName = string.Format("{0}\\RenbenorData\\saleflow{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                    uploadTableModel.TableType = UploadTableType.saleflow;
                    uploadTableModel.Oper_Date_Name = "oper_date";
                    uploadTableModel.Flow_No_Name = "flow_no";
                    // ExecSql holds the stored procedure name that GetSqlServerParam copies into
                    // CommandText.
                    uploadTableModel.ExecSql = "p_saleflow_upload";
                    lstUploadTableModel.Add(uploadTableModel);

                    UploadTableModel uploadTableModel1 = new UploadTableModel();
                    uploadTableModel1.FileName = string.Format("{0}\\RenbenorData\\payflow{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                    uploadTableModel1.TableType = UploadTableType.payflow;
                    uploadTableModel1.Oper_Date_Name = "oper_date";
                    uploadTableModel1.Flow_No_Name = "flow_no";
                    uploadTableModel1.ExecSql = "p_payflow_upload";
                    lstUploadTableModel.Add(uploadTableModel1);

                    UploadTableModel uploadTableModel2 = new UploadTableModel();
                    uploadTableModel2.FileName = string.Format("{0}\\RenbenorData\\acclist{1}.txt", Application.StartupPath, dtStart.AddDays(i).ToString("yyyyMMdd"));
                    uploadTableModel2.TableType = UploadTableType.acclist;
                    // acclist files name their date column ope_date, not oper_date.
                    uploadTableModel2.Oper_Date_Name = "ope_date";
                    uploadTableModel2.Flow_No_Name = "flow_no";
                    uploadTableModel2.ExecSql = "p_acclist_upload";
                    lstUploadTableModel.Add(uploadTableModel2);
                }
            }
            return lstUploadTableModel;
        }
        /// <summary>
        /// 执行上传数据
        /// </summary>
        /// <param name="lstSqlServerParam"></param>
        /// <param name="lstPrimaryKey">主键集合（避免重复）</param>
        /// <returns>影响行数</returns>
        public int ExecuteUpload(List<SqlServerParam> lstSqlServerParam, List<string> lstPrimaryKey)
        {
            SqlTransaction trans = null;
            SqlConnection conn = null;
            string strMsg = "正在上传数据......";
            int maxCount = lstSqlServerParam.Count;
            int minCount = 0;
            try
            {
                // Overwrites the argument, so any list the caller passes is ignored.
                lstPrimaryKey = new List<string>();
                // tr and trans refer to the same transaction; the using statement disposes it when
                // the block ends.
                using (SqlTransaction tr = trans = DBHelper.BeginSQLTrans())
                using (SqlCommand cmd = new SqlCommand())
                {
                    // conn keeps the connection so the finally block can close it even after the
                    // transaction has released it.
                    cmd.Connection = conn = trans.Connection;
                    if (trans.Connection.State != ConnectionState.Open)
                    {
                        trans.Connection.Open();
                    }
                    foreach (SqlServerParam item in lstSqlServerParam)
                    {
                        // Cancel is checked only between rows, so a statement already running
                        // completes first.
                        if (this.isCancel)
                        {
                            break;
                        }
                        minCount++;
                        // Invoke blocks until the UI updates, which happens once per row.
                        this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { strMsg, maxCount, minCount } });
                        if (!lstPrimaryKey.Contains(item.PrimaryKey))
                        {
                            cmd.CommandText = item.CommandText;
                            cmd.Transaction = trans;
                            if (item.IsStore)
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                            }
                            else
                            {
                                cmd.CommandType = CommandType.Text;
                            }
                            // Parameters are cleared after each row so the next row starts from an
                            // empty collection.
                            foreach (SqlParameter sp in item.SqlParam)
                            {
                                cmd.Parameters.Add(sp);
                            }
                            int count = cmd.ExecuteNonQuery();
                            string result = string.Empty;
                            // Only the saleflow procedure has an @outParam parameter, so the value
                            // is read only for it.
                            if (cmd.CommandText.Equals("p_saleflow_upload"))
                            {
                                result = Convert.ToString(cmd.Parameters["@outParam"].Value);
                            }
                            // A non-empty output value counts as success even when no rows were
                            // affected. Without one, zero or negative affected rows throws and the
                            // whole transaction is rolled back.
                            if (!string.IsNullOrEmpty(result))
                            {
                                lstPrimaryKey.Add(result);
                            }
                            else if (count <= 0)
                            {
                                throw new Exception("影响行数为0，执行失败!");
                            }
                            cmd.Parameters.Clear();
                        }
                    }
                    // When cancelled, no commit happens here; the finally block rolls back
                    // instead.
                    if (!isCancel)
                    {
                        trans.Commit();
                        cmd.Connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                //回滚事务 
                if (trans != null && trans.Connection != null)
                {
                    trans.Rollback();
                }
                //把异常抛出
                throw ex;
            }
            finally
            {
                // This cancel path rolls back, then steps the bar down one Invoke at a time. For
                // example, cancelling after 40 of 100 rows makes 41 calls, for values 40 down to
                // 0. It then clears the message and restores the buttons.
                if (this.isCancel)
                {
                    if (trans != null && trans.Connection != null)
                    {
                        trans.Rollback();
                    }

                    strMsg = "重传取消，回滚数据......";
                    for (int i = minCount; i >= 0; i--)
                    {
                        this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { strMsg, maxCount, i } });
                    }
                    this.Invoke(new DisplayProcessDelegate(DisplayProcess), new object[] { new object[] { "", maxCount, 0 } });
                    this.Invoke(new ReferReshForm(ReferResh));
                }
                // After a commit the connection is already closed, so this branch runs only on
                // failure or cancel.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Dispose();
                    conn.Close();
                }
            }
            return 1;
        }
        /// <summary>
        /// Turns one data row into a stored-procedure call. Each header name becomes an @-prefixed
        /// parameter holding the value at the same index, and PrimaryKey holds the flow number.
        /// </summary>
        private SqlServerParam GetSqlServerParam(UploadTableModel tableModel, string[] strParamName, string[] strParamValue)
        {
            SqlServerParam sqlServerParam = new SqlServerParam();
            sqlServerParam.CommandText = tableModel.ExecSql;
            sqlServerParam.IsStore = true;
            sqlServerParam.PrimaryKey = strParamValue[tableModel.Flow_No_Index];
            sqlServerParam.SqlParam = new List<SqlParameter>();
            for (int i = 0; i < strParamName.Length; i++)
            {
                // A row shorter than the header gets empty strings for the missing trailing
                // columns; for example, a 29-field row under a 32-name header leaves the last 3
                // empty.
                if (strParamValue.Length - 1 < i)
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format("@{0}", strParamName[i]), ""));
                }
                else if (strParamName[i].ToLower().Equals(tableModel.Oper_Date_Name.ToLower()))
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format("@{0}", strParamName[i]), System.Data.SqlDbType.DateTime));
                    // SqlParam[i] is this column's parameter because exactly one parameter has
                    // been added per earlier column.
                    sqlServerParam.SqlParam[i].SqlValue = strParamValue[i];
                }
                else
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter(string.Format("@{0}", strParamName[i]), strParamValue[i]));
                }
            }
            // saleflow calls get @gift_msg as an empty string if the file lacks it, plus a
            // VarChar(20) output @outParam that ExecuteUpload reads back.
            if (tableModel.TableType == UploadTableType.saleflow)
            {
                if (!sqlServerParam.SqlParam.Exists(a => a.ParameterName.Equals(("@gift_msg"))))
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter("@gift_msg", ""));
                }
                SqlParameter outputParam = new SqlParameter();
                outputParam.ParameterName = "@outParam";
                outputParam.SqlDbType = System.Data.SqlDbType.VarChar;
                outputParam.Size = 20;
                outputParam.Direction = ParameterDirection.Output;
                sqlServerParam.SqlParam.Add(outputParam);
            }
            if (tableModel.TableType == UploadTableType.payflow)
            {
                // payflow calls get @rdm_no as a database null when the file lacks that column.
                if (!sqlServerParam.SqlParam.Exists(a => a.ParameterName.Equals(("@rdm_no"))))
                {
                    sqlServerParam.SqlParam.Add(new SqlParameter("@rdm_no", DBNull.Value));
                }
            }
            return sqlServerParam;
        }
        /// <summary>
        /// 获取关键字段下标
        /// </summary>
        /// <param name="compareKeyName"></param>
        /// <param name="strParamName"></param>
        /// <returns></returns>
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
        /// <summary>
        /// Must run on the UI thread. Maximum is set before Value, because Value must fall between
        /// Minimum and Maximum or the ProgressBar throws.
        /// </summary>
        private void DisplayProcess(object[] param)
        {
            this.lblMsg.Text = param[0].ToString();
            pbSingle.Maximum = (int)param[1];
            pbSingle.Minimum = 0;
            pbSingle.Value = (int)param[2];
        }
       
        /// <summary>
        /// Puts the buttons back in their idle state: resend and close enabled, cancel disabled.
        /// </summary>
        private void ReferResh()
        {
            this.btnEnter.Enabled = true;
            this.btnEsc.Enabled = true;
            this.btnCancel.Enabled = false;

        }

        /// <summary>
        /// Clears any earlier cancel, reads both pickers on the UI thread, and starts the worker.
        /// IsBackground lets the process exit without waiting for the thread. Close stays disabled
        /// until ReferResh runs.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (!isGrantEdit)
            {
                MsgBox.Show("该操作员没有编辑权限!");
                return;
            }
            isCancel = false;
            Thread t = new Thread(new ParameterizedThreadStart(UploadDataForSale));
            t.IsBackground = true;
            ThreadModel _threadModel = new ThreadModel();
            _threadModel.DtStart = this.dtpStart.Value;
            _threadModel.DtEnd = this.dtpEnd.Value;
            t.Start(_threadModel);
            this.btnEnter.Enabled = false;
            this.btnCancel.Enabled = true;
            this.btnEsc.Enabled = false;
        }
        /// <summary>
        /// Set to true by btnCancel_Click on the UI thread and read by the worker in ExecuteUpload
        /// and UploadDataForSale.
        /// </summary>
        bool isCancel = false;
        /// <summary>
        /// Confirming only sets the flag. The worker notices it before the next row in
        /// ExecuteUpload; during file reading it is not checked, so the upload loop stops before
        /// its first row.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!isGrantEdit)
            {
                MsgBox.Show("该操作员没有编辑权限!");
                return;
            }
            DialogResult result = MsgBox.ShowYesNo("在重传未完成的情况下取消，之前已上传的将回滚，请确认是否取消当前的重传？");
            if (result == DialogResult.Yes)
            {
                isCancel = true;
                this.btnCancel.Enabled = false;
            }
        }
        /// <summary>
        /// The close button stays disabled while a resend runs, so closing is refused with a
        /// message until ReferResh enables it again.
        /// </summary>
        protected override void btnEsc_Click(object sender, EventArgs e)
        {
            if (!this.btnEsc.Enabled)
            {
                MsgBox.Show("重传未结束，不能退出!");
                return;
            }
            base.btnEsc_Click(sender, e);
        }
    }
}
