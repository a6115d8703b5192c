/*
 * Moves report definition (.rdl) files between a local folder and the t_sys_updown_rdlfile table.
 * On Load the form sets up the server grid, fills the left list with files in _filePath whose path
 * contains _fileSouceName, then binds the grid to a query of every server record. Upload checks
 * each selected local item against the grid's rows by file_name, splits the items into inserts and
 * updates, runs both in one transaction and then re-queries. Download writes each selected row's
 * stored bytes to _filePath plus file_name. Delete removes rows in a transaction and then, if the
 * user agrees, the matching local files.
 */
using ListItem = EVMETOR.Renbenor.Model.ListItem;
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;

namespace EVMETOR.Renbenor.Client.Template
{
    /// <summary>
    /// 上传下载模板界面
    /// </summary>
    public partial class FrmUpDownFile : FrmBase
    {
        /// <summary>
        /// Folder that GetLocalFilePath joins to file names by plain concatenation, so it must end
        /// with a separator for the result to land inside it, e.g. "C:\rdl\" + "Sales.rdl".
        /// </summary>
        private string _filePath = string.Empty;
        /// <summary>
        /// Base report name: matched as a substring of local paths, and used to build server
        /// file_name values as base + ".rdl" for the default item or base + "_" + name + ".rdl"
        /// otherwise.
        /// </summary>
        private string _fileSouceName = string.Empty;
        /// <summary>
        /// With this constructor both fields stay empty, so LoadFindPathFiles shows its error
        /// message and the local list stays empty, while the server grid still loads.
        /// </summary>
        public FrmUpDownFile()
        {
            InitializeComponent();
            this.Load += FrmUpDownFile_Load;
        }

        public FrmUpDownFile(string filePath, string fileSourceName)
        {
            InitializeComponent();
            _filePath = filePath;
            _fileSouceName = fileSourceName;
            this.Load += FrmUpDownFile_Load;
        }


        /// <summary>
        /// 设置数据表格
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> SetDgvColumns()
        {
            return new List<DataColumnParm>
                       {
                            new DataColumnParm("file_customername", "客户报表样式名称", 145, true),
                            new DataColumnParm("UpLoadEmpName", "上传人员", 80, true),
                            new DataColumnParm("upload_date", "上传日期", 120, true),
                            new DataColumnParm("file_memo", "备注", 100, false), 
                            new DataColumnParm("modiName", "修改人员", 80, true),
                            new DataColumnParm("modi_date", "修改日期", 120, true),
                            new DataColumnParm("file_basename", "默认报表名称", 120, true),
                            new DataColumnParm("file_name", "文件名称", 150, true) 
                       };
        }

        /// <summary>
        /// Columns are assigned and built before DataSource is bound so the grid uses the listed
        /// headers and widths; multi-select with full-row selection lets download and delete act on
        /// several rows at once.
        /// </summary>
        private void FrmUpDownFile_Load(object sender, EventArgs e)
        {
            this.dgvServerFile.MultiSelect = true;
            this.dgvServerFile.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvServerFile.ListColumn = SetDgvColumns();

            this.dgvServerFile.SetDataGridViewColumns();
            // An early return inside LoadFindPathFiles only skips the local list; the server query
            // below still runs.
            this.LoadFindPathFiles();
            this.dgvServerFile.DataSource = this.GetServerReportFile();
        }

        private void LoadFindPathFiles()
        {
            if (string.IsNullOrEmpty(_filePath) || string.IsNullOrEmpty(_fileSouceName))
            {
                MsgBox.Show("传入文件路径或者文件名称非法!");
                return;
            }

            // Directory.GetFiles returns full paths of the folder's top-level files only and
            // throws if the folder does not exist.
            string[] files = Directory.GetFiles(_filePath);
            if (files.Length < 1)
            {
                return;
            }

            foreach (string file in files)
            {
                // 判断路径中是否包含当前报表名称,存在则加入到左侧列表中
                if (file.Contains(_fileSouceName))
                {
                    string fileName = file;

                    // Example with base "Sales" and file "C:\rdl\Sales_Cust.rdl": cutting from the
                    // first "Sales" gives "Sales_Cust.rdl", dropping the base length leaves
                    // "_Cust.rdl". IndexOf takes the first occurrence anywhere in the full path,
                    // folder part included.
                    string subFileName = file.Substring(file.IndexOf(_fileSouceName));
                    subFileName = subFileName.Substring(_fileSouceName.Length);
                    // Only an exact, case-sensitive ".rdl" remainder is the default template; the
                    // "_" branch below compares the extension case-insensitively.
                    if (subFileName == @".rdl")
                    {
                        // The full path goes in as the item's ID, which upload later reads with
                        // File2Bytes; the display text "默认模板" is the marker the upload code checks
                        // to pick the base + ".rdl" file name.
                        this.lstLocalFile.Items.Add(new ListItem(fileName,"默认模板"));
                    }
                    else if (subFileName.StartsWith("_", StringComparison.Ordinal)
                             && subFileName.EndsWith(@".rdl", StringComparison.OrdinalIgnoreCase))
                    {
                        // 截取文件名称
                        subFileName = subFileName.Substring(1, subFileName.Length - 5);
                        // Substring(1, Length - 5) drops the leading "_" and the four-character
                        // ".rdl": "_Cust.rdl" has length 9, so Substring(1, 4) gives "Cust".
                        this.lstLocalFile.Items.Add(new ListItem(fileName, subFileName));
                    }
                }
            }

        }
        protected void ProgramInformation()
        {

        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 上传模板至服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // The list is MultiSimple, so SelectedItem is non-null when at least one item is
            // selected and the loop below walks all of SelectedItems.
            if (this.lstLocalFile.Items.Count < 1)
            {
                MsgBox.Show("没有待上传文件列表!");
                return;
            }
            if (this.lstLocalFile.SelectedItem == null)
            {
                MsgBox.Show("请先选择待上传的文件!");
                return;
            }

            List<ListItem> inserts = new List<ListItem>();
            List<ListItem> updates = new List<ListItem>();
            foreach (ListItem item in lstLocalFile.SelectedItems)
            {
                // Builds a DataTable.Select filter; single quotes are doubled so a name with an
                // apostrophe stays literal. Base "Sales" with item "Cust" gives
                // file_name='Sales_Cust.rdl'. This name rule must match the parameter builders
                // below or lookups and stored names diverge.
                string fileReportName = item.Name == "默认模板"
                                            ? "file_name='" + (_fileSouceName + @".rdl").Replace("'", "''") + "'"
                                            : "file_name='" + (_fileSouceName + "_" + item.Name + @".rdl").Replace("'", "''") + "'";
                
                // A match in the grid's current rows means the server already has that file_name;
                // items whose overwrite is declined go into neither list and are skipped.
                DataRow[] localRow = this.dgvServerFile.DtSource.Select(fileReportName);
                if (localRow.Length > 0)
                {
                    DialogResult result =
                        MsgBox.ShowYesNo(string.Format("当前模板报表[ {0} ]已在服务器中存在，是否确认上传并覆盖服务器报表文件？", item.Name));
                    if (result == DialogResult.Yes) // 已存在，更新记录
                    {
                        updates.Add(item);
                    }
                }
                else   // 服务器中不存在需要新增记录
                {
                    inserts.Add(item);
                }
            }

            // Nothing to write when every selected item was declined.
            if (updates.Count + inserts.Count < 1)
            {
                return;
            }

            // 获取数据库连接对象 
            SqlTransaction sqlTran = DirectDbBLL.BeginSQLTrans();
            // The connection is captured so finally can close it; committing or rolling back the
            // transaction does not close it by itself.
            SqlConnection sqlConn = sqlTran != null ? sqlTran.Connection : null;

            try
            {
                // iRow sums the row counts ExecuteNonQuery returns, and the success message
                // reports that sum.
                int iRow = 0;

                // 执行插入指令
                foreach (ListItem listItem in inserts)
                {
                    // Inserts run before updates, all on the same transaction, so a failure in
                    // either loop rolls back every row written by this click.
                    iRow += DirectDbBLL.ExecuteNonQuery(this.GetInsertSql(), this.GetParameteForUpDownFile(listItem), sqlTran);
                }

                // 执行更新指令
                foreach (ListItem listItem in updates)
                {
                    iRow += DirectDbBLL.ExecuteNonQuery(this.GetUpdateSql(), this.GetParameteForUpdateUpDownFile(listItem), sqlTran);       
                }

                sqlTran.Commit();
                MsgBox.Show(string.Format("上传报表成功!累计上传{0}张报表！",iRow));

            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                // Undoes both inserts and updates from this click; the grid is re-queried
                // afterwards either way.
                sqlTran.Rollback();
                MsgBox.Show("上传失败!" + ex.Message);
            }
            finally
            {
                // 关闭数据库连接
                if (sqlConn != null && sqlConn.State != ConnectionState.Closed)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
                
            }

            //refresh
            this.dgvServerFile.DataSource = this.GetServerReportFile();
        }

        private string GetInsertSql()
        {
            // New rows get uploader and upload date; modi_id and modi_date are not set here and
            // only an update fills them.
            string sql = @"INSERT INTO t_sys_updown_rdlfile
                                       (file_customername
                                       ,oper_id
                                       ,file_SourceContent
                                       ,file_basename
                                       ,file_name
                                       ,file_memo
                                       ,upload_date
                                        )
                                 VALUES(
                                        @file_customername
                                       ,@oper_id
                                       ,@file_SourceContent
                                       ,@file_basename
                                       ,@file_name
                                       ,@file_memo
                                       ,@upload_date
                                        )";

            return sql;
        }

        private string GetUpdateSql()
        {
            // Keyed on file_name; it replaces content, display name, memo and modifier but keeps
            // the original oper_id and upload_date.
            string sql = @" UPDATE t_sys_updown_rdlfile
                           SET file_customername = @file_customername
                              ,modi_date = @modi_date
                              ,modi_id = @modi_id
                              ,file_memo= @file_memo
                              ,file_SourceContent = @file_SourceContent
                         WHERE file_name=@file_name";

            return sql;
        }

        private string GetDeleteSql()
        {
            // Removes every row with the given file_name; the delete handler keeps the base +
            // ".rdl" default row from reaching this.
            string sql = @" delete t_sys_updown_rdlfile 
                         WHERE file_name=@file_name";

            return sql;
        }

        private SqlParameter[] GetParameteForUpDownFile(ListItem item)
        {
            // Values are assigned by array index, so the index order here must stay aligned with
            // the assignments; Image carries the raw file bytes and names are limited to 50
            // characters.
            SqlParameter[] param =
                    {
                        new SqlParameter("@file_customername",SqlDbType.NVarChar,50),
                        new SqlParameter("@oper_id",SqlDbType.NChar,10), 
                        new SqlParameter("@file_SourceContent",SqlDbType.Image),
                        new SqlParameter("@file_basename",SqlDbType.NVarChar,50),
                        new SqlParameter("@file_name",SqlDbType.NVarChar,50),
                        new SqlParameter("@file_memo",SqlDbType.NVarChar,200),
                        new SqlParameter("@upload_date",SqlDbType.DateTime)
                    };

            param[0].Value = item.Name;
            param[1].Value = GOper.OperId;
            // item.ID is the full local path stored by LoadFindPathFiles, so the file is read at
            // upload time.
            param[2].Value = File2Bytes(item.ID);
            param[3].Value = _fileSouceName;
            // Same naming rule as the filter in btnUp_Click, so the inserted file_name matches
            // later lookups.
            param[4].Value = item.Name == "默认模板"
                                    ? _fileSouceName + @".rdl"
                                    : _fileSouceName + "_" + item.Name + ".rdl";
            param[5].Value = "单据报表上传";
            param[6].Value = DateTime.Now;

            return param;
        }

        private SqlParameter[] GetParameteForUpdateUpDownFile(ListItem item)
        {
            // Same index-based layout as the insert builder but with modifier fields; @file_name
            // here is the WHERE key of the update.
            SqlParameter[] param =
                    {
                        new SqlParameter("@file_customername",SqlDbType.NVarChar,50),
                        new SqlParameter("@modi_id",SqlDbType.NChar,10), 
                        new SqlParameter("@file_SourceContent",SqlDbType.Image),
                        new SqlParameter("@file_name",SqlDbType.NVarChar,50),
                        new SqlParameter("@file_memo",SqlDbType.NVarChar,200),
                        new SqlParameter("@modi_date",SqlDbType.DateTime)
                    };

            param[0].Value = item.Name;
            param[1].Value = GOper.OperId;
            param[2].Value = File2Bytes(item.ID);
            // Must produce the same file_name the filter found, otherwise the UPDATE matches no
            // row.
            param[3].Value = item.Name == "默认模板"
                                    ? _fileSouceName + @".rdl"
                                    : _fileSouceName + "_" + item.Name + ".rdl";
            param[4].Value = "单据报表更新上传";
            param[5].Value = DateTime.Now;

            return param;
        }

        private SqlParameter[] GetParameterForDeleteUpDownFile(string fileName)
        {
            // A single name parameter; the DELETE keys on it alone.
            SqlParameter[] param = {new SqlParameter("@file_name", SqlDbType.NVarChar, 50)};
            param[0].Value = fileName;

            return param;
        }

        /// <summary>
        /// 获取报表文件在本地模板目录中的路径，文件名不是单纯的文件名时返回 null
        /// </summary>
        /// <param name="fileName">报表文件名称</param>
        /// <returns></returns>
        private string GetLocalFilePath(string fileName)
        {
            // GetInvalidFileNameChars includes path separators, so together with the "." and ".."
            // checks the result can only name a file directly inside _filePath; callers treat null
            // as "no usable local path".
            if (string.IsNullOrEmpty(fileName)
                || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || fileName == "." || fileName == "..")
            {
                return null;
            }

            return _filePath + fileName;
        }

        /// <summary>
        /// convert file to bytes (used for save the rdl file to database)
        /// </summary>
        /// <param name="fileName">filepath with name</param>
        /// <returns></returns>
        public static byte[] File2Bytes(string fileName)
        {
            // The whole file is read into an array sized by the stream length with one Read call;
            // upload passes the full path from the list item.
            FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return data;
        }


        /// <summary>
        /// 下载模板至本地
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // An empty grid leaves nothing to download.
            if (this.dgvServerFile.Rows.Count < 1)
            {
                MsgBox.Show("当前下载列表不存在报表！");
                return;
            }

            if (this.dgvServerFile.SelectedRows == null)
            {
                MsgBox.Show("请选择需要下载的报表信息！");
                return;
            }

            // 保存下载记录
            bool downSuccess = false;   // 累计是否下载成功该记录
            int num = 0;        //累计下载数

            // Each selected grid row is mapped back to its DataRowView to reach the file_name,
            // display name and stored bytes.
            foreach (DataGridViewRow item in this.dgvServerFile.SelectedRows)
            {
                DataRowView viewRow = item.DataBoundItem as DataRowView;
                if (viewRow != null)
                {
                    string filename = GetLocalFilePath(viewRow["file_name"].ToString());
                    // The overwrite prompt appears only when the target file already exists;
                    // answering no skips just that row.
                    if (filename != null && File.Exists(filename))
                    {
                        DialogResult result =
                            MsgBox.ShowYesNo(string.Format("当前选择报表[{0}]在本机已存在，是否覆盖？",viewRow["file_customername"].ToString()));
                        if (result != DialogResult.Yes)
                        {
                            continue;
                        }
                    }

                    // num is passed by reference and only SaveAsFileToLocal increments it, so
                    // downSuccess marks that at least one save was attempted while num counts
                    // files actually written.
                    SaveAsFileToLocal(viewRow,ref num);
                    downSuccess = true;
                }
            }

            if (downSuccess)
            {
                MsgBox.Show(string.Format("下载报表文件成功!共计下载{0}张报表数!", num));
            }


        }

        /// <summary>
        /// 保存单个报表至本机路径
        /// </summary>
        /// <param name="viewRow">报表记录</param>
        public void SaveAsFileToLocal(DataRowView viewRow,ref int num)
        {
            // file_SourceContent is part of the grid query, so the bytes come from the rows
            // already loaded; an empty array shows a message and leaves num unchanged.
            byte[] file = (byte[])viewRow["file_SourceContent"];
            if (file.Length == 0)
            {
                MsgBox.Show("未找到合法存储文件！");
                return;
            }

            try
            {
                //获取当前本地路径
                string localPath = GetLocalFilePath(viewRow["file_name"].ToString());
                if (localPath == null)
                {
                    MsgBox.Show("下载文件失败！");
                    return;
                }
            
                //把Byte保存文件 
            	int ArraySize = 0;
		        ArraySize = Convert.ToInt32(file.Length);
		        // FileMode.Create truncates an existing file, so a confirmed overwrite replaces
		        // the whole local copy.
		        using (FileStream fs = new FileStream(localPath, FileMode.Create, FileAccess.Write))
		        {
		            fs.Write(file, 0, ArraySize);
		            fs.Close();
		        }

                // Reached only after a successful write, so failed rows are not counted.
                num++;
            }
            catch (Exception)
            {
                MsgBox.Show("下载文件失败！");
            }
        }

        /// <summary>
        /// 查询服务器上报表文件记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetServerReportFile()
        {
            // The two LEFT JOINs turn uploader and modifier ids into names; rows never updated
            // keep a null modiName. Stored content is fetched too, so download and the upload
            // existence check need no further query.
            string sql = @"SELECT  file_id ,
                            file_customername ,
                            a.oper_name AS UpLoadEmpName ,
                            b.oper_name AS modiName ,
                            upload_date ,
                            modi_date ,
                            file_SourceContent ,
                            file_basename ,
                            file_memo ,
                            file_name
                    FROM    t_sys_updown_rdlfile
                            LEFT JOIN t_sys_operator a ON a.oper_id = t_sys_updown_rdlfile.oper_id
                            LEFT JOIN t_sys_operator b ON b.oper_id = t_sys_updown_rdlfile.modi_id
                    WHERE   1 = 1
                    ORDER BY modi_date ,
                            upload_date";

            return DirectDbBLL.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 删除选择中的服务器报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // An empty grid leaves nothing to delete.
            if (this.dgvServerFile.Rows.Count < 1)
            {
                MsgBox.Show("不存在报表需要删除！");
                return;
            }

            if (this.dgvServerFile.SelectedRows == null)
            {
                MsgBox.Show("请选择需要下载的报表信息！");
                return;
            }
            List<DataRowView> dbDeleteList = new List<DataRowView>();
            List<DataRowView> localDeleteList = new List<DataRowView>();
            foreach (DataGridViewRow item in this.dgvServerFile.SelectedRows)
            {
                DataRowView viewRow = item.DataBoundItem as DataRowView;
                if (viewRow != null)
                {
                    // Deleting the default file (base + ".rdl") is refused, and the comparison
                    // uses the base name given to this form.
                    if (viewRow["file_name"].ToString() == _fileSouceName + @".rdl")
                    {
                        MsgBox.Show("默认报表文件不允许删除!");
                        continue;
                    }

                    DialogResult result =
                        MsgBox.ShowYesNo(string.Format("是否确定删除服务器报表[ {0} ]?", viewRow["file_customername"].ToString()));
                    if (result != DialogResult.Yes)
                    {
                        continue;
                    }

                    // Rows are queued for server deletion before the local prompt, so local
                    // deletion is only offered for rows the user already confirmed.
                    dbDeleteList.Add(viewRow);
                    string filename = GetLocalFilePath(viewRow["file_name"].ToString());
                    if (filename != null && File.Exists(filename))
                    {
                        DialogResult ret =
                            MsgBox.ShowYesNo(string.Format("当前选择报表[{0}]在本机已存在，是否删除本机报表文件？", viewRow["file_customername"].ToString()));
                        if (ret == DialogResult.Yes)
                        {
                            localDeleteList.Add(viewRow);
                        }
                    }
                }
            }

            // Nothing to delete when every row was declined or was the default file.
            if (dbDeleteList.Count < 1)
            {
                return;
            }

            // 获取数据库连接对象 
            SqlTransaction sqlTran = DirectDbBLL.BeginSQLTrans();
            SqlConnection sqlConn = sqlTran != null ? sqlTran.Connection : null;

            try
            {
                int iRow = 0;

                // 执行删除指令
                foreach (DataRowView item in dbDeleteList)
                {
                    // All deletes share one transaction and iRow sums the affected-row counts
                    // reported in the message.
                    iRow += DirectDbBLL.ExecuteNonQuery(this.GetDeleteSql(), this.GetParameterForDeleteUpDownFile(item["file_name"].ToString()), sqlTran);
                }

                // Local files are removed only after the commit, and each deletion catches its own
                // error so a file failure is logged and shown without reaching the outer rollback.
                sqlTran.Commit();
                MsgBox.Show(string.Format("删除报表成功!累计删除{0}张报表！", iRow));

                // 删除本地模板
                foreach (DataRowView item in localDeleteList)
                {
                    // The path is rebuilt from file_name with the same check used when the row was
                    // queued.
                    string localFile = GetLocalFilePath(item["file_name"].ToString());
                    if (localFile != null)
                    {
                        try
                        {
                            File.Delete(localFile);
                        }
                        catch (Exception fileEx)
                        {
                            Logger.Instance.Error(fileEx);
                            MsgBox.Show("删除本机报表文件失败!" + fileEx.Message);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                // A failed server delete rolls back every row of this click, and no local files
                // are touched because the local loop comes after the commit.
                sqlTran.Rollback();
                MsgBox.Show("删除报表失败!" + ex.Message);
            }
            finally
            {
                // 关闭数据库连接
                if (sqlConn != null && sqlConn.State != ConnectionState.Closed)
                {
                    // Closes the transaction's connection whether the deletion committed or rolled
                    // back.
                    sqlConn.Close();
                    sqlConn.Dispose();
                }

            }

            //refresh
            this.dgvServerFile.DataSource = this.GetServerReportFile();
        }
        
    }
}
