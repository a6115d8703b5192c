/*
 * Provides static helpers for System.Data tables: renaming columns from a comma-separated "source
 * alias" list, trimming, summing, grouping and de-duplicating rows, adding number, total and
 * string-date columns, and building tree nodes and cross tables. Its core is a reflection bridge
 * between rows and objects. The public overloads fill in defaults and funnel into the private
 * ConvertRowToData and ConvertDataToRow, which walk the type's public properties and match them to
 * columns by name. MappingColumns renames columns before matching, and CollapseData entries
 * flatten a nested object's properties into the same flat row. Many methods change the DataTable
 * they are given in place, by renaming, adding or removing columns, so every caller holding that
 * table sees the new schema.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using Microsoft.AjaxJsonEx;

namespace Microsoft.Common
{
    /// <summary>
    /// 集合处理类
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Comma separator array; only CreateTable uses it, to split CollapseData.Fields. Every
        /// other split in this class calls Split(',') directly.
        /// </summary>
        private static char[] m_sp = new char[] { ',' };

        /// <summary>
        /// 修改列名
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_asMapping"></param>
        /// <returns></returns>
        public static Dictionary<string, string> MappingColumns(DataTable _dt, string _asMapping)
        {
            // Renames columns in place and lowercases nothing. The returned dictionary maps each
            // new name to its old name, so "user_name UserName" renames column user_name to
            // UserName and yields the entry UserName -> user_name. Entries naming a column the
            // table lacks are ignored.
            return MappingColumns(_dt, _asMapping, null, true, false);
        }

        /// <summary>
        /// 修改列名
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_asMapping"></param>
        /// <param name="_trimColumns"></param>
        /// <returns></returns>
        public static Dictionary<string, string> MappingColumns(DataTable _dt, string _asMapping, string _trimColumns)
        {
            // Trimming runs after the renaming, so _trimColumns must use the new column names, not
            // the source names.
            return MappingColumns(_dt, _asMapping, _trimColumns, true, false);
        }

        /// <summary>
        /// 以逗号间隔得到属性集
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_CN"></param>
        /// <param name="_isAttachmentSign"></param>
        /// <returns></returns>
        public static string GetIDS(DataTable _dt, string _CN, bool _isAttachmentSign)
        {
            // Builds a comma-joined list of the distinct non-null values of column _CN, in row
            // order. With _isAttachmentSign each value is wrapped in single quotes, so cells 3,
            // null, 5, 3 give "3,5" or "'3','5'". Embedded quote characters are copied as they
            // stand.
            string rt = "";
            // Duplicates are detected by the value's text, and the first occurrence fixes its
            // place in the result.
            Dictionary<string, bool> existList = new Dictionary<string, bool>();
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                DataRow row = _dt.Rows[i];
                if (row[_CN] != System.DBNull.Value)
                {
                    string value = row[_CN].ToString();
                    if (existList.ContainsKey(value) == false)
                    {
                        if (_isAttachmentSign)
                            rt += ",'" + row[_CN] + "'";
                        else
                            rt += "," + row[_CN];
                    }
                    existList[value] = true;
                }
            }
            // Drops the leading comma. An empty table or an all-null column returns an empty
            // string, not null.
            if (rt != "")
                rt = rt.Substring(1);
            return rt;
        }

        /// <summary>
        /// 去掉多余的空格
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_fields"></param>
        public static void RemoveSpaces(DataTable _dt, string _fields)
        {
            // Names are split on commas without trimming, so "a, b" looks for a column named " b".
            // Any name that is not a column makes the row indexer throw ArgumentException.
            string[] CNs = _fields.Split(',');
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                DataRow row = _dt.Rows[i];
                for (int j = 0; j < CNs.Length; j++)
                {
                    if (row[CNs[j]] != System.DBNull.Value)
                        row[CNs[j]] = row[CNs[j]].ToString().Trim();
                }
            }
        }

        /// <summary>
        /// 得到某个属性值的合计
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_colName"></param>
        /// <returns></returns>
        public static decimal GetSum(DataTable _dt, string _colName)
        {
            // A null table yields 0. Each non-null cell is parsed from its text with decimal.Parse
            // under the current culture, so cells 1.5, null and 2 sum to 3.5, and non-numeric text
            // throws FormatException.
            decimal rt = 0;
            if (_dt == null)
                return 0;
            foreach (DataRow row in _dt.Rows)
            {
                if (row[_colName] != System.DBNull.Value)
                    rt += decimal.Parse(row[_colName].ToString());
            }
            return rt;
        }


        /// <summary>
        /// 格式化为交叉表
        /// </summary>
        /// <param name="_srcTable">源表</param>
        /// <param name="_fixCNs">定位属性集</param>
        /// <param name="_crossHeaderCN">交叉的标头属性</param>
        /// <param name="_crossValueCNs">交叉值的多属性集，允许为多个。</param>
        /// <returns></returns>
        public static DataTable ConvertToCrossTable(DataTable _srcTable, String[] _fixCNs, String _crossHeaderCN, String[] _crossValueCNs)
        {
            // Copies the arguments into a parameter object and leaves the pivot itself to
            // CrossTableConvertorProcessor. The result table is named after the source plus
            // "_cross", so a source named Sales gives Sales_cross.
            CrossTableConvertorParameters crossParameters = new CrossTableConvertorParameters();
            crossParameters.SourceTable = _srcTable;
            crossParameters.FixColumnNames = _fixCNs;
            crossParameters.CrossHeaderColumnName = _crossHeaderCN;
            crossParameters.CrossValueColumnNames = _crossValueCNs;
            crossParameters.CrossTableName = _srcTable.TableName + "_cross";
            return CrossTableConvertorProcessor.ConvertToCrossTable(crossParameters);
        }

        /// <summary>
        /// 格式化为交叉表
        /// </summary>
        /// <param name="_srcTable">源表</param>
        /// <param name="_fixCNs">定位属性集</param>
        /// <param name="_crossHeaderCN">交叉的标头属性</param>
        /// <param name="_crossValueCN">交叉值的多属性集，允许为多个。</param>
        /// <returns></returns>
        public static DataTable ConvertToCrossTable(DataTable _srcTable, String _fixCNs, String _crossHeaderCN, String _crossValueCN)
        {
            CrossTableConvertorParameters crossParameters = new CrossTableConvertorParameters();
            crossParameters.SourceTable = _srcTable;
            // The comma lists are split without trimming, so "a,b" becomes {"a","b"} and "a, b"
            // becomes {"a"," b"}.
            crossParameters.FixColumnNames = _fixCNs.Split(',');
            crossParameters.CrossHeaderColumnName = _crossHeaderCN;
            crossParameters.CrossValueColumnNames = _crossValueCN.Split(',');
            crossParameters.CrossTableName = _srcTable.TableName + "_cross";
            return CrossTableConvertorProcessor.ConvertToCrossTable(crossParameters);
        }

        /// <summary>
        /// 获取交叉表单元格对应的原始行
        /// </summary>
        /// <param name="_srcTable">源表</param>
        /// <param name="_fixCNs">定位属性集</param>
        /// <param name="_crossHeaderCN">交叉的标头属性</param>
        /// <param name="_crossRow">交叉行</param>
        /// <param name="_crossCN">交叉属性</param>
        /// <returns></returns>
        public static DataRow[] GetSourceRowForCrossCell(DataTable _srcTable, string _fixCNs, String _crossHeaderCN, DataRow _crossRow, string _crossCN)
        {
            // This overload returns null for a null source table. The array overload below has no
            // such check, so a null table throws when its TableName is read.
            if (_srcTable == null)
                return null;
            // Only the fixed columns and the header column are passed. CrossValueColumnNames stays
            // unset because locating the source rows of a cell uses only the row position and the
            // header.
            CrossTableConvertorParameters crossParameters = new CrossTableConvertorParameters();
            crossParameters.SourceTable = _srcTable;
            crossParameters.FixColumnNames = _fixCNs.Split(',');
            crossParameters.CrossHeaderColumnName = _crossHeaderCN;
            crossParameters.CrossTableName = _srcTable.TableName + "_cross"; ;
            return CrossTableConvertorProcessor.GetSourceRowForCrossCell(crossParameters, _crossRow, _crossCN);
        }

        /// <summary>
        /// 获取交叉表单元格对应的原始行
        /// </summary>
        /// <param name="_srcTable">源表</param>
        /// <param name="_fixCNs">定位属性集</param>
        /// <param name="_crossHeaderCN">交叉的标头属性</param>
        /// <param name="_crossRow">交叉行对象</param>
        /// <param name="_crossCN">交叉属性</param>
        /// <returns></returns>
        public static DataRow[] GetSourceRowForCrossCell(DataTable _srcTable, String[] _fixCNs, String _crossHeaderCN, DataRow _crossRow, String _crossCN)
        {
            // Same as the string overload, but takes the fixed column names already split.
            CrossTableConvertorParameters crossParameters = new CrossTableConvertorParameters();
            crossParameters.SourceTable = _srcTable;
            crossParameters.FixColumnNames = _fixCNs;
            crossParameters.CrossHeaderColumnName = _crossHeaderCN;
            crossParameters.CrossTableName = _srcTable.TableName + "_cross";
            return CrossTableConvertorProcessor.GetSourceRowForCrossCell(crossParameters, _crossRow, _crossCN);
        }

        /// <summary>
        /// 在集合中增加行号
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_columnName"></param>
        /// <returns></returns>
        public static DataTable AddColumnNo(DataTable _dt, string _columnName)
        {
            // Adds an Int32 column and numbers the rows 1..n in the order of the Rows collection,
            // not in any DataView sort order. A name that already exists makes Columns.Add throw
            // DuplicateNameException. The same table instance is returned.
            DataColumn column = new DataColumn(_columnName, typeof(Int32));
            _dt.Columns.Add(column);
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                _dt.Rows[i][_columnName] = i + 1;
            };
            return _dt;
        }

        /// <summary>
        /// 增加一个列名，并赋与一个默认的值
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_columnName"></param>
        /// <param name="_type"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static DataTable AddColumn(DataTable _dt, string _columnName, Type _type, object _value)
        {
            // Writes _value into every existing row, so _value must be convertible to _type. Rows
            // added later get the column's default value, which is DBNull unless changed.
            DataColumn column = new DataColumn(_columnName, _type);
            _dt.Columns.Add(column);
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                _dt.Rows[i][_columnName] = _value;
            };
            return _dt;
        }

        /// <summary>
        /// 插入一行合计行
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_captionColumnName">表头的列名</param>
        /// <param name="_caption">表头的文字</param>
        /// <param name="_sumColumns">求和的列名</param>
        public static void AddSumRow(DataTable _dt, string _captionColumnName, string _caption, string _sumColumns)
        {
            // The total row is created with NewRow but only added after the loop, so the loop over
            // _dt.Rows never counts it. Each step reads the running total (DBNull counts as 0) and
            // adds the next cell as a double, so cells 2, null and 3.5 give 5.5.
            string[] columns = _sumColumns.Split(',');
            DataRow row = _dt.NewRow();
            row[_captionColumnName] = _caption;
            foreach (DataRow seledRow in _dt.Rows)
            {
                foreach (string columnName in columns)
                {
                    // Expression columns are skipped because they are computed and read-only, and
                    // assigning to them would throw. Null source cells are skipped as well.
                    if (_dt.Columns[columnName].Expression == "" && seledRow[columnName] != System.DBNull.Value)
                    {
                        row[columnName] = Convert.ToDouble(row[columnName] == System.DBNull.Value ? 0 : row[columnName]) + Convert.ToDouble(seledRow[columnName]);
                    }
                }
            }
            // The row is added last. If the table has a primary key and the total row leaves key
            // columns null or duplicated, Rows.Add throws; the overload with _isClearPrimaryKey
            // exists for that case.
            _dt.Rows.Add(row);
        }

        /// <summary>
        /// 插入一行合计行
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_captionColumnName">表头的列名</param>
        /// <param name="_caption">表头的文字</param>
        /// <param name="_sumColumns">求和的列名</param>
        /// <param name="_isClearPrimaryKey">是否取消主键约束，false为不取消</param>
        public static void AddSumRow(DataTable _dt, string _captionColumnName, string _caption, string _sumColumns, bool _isClearPrimaryKey)
        {
            // Clearing Constraints drops this table's unique and foreign-key constraints and then
            // the primary key, so the total row can be added whatever its key values are. The
            // table keeps no keys afterwards.
            if (_isClearPrimaryKey)
            {
                _dt.Constraints.Clear();
                _dt.PrimaryKey = null;
            }
            // From here on the work is the same as the shorter overload: build the row off-table,
            // sum every non-expression column, then add the row.
            string[] columns = _sumColumns.Split(',');
            DataRow row = _dt.NewRow();
            row[_captionColumnName] = _caption;
            foreach (DataRow seledRow in _dt.Rows)
            {
                foreach (string columnName in columns)
                {
                    if (_dt.Columns[columnName].Expression == "" && seledRow[columnName] != System.DBNull.Value)
                    {
                        row[columnName] = Convert.ToDouble(row[columnName] == System.DBNull.Value ? 0 : row[columnName]) + Convert.ToDouble(seledRow[columnName]);
                    }
                }
            }
            _dt.Rows.Add(row);
        }

        /// <summary>
        /// 给集合的属性赋值
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_CN"></param>
        /// <param name="_value"></param>
        /// <returns>列存在并已赋值</returns>
        public static bool SetValue(DataRow _row, string _CN, Object _value)
        {
            // Returns false and writes nothing when the column is missing. A column counts as a
            // date column when its CLR type name contains "Date".
            if (_row.Table.Columns[_CN] == null)
                return false;
            {
                if (_row.Table.Columns[_CN].DataType.Name.IndexOf("Date") < 0)
                {
                    _row[_CN] = _value;
                }
                else
                {
                    // For date columns, null or empty text is stored as DBNull, because an empty
                    // string cannot be converted to a date value. Any other value is stored as
                    // given.
                    if (_value == null || string.IsNullOrEmpty(_value.ToString()))
                        _row[_CN] = System.DBNull.Value;
                    else
                        _row[_CN] = _value;
                }
            }
            return true;
        }

        /// <summary>
        /// 给集合的属性赋值,如果是字符型选择是否要裁空格
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_CN"></param>
        /// <param name="_value"></param>
        /// <param name="_isTrim"></param>
        public static void SetValue(DataRow _row, string _CN, Object _value, bool _isTrim)
        {
            // A missing column is ignored silently. For non-date columns with _isTrim true, the
            // value is stored as its trimmed text; with _isTrim true and a null value, nothing is
            // written.
            if (_row.Table.Columns[_CN] != null)
            {
                if (_row.Table.Columns[_CN].DataType.Name.IndexOf("Date") < 0)
                {
                    if (_isTrim == false)
                    {
                        _row[_CN] = _value;
                        return;
                    }
                    else if (_value != null)
                    {
                        _row[_CN] = _value.ToString().Trim();
                        return;
                    }
                }
                else
                {
                    // Date columns follow the same rule as the bool-returning overload: null or
                    // empty text becomes DBNull, and trimming is not applied.
                    if (_value == null || string.IsNullOrEmpty(_value.ToString()))
                        _row[_CN] = System.DBNull.Value;
                    else
                        _row[_CN] = _value;
                }
            }
        }

        /// <summary>
        /// 给Boolean值氟附值
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_CN">字段名</param>
        /// <param name="_value">布尔值</param>
        /// <param name="_trueValue">真值</param>
        /// <param name="_falseValue">假值</param>
        public static void SetValueBoolean(DataRow _row, string _CN, Boolean _value, string _trueValue, string _falseValue)
        {
            // Writes one of two caller-chosen text markers for the flag, for example "Y" or "N". A
            // missing column is ignored.
            if (_row.Table.Columns[_CN] != null)
            {
                if (_value)
                    _row[_CN] = _trueValue;
                else
                    _row[_CN] = _falseValue;
            }
        }

        /// <summary>
        /// 给Boolean值氟附值
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_CN">字段名</param>
        /// <param name="_value">布尔值</param>
        /// <param name="_trueValue">真值</param>
        /// <param name="_falseValue">假值</param>
        public static void SetValueBoolean(DataRow _row, string _CN, Boolean _value, int _trueValue, int _falseValue)
        {
            // Integer form of the same mapping, for example 1 for true and 0 for false. A missing
            // column is ignored.
            if (_row.Table.Columns[_CN] != null)
            {
                if (_value)
                    _row[_CN] = _trueValue;
                else
                    _row[_CN] = _falseValue;
            }
        }

        /// <summary>
        /// 将表中的所有时间类型变量转成文本时间
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_format">格式化的字符串，默认格式是'yyyy-MM-dd HH:mm:ss'</param>
        public static void ConvertDateTime(DataTable _dt, string _format)
        {
            // Replaces every DateTime column with a string column of the same name holding the
            // formatted text. It works in three phases: add a shadow column suffixed "_xxxyyy" for
            // each date column, fill the shadows row by row, then remove the originals and rename
            // the shadows. The rename has to wait for the removal because column names must be
            // unique. The converted columns end up at the end of the column order.
            if (string.IsNullOrEmpty(_format))
                _format = "yyyy-MM-dd HH:mm:ss";
            Dictionary<string, string> list = new Dictionary<string, string>();
            // The loop rereads Columns.Count on each pass, so the shadow columns added inside it
            // are visited too. Their type name is String, so they are not picked up again.
            for (int jj = 0; jj < _dt.Columns.Count; jj++)
            {
                DataColumn column = _dt.Columns[jj];
                // Only columns whose lowercased type name is datetime or smalldatetime are
                // converted. System.DateTime's type name lowercases to datetime.
                string cn = column.DataType.Name.ToLower();
                if (cn == "datetime" || cn == "smalldatetime" || cn == "datetime")
                {
                    // The dictionary serves only as a set of column names; its values stay null.
                    list.Add(column.ColumnName, null);
                    _dt.Columns.Add(column.ColumnName + "_xxxyyy", typeof(string));
                }
            }
            foreach (DataRow row in _dt.Rows)
            {
                foreach (string key in list.Keys)
                {
                    if (row[key] != System.DBNull.Value)
                    {
                        // A column named "date" in any case keeps only the first 10 characters.
                        // With the default format "yyyy-MM-dd HH:mm:ss" that is the yyyy-MM-dd
                        // part, and a format shorter than 10 characters makes Substring throw.
                        string val = ((DateTime)row[key]).ToString(_format);
                        row[key + "_xxxyyy"] = key.ToLower() == "date" ? val.Substring(0, 10) : val;
                    }
                }
            }
            foreach (string key in list.Keys)
            {
                // Removing the original column discards the DateTime values, so this runs only
                // after every row has its text copy.
                _dt.Columns.Remove(key);
                _dt.Columns[key + "_xxxyyy"].ColumnName = key;
            }
        }

        /// <summary>
        /// Returns a new T filled from the columns whose names match its writable properties, or
        /// null when the row is null.
        /// </summary>
        public static T ConvertRowToData<T>(DataRow _row) where T : class, new()
        {
            return ConvertRowToData<T>(_row, null, null);
        }

        /// <summary>
        /// The mapping is applied to the row's table itself. Its columns are renamed in place
        /// before the values are read.
        /// </summary>
        public static T ConvertRowToData<T>(DataRow _row, string _mapping) where T : class, new()
        {
            return ConvertRowToData<T>(_row, _mapping, null);
        }

        /// <summary>
        /// 将表中的行转换为数据对象
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_row">表行</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <returns></returns>
        public static T ConvertRowToData<T>(DataRow _row, string _mapping, string _excludeFields) where T : class, new()
        {
            // Passing default(T) makes the core create a new T. With _isMapping true the core
            // renames the table's columns first and then matches properties to the new names. A
            // later call with the same mapping finds the source names gone and leaves the source
            // names unmatched.
            return ConvertRowToData<T>(_row, default(T), _mapping, GetSplitArr(_excludeFields), null, null, true);
        }

        /// <summary>
        /// 将表中的行转换为数据对象
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_row">表行</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        /// <returns></returns>
        public static T ConvertRowToData<T>(DataRow _row, string _mapping, string _excludeFields, List<CollapseData> _collapseList) where T : class, new()
        {
            // Each property named in _collapseList is filled with a nested object built from
            // columns of the same row instead of from a single column.
            return ConvertRowToData<T>(_row, default(T), _mapping, GetSplitArr(_excludeFields), _collapseList, null, true);
        }

        /// <summary>
        /// 将表中的行复制到数据对象上
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_row">表行</param>
        /// <param name="_data">传出的数据对象</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        public static void CopyRowToData<T>(DataRow _row, T _data, string _mapping, string _excludeFields) where T : class, new()
        {
            // Fills an existing object. Properties with no matching column, a DBNull cell or an
            // exclusion keep their current values. The core's return value is discarded because it
            // is _data itself.
            ConvertRowToData<T>(_row, _data, _mapping, GetSplitArr(_excludeFields), null, null, true);
        }

        /// <summary>
        /// 将表中的行复制到数据对象上
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_row">表行</param>
        /// <param name="_data">传出的数据对象</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        public static void CopyRowToData<T>(DataRow _row, T _data, string _mapping, string _excludeFields, List<CollapseData> _collapseList) where T : class, new()
        {
            // Same as the overload above, with nested objects filled for the properties named in
            // _collapseList.
            ConvertRowToData<T>(_row, _data, _mapping, GetSplitArr(_excludeFields), _collapseList, null, true);
        }

        /// <summary>
        /// 将数据对象转换为表行
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_data">数据对象</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <returns></returns>
        public static DataRow ConvertDataToRow<T>(T _data, string _mapping, string _excludeProperties) where T : class, new()
        {
            // With no row and no table, the core builds a new DataTable from T's properties, adds
            // one row and fills it. It then removes the excluded columns and applies the mapping
            // to that new table, so the returned row belongs to a private table.
            return ConvertDataToRow<T>(_data, null, _mapping, _excludeProperties, null, null, null);
        }

        /// <summary>
        /// 将数据对象转换为表行
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_data">数据对象</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        /// <returns></returns>
        public static DataRow ConvertDataToRow<T>(T _data, string _mapping, string _excludeProperties, List<CollapseData> _collapseList) where T : class, new()
        {
            // With a collapse list, the nested objects' properties become extra columns of the
            // same flat row.
            return ConvertDataToRow<T>(_data, null, _mapping, _excludeProperties, _collapseList, null, null);
        }

        /// <summary>
        /// 将数据对象拷贝到表行
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_data">数据对象</param>
        /// <param name="_row">表行</param>
        public static void CopyDataToRow<T>(T _data, DataRow _row) where T : class, new()
        {
            // The row's own table is passed, so only properties whose names are columns of that
            // table are written. A detached row stays detached, because the core adds a row to the
            // table only when it creates that row itself.
            ConvertDataToRow<T>(_data, _row, null, null, null, _row.Table, null);
        }

        /// <summary>
        /// 将数据对象拷贝到表行
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_data">数据对象</param>
        /// <param name="_row">表行</param>
        /// <param name="_excludeProperties">排除属性</param>
        public static void CopyDataToRow<T>(T _data, DataRow _row, string _excludeProperties) where T : class, new()
        {
            // Excluded names are removed as columns from the row's whole table after the values
            // are written, which changes the schema for every row of that table.
            ConvertDataToRow<T>(_data, _row, null, _excludeProperties, null, _row.Table, null);
        }

        /// <summary>
        /// 将数据对象拷贝到表行
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_data">数据对象</param>
        /// <param name="_row">表行</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        public static void CopyDataToRow<T>(T _data, DataRow _row, string _mapping, string _excludeProperties) where T : class, new()
        {
            // Mapping renames columns of the row's table after the values are written, so property
            // names are matched against the names before renaming.
            ConvertDataToRow<T>(_data, _row, _mapping, _excludeProperties, null, _row.Table, null);
        }

        /// <summary>
        /// 将数据对象拷贝到表行
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_data">数据对象</param>
        /// <param name="_row">表行</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        public static void CopyDataToRow<T>(T _data, DataRow _row, string _mapping, string _excludeProperties, List<CollapseData> _collapseList) where T : class, new()
        {
            // Nested objects named in the collapse list are written into columns named after their
            // own properties.
            ConvertDataToRow<T>(_data, _row, _mapping, _excludeProperties, _collapseList, _row.Table, null);
        }

        /// <summary>
        /// No mapping and no exclusions; properties are matched straight to column names.
        /// </summary>
        public static List<T> ConvertTableToList<T>(DataTable _table) where T : class, new()
        {
            return ConvertTableToList<T>(_table, null, null);
        }

        /// <summary>
        /// The mapping renames the table's columns in place before the rows are read.
        /// </summary>
        public static List<T> ConvertTableToList<T>(DataTable _table, string _mapping) where T : class, new()
        {
            return ConvertTableToList<T>(_table, _mapping, null);
        }

        /// <summary>
        /// 将列表转换为列表
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_table">数据表</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <returns>列表result==null|result.Count==0</returns>
        public static List<T> ConvertTableToList<T>(DataTable _table, string _mapping, string _excludeFields) where T : class, new()
        {
            // A null table gives an empty list, never null. The mapping renames the caller's table
            // once here, and the per-row calls get a null mapping so the renaming is not repeated.
            // The property list is read once and reused for every row.
            if (_table == null)
                return new List<T>();
            if (!string.IsNullOrEmpty(_mapping))
                MappingColumns(_table, _mapping);
            string[] exFields = null;
            if (!string.IsNullOrEmpty(_excludeFields))
                exFields = GetSplitArr(_excludeFields);
            PropertyInfo[] fields = typeof(T).GetProperties();
            List<T> resultModeList = new List<T>();
            foreach (DataRow row in _table.Rows)
            {
                // Each row yields a fresh object, added in Rows order. DataTable column lookup by
                // name falls back to case-insensitive matching, so a property named Name also
                // finds a column named name.
                T model = ConvertRowToData<T>(row, default(T), null, exFields, null, fields, true);
                resultModeList.Add(model);
            }
            return resultModeList;
        }

        /// <summary>
        /// 将列表转换为列表
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_table">数据表</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_orderBy">排序</param>
        /// <returns>列表result==null|result.Count==0</returns>
        public static List<T> ConvertTableToList<T>(DataTable _table, string _mapping, string _excludeFields, string _filter, string _orderBy) where T : class, new()
        {
            if (_table == null)
                return new List<T>();
            // Select applies the filter expression and sort order; a null or empty filter keeps
            // every row, and an invalid expression throws. Clone copies only the schema, and
            // ImportRow copies the chosen rows in sorted order, so the later mapping renames the
            // copy and not the caller's table.
            DataRow[] tempRows = _table.Select(_filter, _orderBy);
            DataTable tempTable = _table.Clone();
            for (int i = 0; i < tempRows.Length; i++)
            {
                tempTable.ImportRow(tempRows[i]);
            }
            return ConvertTableToList<T>(tempTable, _mapping, _excludeFields);
        }

        /// <summary>
        /// 将列表转换为列表
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_table">数据表</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        /// <returns>列表result==null|result.Count==0</returns>
        public static List<T> ConvertTableToList<T>(DataTable _table, string _mapping, string _excludeFields, List<CollapseData> _collapseList) where T : class, new()
        {
            // Same steps as the three-argument overload, with nested objects filled from the same
            // row for the properties in _collapseList.
            if (_table == null)
                return new List<T>();
            if (!string.IsNullOrEmpty(_mapping))
                MappingColumns(_table, _mapping);
            string[] exFields = null;
            if (!string.IsNullOrEmpty(_excludeFields))
                exFields = GetSplitArr(_excludeFields);
            PropertyInfo[] fields = typeof(T).GetProperties();
            List<T> resultModeList = new List<T>();
            foreach (DataRow row in _table.Rows)
            {
                T model = ConvertRowToData<T>(row, default(T), null, exFields, _collapseList, fields, true);
                resultModeList.Add(model);
            }
            return resultModeList;
        }

        /// <summary>
        /// 将列表转换为列表
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_table">数据表</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeFields">排除属性</param>
        /// <param name="_filter">查询条件</param>
        /// <param name="_orderBy">排序</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        /// <returns>列表result==null|result.Count==0</returns>
        public static List<T> ConvertTableToList<T>(DataTable _table, string _mapping, string _excludeFields, string _filter, string _orderBy, List<CollapseData> _collapseList) where T : class, new()
        {
            if (_table == null)
                return new List<T>();
            // The filtered, sorted rows are copied into a schema clone, so the caller's table
            // keeps its column names.
            DataRow[] tempRows = _table.Select(_filter, _orderBy);
            DataTable tempTable = _table.Clone();
            for (int i = 0; i < tempRows.Length; i++)
            {
                tempTable.ImportRow(tempRows[i]);
            }
            return ConvertTableToList<T>(tempTable, _mapping, _excludeFields, _collapseList);
        }

        /// <summary>
        /// 列表转换为列表表
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <returns></returns>
        public static DataTable ConvertListToTable<T>(IList<T> _list, string _mapping, string _excludeProperties) where T : class, new()
        {
            // A null list gives null. Columns are created only for properties whose type is in the
            // System namespace and whose type name does not start with "list". Each item becomes
            // one row, with exclusion and mapping held back until the end so they run once. An
            // empty list yields a table with columns and no rows.
            if (_list == null)
                return null;
            PropertyInfo[] fields = typeof(T).GetProperties();
            DataTable dt = CreateTable(fields, null);
            foreach (T data in _list)
            {
                ConvertDataToRow<T>(data, null, null, null, null, dt, fields);
            }
            // Exclusions are removed before renaming, so _excludeProperties uses property names,
            // not mapped names.
            RemoveColumnAndMapping(dt, _excludeProperties, _mapping);
            return dt;
        }

        /// <summary>
        /// 列表转换为列表表
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        /// <returns>列表result==null|result.Count==0</returns>
        public static DataTable ConvertListToTable<T>(IList<T> _list, string _mapping, string _excludeProperties, List<CollapseData> _collapseList) where T : class, new()
        {
            if (_list == null)
                return null;
            PropertyInfo[] fields = typeof(T).GetProperties();
            // The collapse list adds columns for the nested types' properties. A nested property
            // name that clashes with an existing column makes Columns.Add throw
            // DuplicateNameException.
            DataTable dt = CreateTable(fields, _collapseList);
            foreach (T data in _list)
            {
                ConvertDataToRow<T>(data, null, null, null, _collapseList, dt, fields);
            }
            RemoveColumnAndMapping(dt, _excludeProperties, _mapping);
            return dt;
        }

        /// <summary>
        /// 向数据中复制集合
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_dt">在此数据表中添加</param>
        /// <returns>列表result==null|result.Count==0</returns>
        public static DataTable CopyListToTable<T>(IList<T> _list, DataTable _dt) where T : class, new()
        {
            // Appends one row per item to the given table, matching properties to its existing
            // columns by name.
            return CopyListToTable<T>(_list, _dt, null, null, null);
        }

        /// <summary>
        /// 向数据中复制集合
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_dt">在此数据表中添加</param>
        /// <param name="_excludeProperties"></param>
        /// <returns></returns>
        public static DataTable CopyListToTable<T>(IList<T> _list, DataTable _dt, string _excludeProperties) where T : class, new()
        {
            // The exclusions are removed as columns from the caller's table once all rows are
            // added.
            return CopyListToTable<T>(_list, _dt, null, _excludeProperties, null);
        }

        /// <summary>
        /// 向数据中复制集合
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_dt">在此数据表中添加</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <returns></returns>
        public static DataTable CopyListToTable<T>(IList<T> _list, DataTable _dt, string _mapping, string _excludeProperties) where T : class, new()
        {
            // Mapping renames columns of the caller's table after all rows are written.
            return CopyListToTable<T>(_list, _dt, _mapping, _excludeProperties, null);
        }

        /// <summary>
        /// 向数据中复制集合
        /// </summary>
        /// <typeparam name="T">数据对象类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_dt">在此数据表中添加</param>
        /// <param name="_mapping">列映射</param>
        /// <param name="_excludeProperties">排除属性</param>
        /// <param name="_collapseList">对象包含的子对象集合</param>
        /// <returns></returns>
        public static DataTable CopyListToTable<T>(IList<T> _list, DataTable _dt, string _mapping, string _excludeProperties, List<CollapseData> _collapseList) where T : class, new()
        {
            // A null list returns null and leaves _dt unchanged. Each row is filled while detached
            // and then added, so constraint checks run once per row on the complete values.
            // Exclusion and mapping run once, after all rows, on the caller's table.
            if (_list == null)
                return null;
            foreach (T data in _list)
            {
                DataRow row = _dt.NewRow();
                CopyDataToRow<T>(data, row, null, null, _collapseList);
                _dt.Rows.Add(row);
            }
            RemoveColumnAndMapping(_dt, _excludeProperties, _mapping);
            return _dt;
        }

        #region treelist

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, bool _isAttachmentSource)
            where S : class, new()
        {
            // Fills only the basic node fields. The folder, check, icon and status columns are
            // left unset, and no collapse list is used.
            return ConvertTableToTreeRowList<S>(_dt, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, null, null, null, null, null, _isAttachmentSource, null);
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_list">被添加的列表</param>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(List<TreeRowData> _list, DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, bool _isAttachmentSource)
            where S : class, new()
        {
            // Appends the nodes to the caller's list instead of a new one.
            return ConvertTableToTreeRowList<S>(_list, _dt, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, null, null, null, null, null, _isAttachmentSource, null);
        }

        /// <summary>
        /// 将表格转换成树形数据Node
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_row">数据行</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static TreeRowData ConvertRowToTreeRow<S>(DataRow _row, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, bool _isAttachmentSource)
             where S : class, new()
        {
            // Converts a single row with only the basic node fields.
            return ConvertRowToTreeRow<S>(_row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, null, null, null, null, null, _isAttachmentSource, null);
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, bool _isAttachmentSource, List<CollapseData> _collapseList)
            where S : class, new()
        {
            // Produces one node per row, in Rows order. Nodes are not nested; each node carries
            // its parent id only as text in ParentId.
            List<TreeRowData> list = new List<TreeRowData>();
            foreach (DataRow row in _dt.Rows)
            {
                TreeRowData node = ConvertRowToTreeRow<S>(row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, null, null, null, null, null, _isAttachmentSource, _collapseList);
                list.Add(node);
            }
            return list;
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_list">被添加的列表</param>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(List<TreeRowData> _list, DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, bool _isAttachmentSource, List<CollapseData> _collapseList)
            where S : class, new()
        {
            // A null list is replaced by a new one. Otherwise the nodes are appended to the
            // caller's list and that same instance is returned.
            if (_list == null)
                _list = new List<TreeRowData>();
            foreach (DataRow row in _dt.Rows)
            {
                TreeRowData node = ConvertRowToTreeRow<S>(row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, null, null, null, null, null, _isAttachmentSource, _collapseList);
                _list.Add(node);
            }
            return _list;
        }

        /// <summary>
        /// 将表格转换成树形数据Node
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_row">数据行</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <param name="_collapseList"></param>
        /// <returns></returns>
        public static TreeRowData ConvertRowToTreeRow<S>(DataRow _row, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, bool _isAttachmentSource, List<CollapseData> _collapseList)
            where S : class, new()
        {
            // Single-row form with a collapse list for the attached source object.
            return ConvertRowToTreeRow<S>(_row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, null, null, null, null, null, _isAttachmentSource, _collapseList);
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_folderCN"></param>
        /// <param name="_checkCN"></param>
        /// <param name="_iconExpandedCN"></param>
        /// <param name="_iconCollapsedCN"></param>
        /// <param name="_statusCN"></param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource)
            where S : class, new()
        {
            // Passes every optional column through and uses no collapse list.
            return ConvertTableToTreeRowList<S>(_dt, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource, null);
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_list"></param>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_folderCN"></param>
        /// <param name="_checkCN"></param>
        /// <param name="_iconExpandedCN"></param>
        /// <param name="_iconCollapsedCN"></param>
        /// <param name="_statusCN"></param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(List<TreeRowData> _list, DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource)
            where S : class, new()
        {
            // Appending form with every optional column and no collapse list.
            return ConvertTableToTreeRowList<S>(_list, _dt, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource, null);
        }

        /// <summary>
        /// 将表格转换成树形数据Node
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_row">数据行</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_folderCN"></param>
        /// <param name="_checkCN"></param>
        /// <param name="_iconExpandedCN"></param>
        /// <param name="_iconCollapsedCN"></param>
        /// <param name="_statusCN"></param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <returns></returns>
        public static TreeRowData ConvertRowToTreeRow<S>(DataRow _row, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource)
            where S : class, new()
        {
            // Single-row form with every optional column and no collapse list.
            return ConvertRowToTreeRow<S>(_row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource, null);
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_folderCN"></param>
        /// <param name="_checkCN"></param>
        /// <param name="_iconExpandedCN"></param>
        /// <param name="_iconCollapsedCN"></param>
        /// <param name="_statusCN"></param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <param name="_collapseList"></param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource, List<CollapseData> _collapseList)
            where S : class, new()
        {
            // One node per row, in Rows order, built by the full single-row converter.
            List<TreeRowData> list = new List<TreeRowData>();
            foreach (DataRow row in _dt.Rows)
            {
                TreeRowData node = ConvertRowToTreeRow<S>(row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource, _collapseList);
                list.Add(node);
            }
            return list;
        }

        /// <summary>
        /// 将表格转换成树形数据Node集合
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_list">被添加的列表</param>
        /// <param name="_dt">表格</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_folderCN"></param>
        /// <param name="_checkCN"></param>
        /// <param name="_iconExpandedCN"></param>
        /// <param name="_iconCollapsedCN"></param>
        /// <param name="_statusCN"></param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <param name="_collapseList"></param>
        /// <returns></returns>
        public static List<TreeRowData> ConvertTableToTreeRowList<S>(List<TreeRowData> _list, DataTable _dt, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource, List<CollapseData> _collapseList)
            where S : class, new()
        {
            // Appends to the caller's list, creating one when it is null, and returns that list.
            if (_list == null)
                _list = new List<TreeRowData>();
            foreach (DataRow row in _dt.Rows)
            {
                TreeRowData node = ConvertRowToTreeRow<S>(row, _typeCN, _idCN, _textCN, _parentCN, _tipCN, _idxCN, _folderCN, _checkCN, _iconExpandedCN, _iconCollapsedCN, _statusCN, _isAttachmentSource, _collapseList);
                _list.Add(node);
            }
            return _list;
        }

        /// <summary>
        /// 将表格转换成树形数据Node
        /// </summary>
        /// <typeparam name="S">资源类型</typeparam>
        /// <param name="_row">数据行</param>
        /// <param name="_typeCN">类型字段</param>
        /// <param name="_idCN">编号字段</param>
        /// <param name="_textCN">名称字段</param>
        /// <param name="_parentCN">上层字段</param>
        /// <param name="_tipCN">提示文字字段</param>
        /// <param name="_idxCN">序号字段</param>
        /// <param name="_folderCN"></param>
        /// <param name="_checkCN"></param>
        /// <param name="_iconExpandedCN"></param>
        /// <param name="_iconCollapsedCN"></param>
        /// <param name="_statusCN"></param>
        /// <param name="_isAttachmentSource">是否包含资源对象</param>
        /// <param name="_collapseList"></param>
        /// <returns></returns>
        public static TreeRowData ConvertRowToTreeRow<S>(DataRow _row, string _typeCN, string _idCN, string _textCN, string _parentCN, string _tipCN, string _idxCN, string _folderCN, string _checkCN, string _iconExpandedCN, string _iconCollapsedCN, string _statusCN, bool _isAttachmentSource, List<CollapseData> _collapseList)
            where S : class, new()
        {
            // Each field is read only when its column name is given and the cell is not DBNull. A
            // given name that is not a column makes the row indexer throw, except for _typeCN.
            TreeRowData node = new TreeRowData();
            if (!string.IsNullOrEmpty(_typeCN))
            {
                // _typeCN has two uses. If it names a column, the node's type comes from that
                // cell; otherwise the string itself becomes the type of every node, so passing
                // "dept" for a table without a dept column types all nodes as "dept".
                if (!_row.Table.Columns.Contains(_typeCN))
                    node.Type = _typeCN;
                else if (_row[_typeCN] != System.DBNull.Value)
                {
                    node.Type = _row[_typeCN].ToString();
                }
            }
            if (!string.IsNullOrEmpty(_idCN) && _row[_idCN] != System.DBNull.Value)
                node.Id = _row[_idCN].ToString();
            if (!string.IsNullOrEmpty(_textCN) && _row[_textCN] != System.DBNull.Value)
                node.Text = _row[_textCN].ToString();
            if (!string.IsNullOrEmpty(_parentCN) && _row[_parentCN] != System.DBNull.Value)
                node.ParentId = _row[_parentCN].ToString();
            if (!string.IsNullOrEmpty(_tipCN) && _row[_tipCN] != System.DBNull.Value)
                node.Tip = _row[_tipCN].ToString();
            // The index cell is parsed from its text with int.Parse, so a value such as "2.5"
            // throws FormatException.
            if (!string.IsNullOrEmpty(_idxCN) && _row[_idxCN] != System.DBNull.Value)
                node.Idx = int.Parse(_row[_idxCN].ToString());

            if (!string.IsNullOrEmpty(_folderCN) && _row[_folderCN] != System.DBNull.Value)
                node.IsFolder = _row[_folderCN].ToString();
            if (!string.IsNullOrEmpty(_checkCN) && _row[_checkCN] != System.DBNull.Value)
                node.Checked = _row[_checkCN].ToString();
            if (!string.IsNullOrEmpty(_iconExpandedCN) && _row[_iconExpandedCN] != System.DBNull.Value)
                node.IconExpanded = _row[_iconExpandedCN].ToString();
            if (!string.IsNullOrEmpty(_iconCollapsedCN) && _row[_iconCollapsedCN] != System.DBNull.Value)
                node.IconCollapsed = _row[_iconCollapsedCN].ToString();
            if (!string.IsNullOrEmpty(_statusCN) && _row[_statusCN] != System.DBNull.Value)
                node.Status = _row[_statusCN].ToString();

            // A column literally named IsFolder always overrides the value from _folderCN. Because
            // it is read without a DBNull check, a null cell becomes the empty string.
            if (_row.Table.Columns.Contains("IsFolder"))
                node.IsFolder = _row["IsFolder"].ToString();
            // The source object is built from the same row with no mapping or exclusions, using
            // the collapse list for nested parts.
            if (_isAttachmentSource)
                node.Source = ConvertRowToData<S>(_row, null, null, _collapseList);
            return node;
        }
        #endregion treelist

        /// <summary>
        /// 将子表汇总为一个字段加入到主表
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_data">主表一阶字段值</param>
        /// <param name="_dtChild">子表</param>
        /// <param name="_primaryLinkName">关联主属性</param>
        /// <param name="_primaryTextName">文字</param>
        /// <param name="_primaryValueName">值描述</param>
        /// <param name="_childLinkName">关联外键属性</param>
        /// <param name="_childTextName">子文本</param>
        /// <param name="_childValueName">子值描述</param>
        public static void ConvertTabeToSummary<T>(T _data,
            DataTable _dtChild,
            string _primaryLinkName,
            string _primaryTextName,
            string _primaryValueName,
            string _childLinkName,
            string _childTextName,
            string _childValueName)
            where T : class, new()
        {
            // Wraps the single object in a temporary list so the list form can do the work.
            // Removing it afterwards only empties that temporary list; the object keeps its new
            // values.
            List<T> list = new List<T>() { _data };
            ConvertTabeToSummary<T>(list, _dtChild, _primaryLinkName, _primaryTextName, _primaryValueName, _childLinkName, _childTextName, _childValueName);
            list.Remove(_data);
        }

        /// <summary>
        /// 将子表汇总为一个字段加入到主表
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_list">主表一阶字段集合</param>
        /// <param name="_dtChild">子表</param>
        /// <param name="_primaryLinkName">关联主属性</param>
        /// <param name="_primaryTextName">文字</param>
        /// <param name="_primaryValueName">值描述</param>
        /// <param name="_childLinkName">关联外键属性</param>
        /// <param name="_childTextName">子文本</param>
        /// <param name="_childValueName">子值描述</param>
        public static void ConvertTabeToSummary<T>(List<T> _list,
            DataTable _dtChild,
            string _primaryLinkName,
            string _primaryTextName,
            string _primaryValueName,
            string _childLinkName,
            string _childTextName,
            string _childValueName)
            where T : class, new()
        {
            // First groups the child rows by the text of their link column, skipping rows whose
            // link text is empty (a DBNull cell's text is empty). Each parent's link value, read
            // by name through Entity.GetProperty, is then looked up as text. A matched parent gets
            // its children's trimmed texts and values joined by commas in child-row order, so
            // children (1,"A","a") and (1,"B","b") give a parent with link 1 the text "A,B" and
            // the value "a,b".
            Dictionary<string, List<DataRow>> dictList = new Dictionary<string, List<DataRow>>();
            foreach (DataRow row in _dtChild.Rows)
            {
                string key = row[_childLinkName].ToString();
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                List<DataRow> rowList;
                if (!dictList.ContainsKey(key))
                {
                    rowList = new List<DataRow>();
                    dictList.Add(key, rowList);
                }
                else
                {
                    rowList = dictList[key];
                }
                rowList.Add(row);
            }
            foreach (T data in _list)
            {
                object val = Entity.GetProperty(data, _primaryLinkName);
                // Parents whose link value is null or has no children are left untouched; their
                // text and value properties are not cleared.
                if (val != null && dictList.ContainsKey(val.ToString()))
                {
                    List<DataRow> rowList = dictList[val.ToString()];
                    StringBuilder sbText = new StringBuilder();
                    StringBuilder sbValue = new StringBuilder();
                    foreach (DataRow row in rowList)
                    {
                        sbText.Append("," + row[_childTextName].ToString().Trim());
                        sbValue.Append("," + row[_childValueName].ToString().Trim());
                    }
                    string text = sbText.ToString();
                    // Strips the leading comma each append puts in front.
                    if (!string.IsNullOrEmpty(text))
                        text = text.Substring(1);
                    Entity.SetProperty(data, _primaryTextName, text);
                    string value = sbValue.ToString();
                    if (!string.IsNullOrEmpty(value))
                        value = value.Substring(1);
                    Entity.SetProperty(data, _primaryValueName, value);
                }
            }
        }

        /// <summary>
        /// 将子表汇总为一个层次关系，值为字母对字母的拼接形式
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_data">主表对象</param>
        /// <param name="_dtChild">子表</param>
        /// <param name="_primaryColumnName">关联主属性</param>
        /// <param name="_primaryTextName">字表对象文字</param>
        /// <param name="_primaryValueName">字表对象值</param>
        /// <param name="_topValueColumnName">层次层识别字段名称</param>
        /// <param name="_topValue">层次层识别字段值</param>
        /// <param name="_childLinkName">连接外键属性</param>
        /// <param name="_childPrimaryColName">层次经识别字段名</param>
        /// <param name="_childTextName">字表文本字段名</param>
        /// <param name="_childValueName">字表值字段名</param>
        /// <param name="_childParentName">上层父键</param>
        public static void ConvertTabeToLevelSummary<T>(T _data, DataTable _dtChild,
            string _primaryColumnName,
            string _primaryTextName,
            string _primaryValueName,
            string _topValueColumnName, string _topValue,
            string _childLinkName, string _childPrimaryColName, string _childTextName, string _childValueName, string _childParentName)
            where T : class, new()
        {
            // Top-level children are the rows whose _topValueColumnName text equals _topValue and
            // whose link text equals the parent's key. Each top row adds its text, then every
            // non-top row with the same link whose parent column equals the top row's
            // _childPrimaryColName is added to it in parentheses. Tops A and B with subs a1 and a2
            // under A give the text "A(a1,a2),B". The value list is flat, in the order A, a1, a2,
            // B.
            DataTable dtTemp = _dtChild.Clone();
            string topPrimaryVal = Entity.GetValue<string>(_data, _primaryColumnName);
            foreach (DataRow row in _dtChild.Rows)
            {
                if (row[_topValueColumnName].ToString() == _topValue
                    && row[_childLinkName].ToString() == topPrimaryVal)
                {
                    dtTemp.ImportRow(row);
                }
            }
            // An empty child table returns here. When rows exist but none match, the text stays
            // empty and nothing is set further down.
            if (_dtChild.Rows.Count == 0)
            {
                return;
            }
            StringBuilder sbText = new StringBuilder();
            StringBuilder sbValue = new StringBuilder();
            foreach (DataRow row in dtTemp.Rows)
            {
                sbText.Append("," + row[_childTextName].ToString());
                sbValue.Append("," + row[_childValueName].ToString());
                StringBuilder sbSubText = new StringBuilder();
                // The whole child table is scanned once per top row, so the work grows with the
                // top-row count times the child-row count.
                foreach (DataRow subRow in _dtChild.Rows)
                {
                    if (subRow[_topValueColumnName].ToString() != _topValue
                        && subRow[_childLinkName].ToString() == topPrimaryVal
                        && subRow[_childParentName].ToString() == row[_childPrimaryColName].ToString()
                        )
                    {
                        sbSubText.Append("," + subRow[_childTextName].ToString());
                        sbValue.Append("," + subRow[_childValueName].ToString());
                    }
                }
                string subText = sbSubText.ToString();
                if (!string.IsNullOrEmpty(subText))
                {
                    subText = "(" + subText.Substring(1) + ")";
                    sbText.Append(subText);
                }
            }
            string text = sbText.ToString();
            string value = sbValue.ToString();
            // Both properties are written together, each without its leading comma, and only when
            // at least one top row was found.
            if (!string.IsNullOrEmpty(text))
            {
                Entity.SetProperty(_data, _primaryTextName, text.Substring(1));
                Entity.SetProperty(_data, _primaryValueName, value.Substring(1));
            }
        }

        /// <summary>
        /// 将子表汇总为一个层次关系，值为字母对字母的拼接形式
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="_list">主表对象列表</param>
        /// <param name="_dtChild">子表</param>
        /// <param name="_primaryColumnName">关联主属性</param>
        /// <param name="_primaryTextName">字表对象文字</param>
        /// <param name="_primaryValueName">字表对象值</param>
        /// <param name="_topValueColumnName">层次层识别字段名称</param>
        /// <param name="_topValue">层次层识别字段值</param>
        /// <param name="_childPrimaryColName">层次经识别字段名</param>
        /// <param name="_childLinkName">连接外键属性</param>
        /// <param name="_childTextName">字表文本字段名</param>
        /// <param name="_childValueName">字表值字段名</param>
        /// <param name="_childParentName">上层父键</param>
        public static void ConvertTabeToLevelSummary<T>(List<T> _list, DataTable _dtChild,
            string _primaryColumnName,
            string _primaryTextName,
            string _primaryValueName,
            string _topValueColumnName, string _topValue,
            string _childPrimaryColName, string _childLinkName, string _childTextName, string _childValueName, string _childParentName)
            where T : class, new()
        {
            // In this signature _childPrimaryColName comes before _childLinkName, the reverse of
            // the single-object overload. The call below passes them in the order that overload
            // expects.
            foreach (T data in _list)
            {
                ConvertTabeToLevelSummary<T>(data, _dtChild, _primaryColumnName, _primaryTextName, _primaryValueName, _topValueColumnName, _topValue, _childLinkName, _childPrimaryColName, _childTextName, _childValueName, _childParentName);
            }
        }

        /// <summary>
        /// 将表格按列分类组装存放到字典中
        /// </summary>
        /// <param name="_dt">表格</param>
        /// <param name="_groupFields">"多个属性按逗号分隔(第一个属性不能为空)"</param>
        /// <returns></returns>
        public static Dictionary<string, DataTable> CreateGroupDictionary(DataTable _dt, string _groupFields)
        {
            // Rows are grouped by the texts of the listed columns joined with "_", so values "A"
            // and "1" give the key "A_1". Each group gets its own schema clone, and its rows are
            // imported in the order they are met.
            Dictionary<string, DataTable> dictionary = new Dictionary<string, DataTable>();
            string[] fields = _groupFields.Split(',');
            foreach (DataRow row in _dt.Rows)
            {
                string key = "";
                foreach (string colName in fields)
                {
                    key += "_" + row[colName].ToString();
                }
                // Removes the "_" that precedes the first part.
                key = key.Substring(1);
                if (!dictionary.ContainsKey(key))
                {
                    DataTable newTable = _dt.Clone();
                    newTable.ImportRow(row);
                    dictionary.Add(key, newTable);
                }
                else
                {
                    dictionary[key].ImportRow(row);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// 创建接口类型的字典
        /// </summary>
        /// <param name="_dv">视图</param>
        /// <param name="_colName">属性名称</param>
        /// <returns></returns>
        public static Dictionary<int, DataRow> CreateDictionaryInt(DataView _dv, string _colName)
        {
            // Keys are taken in view order, so the view's sort and filter decide which row wins;
            // the first row for each key is kept. The cast needs a boxed Int32 cell, so any other
            // type or a DBNull cell throws InvalidCastException.
            Dictionary<int, DataRow> dictionary = new Dictionary<int, DataRow>();
            for (int index = 0; index < _dv.Count; index++)
            {
                DataRow row = _dv[index].Row;
                int key = (int)row[_colName];
                if (!dictionary.ContainsKey(key))
                {
                    dictionary.Add(key, row);
                }
            }
            // Forces a full garbage collection before returning, which adds cost to every call.
            GC.Collect();
            return dictionary;
        }

        /// <summary>
        /// 创建接口类型的字典
        /// </summary>
        /// <param name="_dv">视图</param>
        /// <param name="_colName">属性名称</param>
        /// <returns></returns>
        public static Dictionary<long, DataRow> CreateDictionaryLong(DataView _dv, string _colName)
        {
            // Same as the Int32 form, but the cell must hold a boxed Int64. An Int32 cell throws
            // InvalidCastException on the unboxing cast.
            Dictionary<long, DataRow> dictionary = new Dictionary<long, DataRow>();
            for (int index = 0; index < _dv.Count; index++)
            {
                DataRow row = _dv[index].Row;
                long key = (long)row[_colName];
                if (!dictionary.ContainsKey(key))
                {
                    dictionary.Add(key, row);
                }
            }
            GC.Collect();
            return dictionary;
        }

        /// <summary>
        /// 创建一个字典对象
        /// </summary>
        /// <param name="_dv">视图</param>
        /// <param name="_keyColumns">字典键的属性名称集，多个属性按逗号分隔</param>
        /// <returns></returns>
        public static Dictionary<string, DataRow> CreateDictionary(DataView _dv, string _keyColumns)
        {
            // Composite keys put "_" only between parts, so columns a,b with "x","y" give "x_y".
            // While the key is still empty, the next part is appended with no separator, so "" and
            // "y" give "y". The first row in view order wins for each key.
            Dictionary<string, DataRow> dictionary = new Dictionary<string, DataRow>();
            string[] cols = _keyColumns.Split(',');
            for (int i = 0; i < _dv.Count; i++)
            {
                DataRow row = _dv[i].Row;
                string key = "";
                foreach (string colName in cols)
                {
                    if (cols.Length == 1 || key == "")
                    {
                        key += row[colName].ToString();
                    }
                    else
                    {
                        key += "_" + row[colName].ToString();
                    }
                }
                if (!dictionary.ContainsKey(key))
                {
                    dictionary.Add(key, row);
                }
            }
            // A full collection is forced here as well, before the dictionary is returned.
            GC.Collect();
            return dictionary;
        }

        /// <summary>
        /// 连接关联表
        /// </summary>
        /// <typeparam name="P">主表的对象类型</typeparam>
        /// <typeparam name="C">子表的对象类型</typeparam>
        /// <param name="_dtPrimary">主表</param>
        /// <param name="_primaryMapping">与子表的映射关系</param>
        /// <param name="_primaryExcludeFields">子表排除属性， 多个属性按逗号分隔</param>
        /// <param name="_dtChild">子表</param>
        /// <param name="_childMapping">与主表的映射关系</param>
        /// <param name="_childExcludeFields">主表排除属性， 多个属性按逗号分隔</param>
        /// <param name="_joinId">子表中与主表关联的属性</param>
        /// <param name="_primaryId">主表中与子表关联的属性</param>
        /// <param name="_primaryPropertyName">主表中由子表映射的属性</param>
        /// <returns></returns>
        public static List<P> JoinTables<P, C>(DataTable _dtPrimary, string _primaryMapping, string _primaryExcludeFields,
            DataTable _dtChild, string _childMapping, string _childExcludeFields,
            string _joinId, string _primaryId, string _primaryPropertyName)
            where P : class, new()
            where C : class, new()
        {
            // Converts the primary rows first, and the mapping renames the primary table's
            // columns, so _primaryId must be the name after mapping. listPrimary[i] lines up with
            // Rows[i] because the conversion makes one object per row in the same order.
            List<P> listPrimary = ConvertTableToList<P>(_dtPrimary, _primaryMapping, _primaryExcludeFields);
            for (int i = 0; i < _dtPrimary.Rows.Count; i++)
            {
                DataRow rowPrimary = _dtPrimary.Rows[i];
                // The filter has the form joinId='value', with embedded single quotes doubled so a
                // value like O'Neil stays one string literal in the DataTable expression.
                string filter = string.Format("{0}='{1}'", _joinId, rowPrimary[_primaryId].ToString().Replace("'", "''"));
                DataRow[] rows = _dtChild.Select(filter);
                if (rows.Length == 0)
                {
                    // Parents with no children get an empty list, never null.
                    Entity.SetProperty(listPrimary[i], _primaryPropertyName, new List<C>());
                }
                else
                {
                    // Matching child rows go into a schema clone, so the child mapping renames the
                    // copy and not _dtChild.
                    DataTable tempTable = _dtChild.Clone();
                    for (int j = 0; j < rows.Length; j++)
                    {
                        tempTable.ImportRow(rows[j]);
                    }
                    List<C> childList = ConvertTableToList<C>(tempTable, _childMapping, _childExcludeFields);
                    Entity.SetProperty(listPrimary[i], _primaryPropertyName, childList);
                }
            }
            return listPrimary;
        }

        /// <summary>
        /// 连接关联表
        /// </summary>
        /// <typeparam name="P">主表的对象类型</typeparam>
        /// <typeparam name="C">子表的对象类型</typeparam>
        /// <param name="_primaryList">主表对象列表</param>
        /// <param name="_primaryPropertyName">主表中由子表映射的属性</param>
        /// <param name="_dtChild">子表</param>
        /// <param name="_childMapping">与主表的映射关系</param>
        /// <param name="_childExcludeFields">主表排除属性， 多个属性按逗号分隔</param>
        /// <param name="_primaryId">主表中与子表关联的属性</param>
        /// <param name="_joinId">子表中与主表关联的属性</param>
        /// <returns></returns>
        public static List<P> JoinListTable<P, C>(List<P> _primaryList, string _primaryPropertyName,
            DataTable _dtChild, string _childMapping, string _childExcludeFields,
            string _primaryId, string _joinId)
            where P : class, new()
            where C : class, new()
        {
            // Same join as above but keyed on a property of each existing object. A null key
            // property throws on ToString. The child table is scanned with Select once per parent.
            for (int i = 0; i < _primaryList.Count; i++)
            {
                P data = _primaryList[i];
                string filter = string.Format("{0}='{1}'", _joinId, Entity.GetProperty(data, _primaryId).ToString().Replace("'", "''"));
                DataRow[] rows = _dtChild.Select(filter);
                if (rows.Length == 0)
                {
                    Entity.SetProperty(data, _primaryPropertyName, new List<C>());
                }
                else
                {
                    DataTable tempTable = _dtChild.Clone();
                    for (int j = 0; j < rows.Length; j++)
                    {
                        tempTable.ImportRow(rows[j]);
                    }
                    List<C> childList = ConvertTableToList<C>(tempTable, _childMapping, _childExcludeFields);
                    // The objects in the caller's list are updated in place, and that same list is
                    // returned.
                    Entity.SetProperty(data, _primaryPropertyName, childList);
                }
            }
            return _primaryList;
        }

        /// <summary>
        /// 为列表填入默认值
        /// </summary>
        /// <typeparam name="T">列表类型</typeparam>
        /// <param name="_list">列表</param>
        /// <param name="_fieldName">主键名称</param>
        public static void SetListGuid<T>(List<T> _list, string _fieldName)
             where T : class, new()
        {
            // Each object gets its own new GUID written as 32 hex digits with the hyphens removed.
            foreach (T data in _list)
            {
                Entity.SetProperty(data, _fieldName, Guid.NewGuid().ToString().Replace("-", ""));
            }
        }

        /// <summary>
        /// 判断是否为空
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static bool IsEmpty(object _value)
        {
            // Counts as empty: null, DBNull, the text of Guid.Empty, and any value whose text is
            // blank after trimming, such as "  ".
            if (_value == null
                || (_value == DBNull.Value || _value.ToString() == "00000000-0000-0000-0000-000000000000")
                || _value.ToString().Trim() == "")
            {
                return true; ;
            }
            return false;
        }

        /// <summary>
        /// Add加载指定Datarow到本表中
        /// </summary>
        /// <param name="_dtTarget">目标数据表</param>
        /// <param name="_srcRow">要连接入的数据DataRow</param>
        public static void AddRow(DataTable _dtTarget, DataRow _srcRow)
        {
            // Copies values by column name. Source columns missing from the target are skipped,
            // and target-only columns keep their defaults. The new row is added after it is
            // filled.
            DataRow rowTarget = _dtTarget.NewRow();
            CopyRow(_srcRow, rowTarget);
            _dtTarget.Rows.Add(rowTarget);
        }

        /// <summary>
        /// 将数据表增加到本数据表后面
        /// </summary>
        /// <param name="_dtTarget">目标数据表</param>
        /// <param name="_dtSource">源数据表</param>
        public static void AddTable(DataTable _dtTarget, DataTable _dtSource)
        {
            // Appends every source row the same way, one filled NewRow per source row.
            foreach (DataRow row in _dtSource.Rows)
            {
                DataRow rowTarget = _dtTarget.NewRow();
                CopyRow(row, rowTarget);
                _dtTarget.Rows.Add(rowTarget);
            }
        }

        /// <summary>
        /// 复制一行，将源记录的值，赋到目标记录
        /// </summary>
        /// <param name="_srcRow">源DataRow</param>
        /// <param name="_targetRow">目标DataRow</param>
        public static void CopyRow(DataRow _srcRow, DataRow _targetRow)
        {
            // Columns[name] returns null when the target lacks the column, which is how missing
            // columns are skipped. A value the target column type cannot hold makes the assignment
            // throw.
            for (int jj = 0; jj < _srcRow.Table.Columns.Count; jj++)
            {
                if (_targetRow.Table.Columns[_srcRow.Table.Columns[jj].ColumnName] != null)
                {
                    _targetRow[_srcRow.Table.Columns[jj].ColumnName] = _srcRow[_srcRow.Table.Columns[jj].ColumnName];
                }
            }
        }

        /// <summary>
        /// 导入一个对象并允许增加没有的列名
        /// </summary>
        /// <param name="_dtTarget">目标数据表</param>
        /// <param name="_dtSrc">源数据表</param>
        /// <param name="_isDisableAutoIncrease">是否禁用自动增长，默认为不禁用</param>
        public static void ImportTable(DataTable _dtTarget, DataTable _dtSrc, bool _isDisableAutoIncrease = false)
        {
            // Before importing, the target's columns are widened: no length limit and nulls
            // allowed, so source rows with longer text or null cells are accepted. This change to
            // the target's schema stays after the method returns.
            foreach (DataColumn column in _dtTarget.Columns)
            {
                if (column.MaxLength > 0)
                {
                    column.MaxLength = -1;
                }
                if (column.AllowDBNull == false)
                {
                    column.AllowDBNull = true;
                }
            }
            foreach (DataRow row in _dtSrc.Rows)
            {
                // ImportRow keeps each source row's values and row state rather than marking the
                // row as newly added.
                _dtTarget.ImportRow(row);
            }
            // AutoIncrement is switched off only after the import, and only when
            // _isDisableAutoIncrease is set.
            foreach (DataColumn column in _dtTarget.Columns)
            {
                if (_isDisableAutoIncrease && column.AutoIncrement)
                {
                    column.AutoIncrement = false;
                }
            }
        }

        /// <summary>
        /// 获得不重复列的集合
        /// </summary>
        /// <param name="_dv"></param>
        /// <param name="_columnName"></param>
        /// <returns></returns>
        public static DataRow[] GetDistinctRows(DataView _dv, string _columnName)
        {
            // Rows are de-duplicated by the trimmed text of the column, and the first row in view
            // order wins. The result comes from enumerating the Hashtable, whose order is
            // unspecified, so it does not follow the view order.
            Hashtable HTable = new Hashtable();
            string temp = null;
            for (int jj = 0; jj < _dv.Count; jj++)
            {
                temp = _dv[jj].Row[_columnName].ToString().Trim();
                if (HTable.ContainsKey(temp) == false)
                {
                    HTable.Add(temp, _dv[jj].Row);
                }
            }
            DataRow[] mDataRows = new DataRow[HTable.Count];
            int intcount = 0;
            foreach (DataRow drow in HTable.Values)
            {
                mDataRows[intcount] = drow;
                intcount++;
            }
            return mDataRows;
        }

        /// <summary>
        /// 获得不重复列的属性值集合
        /// </summary>
        /// <param name="_dv"></param>
        /// <param name="_columnName"></param>
        /// <returns></returns>
        public static string[] GetDistinctValues(DataView _dv, string _columnName)
        {
            // De-duplicates by trimmed text but returns the untrimmed text of the winning row, so
            // " a" and "a" collapse into whichever came first. The output order follows Hashtable
            // enumeration and is unspecified.
            Hashtable HTable = new Hashtable();
            string temp = null;
            for (int jj = 0; jj < _dv.Count; jj++)
            {
                temp = _dv[jj].Row[_columnName].ToString().Trim();
                if (HTable.ContainsKey(temp) == false)
                {
                    HTable.Add(temp, _dv[jj].Row);
                }
            }
            string[] rt = new string[HTable.Count];
            int _intcount = 0;
            foreach (DataRow drow in HTable.Values)
            {
                rt[_intcount] = drow[_columnName].ToString();
                _intcount++;
            }
            return rt;
        }

        /// <summary>
        /// 检查视图中某一个字段的指定值是否存在，并可以排除指定序号行。
        /// </summary>
        /// <param name="_dv"></param>
        /// <param name="_columnName">字段名称</param>
        /// <param name="_searchValue">指定值</param>
        /// <param name="_noIncludeRowIndex">排除的序号行</param>
        /// <param name="_isCase">True:区分大小写。False:不区分大小写</param>
        /// <returns></returns>
        public static bool IsExistValue(DataView _dv, string _columnName, object _searchValue, int _noIncludeRowIndex, bool _isCase)
        {
            // Both sides are trimmed, and upper-cased with the current culture when _isCase is
            // false. _noIncludeRowIndex is a position in the view, not in Rows; -1 checks every
            // row. DBNull cells read as "", so an empty search value matches them. A null
            // _searchValue throws.
            string searchValue = _searchValue.ToString().Trim();

            if (_isCase == false) searchValue = searchValue.ToUpper();
            string temp = null;
            for (int jj = 0; jj < _dv.Count; jj++)
            {
                if (_isCase)
                {
                    temp = _dv[jj][_columnName].ToString().Trim();
                }
                else
                {
                    temp = _dv[jj][_columnName].ToString().Trim().ToUpper();
                }

                if (temp == searchValue && jj != _noIncludeRowIndex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 设置行状态
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_customRowStatus">自定义状态</param>
        public static void SetRowCustomStatus(DataRow _row, CustomRowStatus _customRowStatus)
        {
            // The status is kept as text in RowError. Any non-empty RowError makes the row report
            // HasErrors. Enum values without a case here leave RowError unchanged.
            switch (_customRowStatus)
            {
                case CustomRowStatus.Insert:
                    _row.RowError = "Insert";
                    break;
                case CustomRowStatus.Update:
                    _row.RowError = "Update";
                    break;
                case CustomRowStatus.Delete:
                    _row.RowError = "Delete";
                    break;
            }
        }

        /// <summary>
        /// 设置行的自定义数据
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <param name="_data">数据</param>
        public static void SetRowCustomData(DataRow _row, object _data)
        {
            // Looks up a field named "_element" on the row's runtime type by reflection, including
            // non-public fields, and stores _data there. If the type has no such field, GetField
            // returns null and the SetValue line throws NullReferenceException.
            Type type = _row.GetType();
            System.Reflection.BindingFlags binding = System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.GetField
            | System.Reflection.BindingFlags.GetProperty;

            System.Reflection.FieldInfo field = type.GetField("_element", binding);
            field.SetValue(_row, _data);
        }

        /// <summary>
        /// 获取行的自定义数据
        /// </summary>
        /// <param name="_row">数据行</param>
        /// <returns></returns>
        public static object GetRowCustomData(DataRow _row)
        {
            // Reads back the same "_element" field that SetRowCustomData writes, and throws
            // NullReferenceException when the field does not exist.
            Type type = _row.GetType();
            System.Reflection.BindingFlags binding = System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.GetField
            | System.Reflection.BindingFlags.GetProperty;

            System.Reflection.FieldInfo field = type.GetField("_element", binding);
            return field.GetValue(_row);
        }

        /// <summary>
        /// 移除数据表中一些指定的列，可以包含模糊的列名
        /// </summary>
        /// <param name="_dt">数据表</param>
        /// <param name="_exFields">排除属性，多个属性按逗号分隔</param>
        /// <param name="_exLikeFields">包含模糊的属性名称，多个属性按逗号分隔</param>
        public static void RemoveColumns(DataTable _dt, string _exFields, string _exLikeFields = null)
        {
            // Exact names are removed only when present, so unknown names are ignored.
            if (!string.IsNullOrEmpty(_exFields))
            {
                string[] arr = _exFields.Split(',');
                foreach (string field in arr)
                {
                    if (_dt.Columns.Contains(field))
                    {
                        _dt.Columns.Remove(field);
                    }
                }
            }
            if (!string.IsNullOrEmpty(_exLikeFields))
            {
                string[] arr = _exLikeFields.Split(',');
                foreach (string field in arr)
                {
                    for (int i = 0; i < _dt.Columns.Count; i++)
                    {
                        // Any column whose name contains the piece is removed, for example "_tmp"
                        // removes both a_tmp and c_tmp. An empty piece matches every column,
                        // because IndexOf of an empty string returns 0.
                        if (_dt.Columns[i].ColumnName.IndexOf(field) >= 0)
                        {
                            _dt.Columns.RemoveAt(i);
                            // Steps back one position, because removal shifts the next column down
                            // into the current index.
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按要求排序
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_groupFields">分组属性，多个属性按逗号分隔</param>
        /// <param name="_sortFieldName">排序属性</param>
        /// <param name="_orderModeByFieldName">排序的方式以字段控制，升降序.偶数为升序</param>
        /// <param name="_isOddOnAsc">奇数是否升序：为true则偶数降序</param>
        /// <param name="_tailOrderBy">附加的排序方法</param>
        /// <returns></returns>
        public static DataTable SortSetpLine(DataTable _dt, string _groupFields, string _sortFieldName, string _orderModeByFieldName, bool _isOddOnAsc, string _tailOrderBy)
        {
            // Groups the rows with CreateGroupDictionary and sorts each group on its own. The
            // groups are appended in dictionary enumeration order into a schema clone, so the
            // caller's table is not changed. A group is never empty, so dv[0] always exists.
            Dictionary<string, DataTable> dict = CreateGroupDictionary(_dt, _groupFields);
            DataTable dtResult = _dt.Clone();
            foreach (string key in dict.Keys)
            {
                DataView dv = dict[key].DefaultView;
                // The direction comes from the first row of each group. With _isOddOnAsc true, 3
                // gives ASC and 4 gives DESC. With it false, 3 gives DESC and 4 gives ASC. A
                // non-integer value throws from int.Parse.
                string orderMode = (int.Parse(dv[0].Row[_orderModeByFieldName].ToString()) % 2 == 1) == _isOddOnAsc ? "ASC" : "DESC";
                string orderBy = _sortFieldName + " " + orderMode;
                if (!string.IsNullOrEmpty(_tailOrderBy))
                {
                    orderBy += "," + _tailOrderBy;
                }
                // Setting Sort reorders the group's default view. _tailOrderBy is appended as
                // further sort keys, such as "Name ASC".
                dv.Sort = orderBy;
                for (int j = 0; j < dv.Count; j++)
                {
                    dtResult.ImportRow(dv[j].Row);
                }
            }
            return dtResult;
        }

        /// <summary>
        /// 修改列名
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_asMapping"></param>
        /// <param name="_trimColumns"></param>
        /// <param name="_isMapping"></param>
        /// <param name="_isToLower"></param>
        /// <returns></returns>
        private static Dictionary<string, string> MappingColumns(DataTable _dt, string _asMapping, string _trimColumns, bool _isMapping, bool _isToLower)
        {
            // Line breaks are removed so a mapping can span several lines. Each comma item is
            // trimmed and split on single spaces; its first part is the source column and its last
            // part is the new name, so "a AS b" and "a  b" both rename a to b, and a bare "a" maps
            // a to itself.
            _asMapping = _asMapping.Replace("\r\n", "");
            string[] mps = _asMapping.Split(',');
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (string item in mps)
            {
                string tn, an;
                string[] sp = new string[] { " " };
                string[] arr = item.Trim().Split(sp, StringSplitOptions.None);
                tn = arr[0].Trim();
                an = arr[arr.Length - 1];
                // Only items whose source column exists are processed. A new name that is already
                // another column makes the rename throw DuplicateNameException, and a repeated new
                // name makes Dictionary.Add throw ArgumentException.
                if (_dt.Columns.Contains(tn))
                {
                    if (_isMapping)
                        _dt.Columns[tn].ColumnName = an;
                    if (_isToLower)
                    {
                        // The lowercased form lets ConvertRowToData find a source column from a
                        // property name in any case.
                        dict.Add(an.ToLower(), tn.ToLower());
                    }
                    else
                    {
                        dict.Add(an, tn);
                    }
                }
            }
            if (!string.IsNullOrEmpty(_trimColumns))
            {
                // Trimming runs after renaming, so _trimColumns uses the new names.
                RemoveSpaces(_dt, _trimColumns);
            }
            return dict;
        }

        /// <summary>
        /// 将表中的行转换为数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_row"></param>
        /// <param name="_data"></param>
        /// <param name="_mapping"></param>
        /// <param name="_exFields"></param>
        /// <param name="_collapseList"></param>
        /// <param name="_fields"></param>
        /// <param name="_isMapping"></param>
        /// <returns></returns>
        private static T ConvertRowToData<T>(
            DataRow _row,
            T _data,
            string _mapping,
            string[] _exFields,
            List<CollapseData> _collapseList,
            PropertyInfo[] _fields,
            bool _isMapping)
            where T : class, new()
        {
            // A null row returns null before any object is created. Tabs in the mapping are turned
            // into spaces, so "a\tb" maps a to b.
            if (_row == null)
                return default(T);

            if (_mapping != null)
                _mapping = _mapping.Replace("\t", " ");

            if (_data == null)
                _data = new T();
            DataTable table = _row.Table;
            Dictionary<string, string> mappingList = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(_mapping))
            {
                // With _isMapping true the table's columns are renamed and properties match the
                // new names directly. With it false, as in nested collapse calls, the columns stay
                // as they are and mappingList turns a lowercased property name into its source
                // column name.
                mappingList = MappingColumns(table, _mapping, null, _isMapping, true);
            }
            if (_fields == null)
            {
                // typeof(T) is used only when no property list is passed. The nested call passes
                // the target type's properties because T is object there.
                _fields = typeof(T).GetProperties();
            }
            foreach (PropertyInfo field in _fields)
            {
                // Read-only properties are skipped, so computed getters are never assigned.
                if (field.CanWrite == false)
                    continue;
                string fieldName = field.Name;
                string fieldNameLow = fieldName.ToLower();
                string columnName = fieldName;
                if (!_isMapping && mappingList.ContainsKey(fieldNameLow))
                {
                    // Used only when the columns were not renamed. The lowercased source name
                    // still finds its column because name lookup falls back to case-insensitive
                    // matching.
                    columnName = mappingList[fieldNameLow];
                }
                bool isEx = Tool.ArrayExistValue(_exFields, fieldName, true);
                // A property listed in the collapse list is filled even when no column carries its
                // name, since its value comes from several columns of the same row.
                CollapseData collapseData = GetCollapseData(fieldName, _collapseList);
                // 如果发生列名与属性名不一致的情况，则由mapping里的列名列表转换
                if ((table.Columns.Contains(columnName) && _row[columnName] != DBNull.Value && isEx == false) || collapseData != null)
                {
                    try
                    {
                        string fieldFullName = field.PropertyType.FullName.ToLower();
                        string fieldTypeName = field.PropertyType.Name.ToLower();
                        // val is null only when the column is missing, which can happen only for a
                        // collapsed property.
                        object val = _row.Table.Columns.Contains(columnName) ? _row[columnName] : null;
                        if (collapseData != null)
                        {
                            // When EmptyField is set and that cell is DBNull or equals EmptyValue,
                            // the nested object is not created and the property keeps its value;
                            // continue moves on to the next property. EmptyField must name a
                            // column, or the row indexer throws.
                            if (!string.IsNullOrEmpty(collapseData.EmptyField) &&
                                (((_row[collapseData.EmptyField] == DBNull.Value || _row[collapseData.EmptyField].ToString() == collapseData.EmptyValue)))
                                )
                            {
                                continue;
                            }
                            MappingData mdata = GetChildMapping(_row, collapseData);
                            // 如果是动态的类型
                            object subdata = Assemble.CreateInstance(mdata == null ? field.PropertyType : mdata.PropertyType);
                            // A mapping chosen per row through MappingOptionField takes the place
                            // of the collapse entry's own Mapping and property type.
                            string mapping = mdata != null ? mdata.Mapping : collapseData.Mapping;
                            Type type = mdata == null ? field.PropertyType : mdata.PropertyType;
                            // The nested call passes _isMapping false, so its mapping is only
                            // looked up and never renames the shared table's columns. Renaming
                            // there would change what the parent object and the other rows read.
                            ConvertRowToData<object>(_row, subdata, mapping, null, collapseData.CollapseList, type.GetProperties(), false);
                            field.SetValue(_data, subdata, null);
                        }
                        else if (fieldTypeName == "string")
                        {
                            // A DateTime column read into a string property is parsed back from
                            // its text with DateTime.Parse and rewritten as yyyy/MM/dd HH:mm:ss.
                            // Any other column becomes its plain ToString text.
                            if (table.Columns[columnName].DataType.Name == "DateTime")
                                field.SetValue(_data, DateTime.Parse(val.ToString()).ToString("yyyy/MM/dd HH:mm:ss"), null);
                            else
                                field.SetValue(_data, val.ToString(), null);
                        }
                        else if (fieldTypeName == "int32")
                        {
                            if (val != DBNull.Value && val.ToString() != "")
                            {
                                // Text after the first "." is dropped before conversion, so "12.7"
                                // becomes 12 and "-3.9" becomes -3; there is no rounding.
                                string[] vs = val.ToString().Split('.');
                                field.SetValue(_data, Convert.ToInt32(vs[0]), null);
                            }
                        }
                        else if (fieldTypeName == "int64")
                        {
                            if (val != DBNull.Value && val.ToString() != "")
                            {
                                string[] vs = val.ToString().Split('.');
                                // Same truncation as the Int32 case, converted with
                                // Convert.ToInt64.
                                field.SetValue(_data, Convert.ToInt64(vs[0]), null);
                            }
                        }
                        else if (fieldTypeName == "decimal")
                        {
                            // Converted from the cell's text with the current culture.
                            if (val != DBNull.Value && val.ToString() != "")
                                field.SetValue(_data, Convert.ToDecimal(val.ToString()), null);
                        }
                        else if (fieldTypeName == "single" && val.ToString() != "")
                        {
                            if (val != DBNull.Value)
                                field.SetValue(_data, Convert.ToSingle(val.ToString()), null);
                        }
                        else if (fieldTypeName == "double" && val.ToString() != "")
                        {
                            if (val != DBNull.Value)
                                field.SetValue(_data, Convert.ToDouble(val.ToString()), null);
                        }
                        else if (fieldTypeName == "boolean")
                        {
                            if (val != DBNull.Value)
                            {
                                // Only "1" and "true", in any case, become true; any other text
                                // becomes false.
                                if (val.ToString().ToLower() == "1" || val.ToString().ToLower() == "true")
                                    field.SetValue(_data, true, null);
                                else
                                    field.SetValue(_data, false, null);
                            }
                            else
                            {
                                field.SetValue(_data, false, null);
                            }
                        }
                        else if (fieldTypeName == "char")
                        {
                            // The text must be exactly one character, or Char.Parse throws
                            // FormatException.
                            field.SetValue(_data, Char.Parse(val.ToString()), null);
                        }
                        else if (field.PropertyType.IsEnum)
                        {
                            // Enum.Parse accepts a member name, case-sensitively, or numeric text
                            // such as "2".
                            field.SetValue(_data, Enum.Parse(field.PropertyType, val.ToString()), null);
                        }
                        else if (fieldTypeName == "byte[]")
                        {
                            // Byte arrays are assigned as stored, with no conversion.
                            field.SetValue(_data, val, null);
                        }
                        else if (field.PropertyType.Name.ToLower().IndexOf("list") > 0
                            && field.PropertyType.Namespace == "System")
                        {
                            field.SetValue(_data, val, null);
                        }
                        else if (field.PropertyType == typeof(int?))
                        {
                            // Nullable numbers are parsed from text with the current culture;
                            // empty text leaves the property unset.
                            if (val != null && val.ToString() != "")
                                field.SetValue(_data, int.Parse(val.ToString()), null);
                        }
                        else if (field.PropertyType == typeof(long?))
                        {
                            if (val != null && val.ToString() != "")
                                field.SetValue(_data, long.Parse(val.ToString()), null);
                        }
                        else if (field.PropertyType == typeof(decimal?))
                        {
                            if (val != null && val.ToString() != "")
                                field.SetValue(_data, decimal.Parse(val.ToString()), null);
                        }
                        else if (field.PropertyType == typeof(double?))
                        {
                            if (val != null && val.ToString() != "")
                                field.SetValue(_data, double.Parse(val.ToString()), null);
                        }
                        else if (!field.PropertyType.IsClass && !field.PropertyType.IsGenericType)
                        {
                            // Any other value type is assigned as the raw cell value. Reflection
                            // does not convert, so the boxed type must fit the property, for
                            // example a Guid cell for a Guid property; an Int32 cell for an Int64
                            // property throws.
                            field.SetValue(_data, val, null);
                        }
                        else if (field.PropertyType.IsClass && IsJson(val))
                        {
                            ScriptData sd = new ScriptData(val.ToString());
                            object subdata = sd.GetObject(field.PropertyType, false);
                            field.SetValue(_data, subdata, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure is rethrown as a plain Exception whose message holds the
                        // property name and the raw cell text, or the column name when the column
                        // is missing, plus the innermost available error message. The original
                        // exception is not kept as the inner exception.
                        string message = null;
                        if (_row.Table.Columns.Contains(columnName))
                        {
                            message = "错误提示:[" + field.Name + "]转换失败\r\n转换值是:" + _row[columnName].ToString() + "\r\n详细信息:" + (ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                        }
                        else
                        {
                            message = "错误提示:[" + field.Name + "]转换失败\r\n转换值是:" + columnName + "\r\n详细信息:" + (ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                        }
                        throw new Exception(message, new Exception(message));
                    }
                }
            }
            return _data;
        }

        /// <summary>
        /// 判定是否式JSON数据
        /// </summary>
        /// <param name="_oval"></param>
        /// <returns></returns>
        private static bool IsJson(object _oval)
        {
            // Checks shape only, without parsing: more than five characters, a leading "{" and
            // trailing "}", and a ":" after index 1. So "{a:1}" at five characters is rejected,
            // while {"a":1} is accepted.
            if (_oval == null) return false;
            string oval = _oval.ToString();
            if (oval.Length <= 5) return false;
            if (oval.Substring(0, 1) != "{" || oval.Substring(oval.Length - 1, 1) != "}")
                return false;
            if (oval.IndexOf(":") <= 1) return false;
            return true;
        }

        /// <summary>
        /// 将数据对象转换为表行
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_data"></param>
        /// <param name="_row"></param>
        /// <param name="_mapping"></param>
        /// <param name="_excludeProperties"></param>
        /// <param name="_collapseList"></param>
        /// <param name="_dt"></param>
        /// <param name="_fields"></param>
        /// <returns></returns>
        private static DataRow ConvertDataToRow<T>(T _data,
            DataRow _row,
            string _mapping,
            string _excludeProperties,
            List<CollapseData> _collapseList,
            DataTable _dt,
            PropertyInfo[] _fields)
            where T : class, new()
        {
            // Defaults the property list and builds a table from it when none is given. A row is
            // created and added to the table before it is filled, so it sits in the table with
            // null cells until the loop below writes them.
            if (_fields == null)
            {
                _fields = typeof(T).GetProperties();
            }
            if (_dt == null)
                _dt = CreateTable(_fields, _collapseList);
            if (_row == null)
            {
                _row = _dt.NewRow();
                _dt.Rows.Add(_row);
            }
            foreach (PropertyInfo field in _fields)
            {
                CollapseData collapseData = GetCollapseData(field.Name, _collapseList);
                if (collapseData == null)
                {
                    // Only properties with a matching column are written, and a null property
                    // value is stored as DBNull.
                    if (_dt.Columns.Contains(field.Name))
                    {
                        _row[field.Name] = field.GetValue(_data, null) ?? DBNull.Value;
                    }
                }
                else
                {
                    // A collapsed property's nested object is spread into columns named after the
                    // properties of collapseData.PropertyType. A null nested object leaves those
                    // cells as they were.
                    PropertyInfo[] subfields = collapseData.PropertyType.GetProperties();
                    object subdata = Entity.GetProperty(_data, field.Name);
                    if (subdata != null)
                    {
                        foreach (PropertyInfo subfield in subfields)
                        {
                            if (_dt.Columns.Contains(subfield.Name))
                            {
                                _row[subfield.Name] = subfield.GetValue(subdata, null) ?? DBNull.Value;
                            }
                        }
                    }
                }
            }
            // Exclusion and mapping run on the whole table on every call. The list converters pass
            // nulls so this runs once after all rows instead of once per row.
            if (!string.IsNullOrEmpty(_excludeProperties) || !string.IsNullOrEmpty(_mapping))
                RemoveColumnAndMapping(_dt, _excludeProperties, _mapping);
            return _row;
        }

        /// <summary>
        /// 列名排除与映射
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_exFields"></param>
        /// <param name="_mapping"></param>
        private static void RemoveColumnAndMapping(DataTable _dt, string _exFields, string _mapping)
        {
            // Removes excluded columns before renaming, so exclusions use the original names, and
            // mapping items for removed columns are skipped because MappingColumns ignores missing
            // source columns.
            if (_dt == null)
                return;
            if (!string.IsNullOrEmpty(_exFields))
            {
                string[] arr = _exFields.Split(',');
                foreach (string field in arr)
                {
                    if (_dt.Columns.Contains(field))
                    {
                        _dt.Columns.Remove(field);
                    }
                }
            }
            if (!string.IsNullOrEmpty(_mapping))
            {
                MappingColumns(_dt, _mapping);
            }
        }

        /// <summary>
        /// 取折叠数据对象
        /// </summary>
        /// <param name="_propertyName"></param>
        /// <param name="_list"></param>
        /// <returns></returns>
        private static CollapseData GetCollapseData(string _propertyName, List<CollapseData> _list)
        {
            // Returns the first entry whose PropertyName equals the property name after
            // lowercasing both, and null when the list is null or nothing matches.
            if (_list != null)
            {
                foreach (CollapseData data in _list)
                {
                    if (data.PropertyName.ToLower().Equals(_propertyName.ToLower()))
                        return data;
                }
            }
            return null;
        }

        /// <summary>
        /// 创建表格数据结构
        /// </summary>
        /// <param name="_fields"></param>
        /// <param name="_collapseList"></param>
        /// <returns></returns>
        private static DataTable CreateTable(PropertyInfo[] _fields, List<CollapseData> _collapseList)
        {
            // Top-level properties get a column only when they are not collapsed, their type is in
            // the System namespace (string, int, DateTime, Guid, byte[] and Nullable<T> all are),
            // and the type name does not start with "list". Nullable<T> is unwrapped because
            // DataColumn does not accept Nullable types.
            DataTable dt = new DataTable();
            foreach (PropertyInfo field in _fields)
            {
                CollapseData collapseData = GetCollapseData(field.Name, _collapseList);
                if (collapseData == null && field.PropertyType.Namespace == "System"
                    && field.PropertyType.Name.ToLower().IndexOf("list") != 0)
                {
                    dt.Columns.Add(new DataColumn(field.Name, Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType));
                }
            }
            if (_collapseList != null)
            {
                // Collapsed entries add no column for themselves; their nested type's properties
                // become columns instead. A non-empty Fields list restricts which of those are
                // added. A name already present makes Columns.Add throw DuplicateNameException.
                foreach (CollapseData collapseData in _collapseList)
                {
                    PropertyInfo[] subfields = collapseData.PropertyType.GetProperties();
                    foreach (PropertyInfo subfield in subfields)
                    {
                        if (!string.IsNullOrEmpty(collapseData.Fields) &&
                            Tool.ArrayExistValue(collapseData.Fields.Split(m_sp), subfield.Name, true) == false)
                            continue;
                        if (subfield.PropertyType.Namespace == "System"
                            && subfield.PropertyType.Name.ToLower().IndexOf("list") != 0)
                            dt.Columns.Add(new DataColumn(subfield.Name, Nullable.GetUnderlyingType(subfield.PropertyType) ?? subfield.PropertyType));
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 拆分出的串数组
        /// </summary>
        /// <param name="_strs"></param>
        /// <returns></returns>
        private static string[] GetSplitArr(string _strs)
        {
            // Null or empty input gives null rather than an empty array. Otherwise the text is
            // split on commas without trimming.
            string[] exFields = null;
            if (!string.IsNullOrEmpty(_strs))
                exFields = _strs.Split(',');
            return exFields;
        }

        /// <summary>
        /// 取子表的连接方式
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_collapseData"></param>
        /// <returns></returns>
        private static MappingData GetChildMapping(DataRow _row, CollapseData _collapseData)
        {
            // A fixed Mapping on the collapse entry takes precedence, so null is returned and the
            // caller uses that Mapping and the property's own type.
            if (!string.IsNullOrEmpty(_collapseData.Mapping))
            {
                return null;
            }
            string optionField = _collapseData.MappingOptionField;
            if (!string.IsNullOrEmpty(optionField) &&
                _row.Table.Columns.Contains(optionField) &&
                _row[optionField] != DBNull.Value &&
                _collapseData.MappingList != null)
            {
                // The option cell's trimmed text is the lookup key, so a cell " 2 " selects the
                // entry keyed "2". Null is returned when the option column is missing, the cell is
                // DBNull, there is no list, or the key is absent.
                string irow = _row[optionField].ToString().Trim();
                if (_collapseData.MappingList.ContainsKey(irow))
                {
                    return _collapseData.MappingList[irow];
                }
            }
            return null;
        }



    }

}
