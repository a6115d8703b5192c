/*
 * Moves tabular data between DataTables and dBASE or delimited text files. One method rebuilds a
 * whole .dbf with the DotNetDBF writer, building each output field from a source column or a
 * constant. The others go through the Jet 4.0 OLE DB provider in dBASE IV mode: the folder of the
 * given path is the data source, and the file name without ".dbf" is the table name used in SQL.
 * The two text methods read and write GB2312 lines split or joined by a caller-given separator,
 * and import converts fields by the table's column types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DotNetDBF;
using System.IO;
using System.Data.OleDb;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.Device.Comm
{
    /// <summary>
    /// DBF 文件操作
    /// </summary>
    public class DBFUility
    {
        
        /// <summary>
        /// 根据定义数据行结构，导入数据
        /// </summary>
        /// <param name="defFileName"></param>
        /// <param name="dataSource"></param>
        /// <param name="filds"></param>
        public static void ReWriteRowData(string defFileName, DBFField[] filds, DataTable dataSource, params object[] InputStyle)
        {
            string tablename = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf","");
            // With no backslash in the path, LastIndexOf gives -1 and this Substring throws, so
            // even this method needs a path with a directory part.
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            // FileMode.Create overwrites any existing file, so the result holds only the rows of
            // dataSource.
            using (Stream fs = System.IO.File.Open(defFileName, FileMode.Create, FileAccess.ReadWrite))
            {
                using (DBFWriter dbfWriter = new DBFWriter())
                {
                    dbfWriter.CharEncoding = System.Text.Encoding.GetEncoding("GB2312");
                    dbfWriter.Fields = filds;
                    List<object> values = new List<object>();
                    // Each InputStyle entry yields one value per record, in order, so entries must
                    // line up with filds. An entry whose string form names a column of dataSource
                    // takes that row's column value, and any other entry is written as a constant;
                    // for InputStyle {"CODE", 0} and a CODE column holding "A1", each record gets
                    // {"A1", 0}.
                    int valuesindex = -1;
                    foreach (DataRow dr in dataSource.Rows)
                    {
                        values.Clear();
                        foreach (object val in InputStyle)
                        {
                            // A null entry throws here on ToString, and a constant whose text
                            // matches a column name is read from that column instead.
                            valuesindex = dataSource.Columns.IndexOf(val.ToString());
                            if (valuesindex >= 0)
                            {
                                values.Add(dr.ItemArray.GetValue(valuesindex));
                            }
                            else
                            {
                                values.Add(val);
                            }
                        }
                        dbfWriter.AddRecord(values.ToArray());
                    }
                    // Nothing reaches the file until Write, which emits the header and all
                    // accumulated records to the stream before the using blocks close it.
                    dbfWriter.Write(fs);
                }
            }
        }
        ///<summary>
        /// 增加一行数据
        ///</summary>
        ///<param name="defFileName"></param>
        ///<param name="paramValues"></param>
        public static void WriteRowData(string defFileName, object[] paramValues)
        {
            // For "D:\data\ITEM.dbf" the table name is "ITEM" and the data source folder
            // "D:\data"; Replace is case-sensitive, so "ITEM.DBF" would keep its extension in the
            // table name.
            string tablename = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            // In dBASE IV mode Jet treats the folder as the database and each .dbf file in it as a
            // table.
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", FilePath);
            // Builds one "?" placeholder per value, so three values give "?,?,?" and an empty
            // array gives "values()".
            StringBuilder paramsValue = new StringBuilder();
            foreach (object obj in paramValues)
            {
                if(paramsValue.Length >0)    paramsValue.Append(",");
                paramsValue.Append("?");
            }
            using (OleDbConnection conn = new OleDbConnection(connStr))
            {
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        conn.Open();
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "insert into " + tablename + " values(" + paramsValue.ToString() + ")";
                        foreach (object obj in paramValues)
                        {
                            // OLE DB parameters bind by position, not by name, so paramValues must
                            // follow the table's field order.
                            cmd.Parameters.AddWithValue("?", obj);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 清空所有数据
        /// </summary>
        public static void DeletedData(string defFileName)
        {
            string tablename = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", FilePath);
            using (OleDbConnection conn = new OleDbConnection(connStr))
            {
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        conn.Open();
                        cmd.CommandType = CommandType.Text;
                        // Without a WHERE clause every row of the table is removed, while its
                        // field structure stays.
                        cmd.CommandText = "delete from " + tablename;
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 创建数据库文件结构
        /// </summary>
        /// <param name="defFileName">数据库文件路径</param>
        /// <param name="columncreatesql">字段定义</param>
        public static void CreateDataSet(string defFileName, string columncreatesql)
        {
            string tablename = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf","");
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", FilePath);
            using (OleDbConnection conn = new OleDbConnection(connStr))
            {
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        conn.Open();
                        cmd.CommandType = CommandType.Text;
                        // columncreatesql is inserted verbatim as the column list, e.g. "CODE
                        // char(10), QTY numeric(10,2)".
                        cmd.CommandText = "CREATE TABLE " + tablename + " (" + columncreatesql + ")";
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 返回DBF的表内容
        /// </summary>
        /// <param name="defFileName"></param>
        /// <returns></returns>
        public static DataTable ReadTableFDBF(string defFileName)
        {
            string tablename = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf","");
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", FilePath);
            DataTable dt = new DataTable();
            using (OleDbConnection conn = new OleDbConnection(connStr))
            {
                using (OleDbDataAdapter adapter = new OleDbDataAdapter("select * from " + tablename, conn))
                {
                    try
                    {
                        conn.Open();
                        // Fill builds the DataTable's columns from the file's fields and loads
                        // every row, so an empty file gives columns but no rows.
                        adapter.Fill(dt);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            return dt;
        }
        
        /// <summary>
        /// Returns a forward-only reader over every row; CommandBehavior.CloseConnection hands the
        /// connection to the reader, so the caller must close or dispose the reader to release it.
        /// </summary>
        public static OleDbDataReader CreateReaderFDBF(string defFileName)
        {
            string tablename = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string FilePath = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", FilePath);
            OleDbConnection conn = new OleDbConnection(connStr);
            OleDbCommand cmd = null;
            try
            {
                conn.Open();
                cmd = conn.CreateCommand();
                cmd.CommandText = "select * from " + tablename;
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If opening or executing fails, the command and connection are disposed here and
                // the original exception is rethrown with its stack intact.
                if (cmd != null) cmd.Dispose();
                conn.Dispose();
                throw;
            }
        }
        /// <summary>
        /// 获取文本文件数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static void GetTextData(DataTable importDt, string fileName, string splitflag)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("GB2312")))
                {
                    string curLine = string.Empty;
                    while ((curLine = sr.ReadLine()) != null)
                    {
                        
                        // Splits on the whole splitflag string, and StringSplitOptions.None keeps
                        // empty fields, so "a,,c" with "," gives three fields.
                        object[] vals = curLine.Split(new string[] { splitflag }, StringSplitOptions.None);
                        // Fields map to columns by position: lines with fewer fields than columns
                        // are skipped silently, and fields past the last column are ignored.
                        if (importDt.Columns.Count <= vals.Length)
                        {
                            //根据表字段 的到值
                            object[] addvals = new object[importDt.Columns.Count];
                            for (int i = 0; i < importDt.Columns.Count; i++)
                            {
                                if (importDt.Columns[i].DataType == typeof(DateTime))
                                {
                                    addvals[i] = vals[i].ToString().Trim().TryDateTime();
                                }
                                else if (importDt.Columns[i].DataType == typeof(decimal))
                                {
                                    addvals[i] = vals[i].TryDec();
                                }
                                else if (importDt.Columns[i].DataType == typeof(int))
                                {
                                    addvals[i] = vals[i].TryInt();
                                }
                                else if (importDt.Columns[i].DataType == typeof(Int16))
                                {
                                    addvals[i] = vals[i].TryShort();
                                }
                                else if (importDt.Columns[i].DataType == typeof(Int64))
                                {
                                    addvals[i] = vals[i].TryLong();
                                }
                                else
                                {
                                    // Columns of any other type, string included, keep the text
                                    // with every double quote removed, so a quoted field "A01"
                                    // becomes A01.
                                    addvals[i] = vals[i].TryStr().Replace("\"", ""); ;
                                }
                                
                            }
                            importDt.Rows.Add(addvals);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 保存文本文件数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public static bool SetTxtData(DataTable dt, string saveFileName,string splitflag,int[] colsWidth)
        {
            using (FileStream fs = new FileStream(saveFileName, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312")))
                {
                    string rowStr = string.Empty;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        rowStr = string.Empty;
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            //按照设置的的长度进行输出
                            if (colsWidth != null && colsWidth.Length > 0 && colsWidth[j] > 0 && colsWidth[j] < dt.Columns[j].MaxLength)
                            {
                                // The value is padded and then cut to exactly the width: with
                                // width 3, "AB" becomes "AB " and "ABCDE" becomes "ABC".
                                string temp = dt.Rows[i][j].ToString().PadRight(colsWidth[j]);

                                // String columns are wrapped in double quotes and other types
                                // written bare, so a row ("A1", 5) with "," gives "A1",5.
                                if (dt.Columns[j].DataType == typeof(System.String))
                                {
                                    rowStr += "\"" + temp.Substring(0, colsWidth[j]) + "\"" + splitflag;
                                }
                                else
                                    rowStr += temp.Substring(0, colsWidth[j]) + splitflag;
                            }
                            else
                            {
                                if (dt.Columns[j].DataType == typeof(System.String))
                                {
                                    rowStr += "\"" + dt.Rows[i][j].ToString() + "\"" + splitflag;
                                }
                                else
                                    rowStr += dt.Rows[i][j].ToString() + splitflag;
                            }
                        }
                        // Drops the whole trailing separator, whatever its length. A table with no
                        // columns leaves rowStr empty, and Remove then throws.
                        rowStr = rowStr.Remove(rowStr.Length - splitflag.Length);

                        // A row is skipped only when it comes out empty, e.g. a single non-string
                        // column holding DBNull; a string column always adds its two quotes.
                        if (!string.IsNullOrEmpty(rowStr))
                        {
                            sw.WriteLine(rowStr);
                        }
                    }
                }
            }
            // Returns true whenever writing completes; failures surface only as exceptions.
            return true;
        }
    }
}
