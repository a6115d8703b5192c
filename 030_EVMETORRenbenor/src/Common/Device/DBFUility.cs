/*
 * Reads and writes dBASE tables and delimited text files. The OLE DB methods split the path at its
 * last backslash into a folder and a bare name: the folder becomes the Jet data source and the
 * bare name becomes the table name in the SQL text. ReWriteRowData does not use OLE DB; it
 * rebuilds the whole file through DotNetDBF. GetTextData and SetTxtData move rows between a
 * DataTable and GB2312 text lines split by a separator the caller gives. The methods are static
 * and share no state, and each one closes what it opens, except CreateReaderFDBF, which hands its
 * connection to the reader it returns.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.OleDb;
using DotNetDBF;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Common.Device
{
    /// <summary>
    /// dbf文件操作
    /// </summary>
    public class DBFUility
    {
        /// <summary>
        /// 使用DotNetDBF库重新写入Dbf文件
        /// </summary>
        /// <param name="defFileName">库文件路径</param>
        /// <param name="filds">库的初始化</param>
        /// <param name="dataSource">Sqlite的数据库</param>
        /// <param name="InputStyle">写入的顺序</param>
        public static void ReWriteRowData(string defFileName, DBFField[] filds, DataTable dataSource, params object[] InputStyle)
        {
            string fileName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string directory = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            // FileMode.Create truncates an existing file, so each call rebuilds the table from the
            // rows passed in. If dataSource has no rows, the file still gets its field header.
            using (Stream fs = File.Open(defFileName, FileMode.Create, FileAccess.ReadWrite))
            {
                using (DBFWriter dw = new DBFWriter())
                {
                    dw.CharEncoding = Encoding.GetEncoding("GB2312");
                    // Each record is laid out against these fields, so InputStyle must yield one
                    // value per field, in field order.
                    dw.Fields = filds;
                    // The list is reused for every row and cleared before each row is built.
                    List<object> column = new List<object>();

                    foreach (DataRow dr in dataSource.Rows)
                    {
                        column.Clear();
                        foreach (object val in InputStyle)
                        {
                            // A spec entry that names a column of dataSource takes that row's
                            // value. Any other entry is written as a constant. Example: with
                            // columns plu_no and name and InputStyle ("plu_no", "1", "name"), each
                            // record is [row.plu_no, "1", row.name].
                            int index = dataSource.Columns.IndexOf(val.ToString());
                            if (index >= 0) column.Add(dr.ItemArray.GetValue(index));
                            else column.Add(val);
                        }
                        // ToArray makes a new array, so clearing the list for the next row leaves
                        // this record intact.
                        dw.AddRecord(column.ToArray());
                    }
                    // Nothing reaches the stream until every row has been added; the records are
                    // written in one pass here.
                    dw.Write(fs);
                }
            }
        }

        /// <summary>
        /// 写入行数据
        /// </summary>
        /// <param name="defFileName">文件名，目录和文件路径</param>
        /// <param name="paramValues">写入的值</param>
        public static void WriteRowData(string defFileName, object[] paramValues)
        {
            // Example: "D:\data\plu.dbf" gives table "plu" and folder "D:\data". A path with no
            // backslash makes LastIndexOf return -1, and the Substring on the next line then
            // throws. Replace is case-sensitive, so ".DBF" stays in the name.
            string fileName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string directory = defFileName.Substring(0, defFileName.LastIndexOf("\\"));

            // Jet's dBASE driver treats the folder as the database and each .dbf file in it as a
            // table named after the file.
            string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", directory);
            StringBuilder sb = new StringBuilder();
            // This builds one positional "?" marker per value; for three values the list is
            // "?,?,?".
            foreach (object index in paramValues)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append("?");
            }

            using (OleDbConnection conn = new OleDbConnection(strConn))
            {
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        conn.Open();

                        cmd.CommandType = CommandType.Text;
                        // The insert has no column list, so the values fill the table's columns in
                        // table order and their count must match the column count.
                        cmd.CommandText = "insert into " + fileName + " values(" + sb.ToString() + ")";
                        foreach (object index in paramValues)
                            cmd.Parameters.AddWithValue("?", index);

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
        /// 删除所有数据
        /// </summary>
        /// <param name="defFileName">文件名，目录和文件路径</param>
        public static void DeletedData(string defFileName)
        {
            string fileName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string directory = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", directory);
            using (OleDbConnection conn = new OleDbConnection(strConn))
            {
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        conn.Open();
                        cmd.CommandType = CommandType.Text;
                        // Without a WHERE clause this removes every row of the table.
                        cmd.CommandText = "delete from " + fileName;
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
        /// 创建dbf文件
        /// </summary>
        /// <param name="defFileName">文件名，目录和文件路径</param>
        /// <param name="columncreatesql">列明和列类型名，使用Access支持列明</param>
        public static void CreateDataSet(string defFileName, string columncreatesql)
        {
            string fileName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string directory = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", directory);
            using (OleDbConnection conn = new OleDbConnection(strConn))
            {
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    DataSet dataSet = new DataSet();
                    try
                    {
                        conn.Open();
                        cmd.CommandType = CommandType.Text;
                        // columncreatesql is the raw text inside the parentheses, for example
                        // "plu_no char(10), price numeric(10,2)". The new table takes the file's
                        // bare name in that folder.
                        cmd.CommandText = "CREATE TABLE " + fileName + " (" + columncreatesql + ")";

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
        /// 从选定的dbf文件中，读出数据表
        /// </summary>
        /// <param name="defFileName">文件名，目录和文件路径</param>
        /// <returns>填充的数据集合</returns>
        public static DataTable ReadTableFDBF(string defFileName)
        {
            string fileName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string directory = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", directory);
            DataTable outtable = new DataTable();
            // The adapter uses the connection opened below, and the using blocks dispose both when
            // the fill ends or fails.
            using (OleDbConnection conn = new OleDbConnection(strConn))
            using (OleDbDataAdapter da = new OleDbDataAdapter("select * from " + fileName, conn))
            {

                try
                {
                    conn.Open();
                    // Fill builds the columns from the result schema, so a table with no rows
                    // still comes back with its columns.
                    da.Fill(outtable);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
            // The DataTable is disconnected, so it stays usable after the connection has been
            // disposed.
            return outtable;
        }

        /// <summary>
        /// 读取dbf文件
        /// </summary>
        /// <returns>dbf数据集</returns>
        public static OleDbDataReader CreateReaderFDBF(string defFileName)
        {
            string fileName = defFileName.Substring(defFileName.LastIndexOf("\\") + 1).Replace(".dbf", "");
            string directory = defFileName.Substring(0, defFileName.LastIndexOf("\\"));
            string strConn = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;User ID=Admin;Password=;", directory);

            // The connection is not in a using block because the reader must keep it open.
            // CloseConnection closes it when the caller closes or disposes the reader.
            OleDbConnection conn = new OleDbConnection(strConn);
            OleDbCommand cmd = null;
            try
            {
                conn.Open();
                cmd = conn.CreateCommand();
                cmd.CommandText = "select * from " + fileName;
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If opening or executing fails, the command and the connection are released
                // before the exception is rethrown, so no connection stays open.
                if (cmd != null) cmd.Dispose();
                conn.Dispose();
                throw;
            }
        }
        /// <summary>
        /// 获取指令文件数据
        /// </summary>
        /// <param name="importDt">表</param>
        /// <param name="fileName">文件</param>
        /// <param name="splitflag">分割符</param>
        public static void GetTextData(DataTable importDt, string fileName, string splitflag)
        {
            // Each line is decoded as GB2312 and becomes one row appended to importDt. Fields are
            // matched to columns by position.
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (StreamReader sw = new StreamReader(file, Encoding.GetEncoding("GB2312")))
            {
                string text = string.Empty;
                string[] Rules = null;
                object[] objRules = null;
                while ((text = sw.ReadLine()) != null)
                {
                    // StringSplitOptions.None keeps empty fields, so positions stay aligned:
                    // "a,,c" gives three fields.
                    Rules = text.Split(new string[] { splitflag }, StringSplitOptions.None);
                    // Lines with fewer fields than importDt has columns are skipped without
                    // notice. Extra fields beyond the column count are ignored.
                    if (importDt.Columns.Count <= Rules.Length)
                    {
                        objRules = new object[importDt.Columns.Count];
                        for (int i = 0; i < importDt.Columns.Count; i++)
                        {
                            if (importDt.Columns[i].DataType == typeof(DateTime))
                            {
                                // Only date fields are trimmed before conversion. The other types
                                // are passed to their SIString helper as split.
                                objRules[i] = SIString.TryDateTime(Rules[i].ToString().Trim());
                            }
                            else if (importDt.Columns[i].DataType == typeof(decimal))
                            {
                                objRules[i] = SIString.TryDec(Rules[i]);
                            }
                            else if (importDt.Columns[i].DataType == typeof(int))
                            {
                                objRules[i] = SIString.TryInt(Rules[i]);
                            }
                            else if (importDt.Columns[i].DataType == typeof(short))
                            {
                                objRules[i] = SIString.TryShort(Rules[i]);
                            }
                            else if (importDt.Columns[i].DataType == typeof(long))
                            {
                                objRules[i] = SIString.TryLong(Rules[i]);
                            }
                            else
                            {
                                // All double quotes are removed from text fields. Example: with
                                // columns (item_no string, price decimal) and separator ",", the
                                // line "\"001\",12.5" becomes ("001", TryDec("12.5")).
                                objRules[i] = SIString.TryStr(Rules[i]).Replace("\"", "");
                            }
                        }
                        importDt.Rows.Add(objRules);
                    }
                }
            }
        }
        /// <summary>
        /// 保存文本数据
        /// </summary>
        /// <param name="dt">数据</param>
        /// <param name="saveFileName">文件名</param>
        /// <param name="splitflag">分割符</param>
        /// <param name="colsWidth">布局最大长度，长度必须和列数相同</param>
        /// <returns></returns>
        public static bool SetTxtData(DataTable dt, string saveFileName, string splitflag, int[] colsWidth)
        {
            // FileMode.Create overwrites any existing file.
            using (System.IO.FileStream file = new System.IO.FileStream(saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(file, System.Text.Encoding.GetEncoding("GB2312")))
            {
                string text = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    text = string.Empty;
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        //如果是指定了列宽
                        if (colsWidth != null && colsWidth.Length > 0 && colsWidth[j] > 0 && colsWidth[j] < dt.Columns[j].MaxLength)
                        {
                            // PadRight followed by Substring makes the value exactly the width.
                            // With width 5, "ab" becomes "ab   " and "abcdefg" becomes "abcde".
                            string str = dt.Rows[i][j].ToString().PadRight(colsWidth[j]);
                            if (dt.Columns[j].DataType == typeof(string))
                            {
                                // The quotes are added outside the width, so a fixed-width string
                                // field takes width + 2 characters.
                                text += "\"" + str.Substring(0, colsWidth[j]) + "\"" + splitflag;
                            }
                            else
                            {
                                text += str.Substring(0, colsWidth[j]) + splitflag;
                            }
                        }
                        else
                        {
                            if (dt.Columns[j].DataType == typeof(string))
                            {
                                // A DBNull value prints as empty text, so it is written as "" for
                                // string columns.
                                text += "\"" + dt.Rows[i][j].ToString() + "\"" + splitflag;
                            }
                            else
                            {
                                text += dt.Rows[i][j].ToString() + splitflag;
                            }
                        }
                    }
                    //去掉最后的分隔符
                    text = text.Remove(text.Length - splitflag.Length);
                    // The whole trailing separator is removed, whatever its length. A line left
                    // empty is not written.
                    if (!string.IsNullOrEmpty(text))
                    {
                        sw.WriteLine(text);
                    }
                }
                // This is the only return, so the result is always true; failures surface as
                // exceptions.
                return true;
            }
        }
    }
}
