/*
 * Pivots a DataTable. Rows that share the fixed-column values become one output row, and each
 * distinct header value becomes one string column per value column, named value column + "§§" +
 * header value. ConvertToCrossTable first builds the empty structure with CreateCrossTableStruct
 * and then fills it with FillCrossTableData, so the fill step depends on that naming scheme and on
 * the fixed columns coming first. Cells are found with DataTable.Select filters built from the
 * fixed values and the header value, and several matching source values are joined with commas.
 * GetSourceRowForCrossCell rebuilds the same filter for one cell of a cross table that is already
 * built.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace Microsoft.Common
{
    /// <summary>
    /// 交叉表转化器参数
    /// </summary>
    internal class CrossTableConvertorParameters
    {
        /// <summary>
        /// 带转化的数据源
        /// </summary>
        public DataTable SourceTable { get; set; }
        /// <summary>
        /// 固定列字段
        /// </summary>
        public string[] FixColumnNames { get; set; }
        /// <summary>
        /// 交叉列字段
        /// </summary>
        public string CrossHeaderColumnName { get; set; }
        /// <summary>
        /// 交叉值字段
        /// </summary>
        public string[] CrossValueColumnNames { get; set; }
        /// <summary>
        /// 交叉表表名
        /// </summary>
        public string CrossTableName { get; set; }
    }
    /// <summary>
    /// 交叉表 转化器
    /// </summary>
    internal class CrossTableConvertorProcessor
    {
        /// <summary>
        /// 根据参数，生成交叉表
        /// </summary>
        /// <param name="_params"></param>
        /// <returns></returns>
        public static DataTable ConvertToCrossTable(CrossTableConvertorParameters _params)
        {
            // The structure must come first, because the fill step reads each cross column's name
            // to learn which header value and value column it stands for.
            DataTable _crossTable = CreateCrossTableStruct(_params);
            FillCrossTableData(_params, _crossTable);
            return _crossTable;
        }

        /// <summary>
        /// 获取数据源中，源行记录
        /// </summary>
        /// <param name="_params"></param>
        /// <param name="_crossRow"></param>
        /// <param name="_crossHeaderColValue"></param>
        /// <returns></returns>
        public static DataRow[] GetSourceRowForCrossCell(CrossTableConvertorParameters _params, System.Data.DataRow _crossRow, string _crossHeaderColValue)
        {
            // _crossHeaderColValue is a cross-table column name such as "Amount§§Jan"; a name that
            // is not in the cross table yields null without running any Select.
            if (!_crossRow.Table.Columns.Contains(_crossHeaderColValue))
            {
                return null;
            }
            //取得交叉值
            string _headerValue = _crossRow[_crossHeaderColValue].ToString();
            //根据交叉值，获取对应的原始值（Select _params.FixColumnNames,_params.CrossValueColumnNames From _params.SourceTable Where _params.CrossHeaderColumnName=交叉值）
            string[] _fixColumnNames = _params.FixColumnNames;
            StringBuilder _strSql = new StringBuilder();
            // Adds " and Col='value'" for each fixed column, doubling single quotes so the value
            // stays inside the filter literal; for example Name O'Neil gives " and
            // Name='O''Neil'".
            for (int _i = 0; _i < _fixColumnNames.Length; _i++)
            {
                _strSql.Append(string.Format(" and {0}='{1}'", _fixColumnNames[_i], _crossRow[_fixColumnNames[_i]].ToString().Replace("'", "''")));
            }
            // Substring(5) drops the leading " and " (five characters); with no fixed columns the
            // string is empty and this call throws.
            string _strWhere = _strSql.ToString().Substring(5);
            string[] _spResult = new string[] { "§§" };
            string[] _ary = _crossHeaderColValue.Split(_spResult, StringSplitOptions.None);
            string strWhere_01 = _strWhere;
            // Only a name containing "§§" adds the header condition; a fixed-column name splits
            // into one part, so the rows matching the fixed values alone are returned.
            if (_ary.Length > 1)
            {
                strWhere_01 = strWhere_01 + string.Format(" and {0} = '{1}'", _params.CrossHeaderColumnName, _ary[1].Replace("'", "''"));
            }
            DataRow[] _rows = _params.SourceTable.Select(strWhere_01);
            if (_rows.Length == 0)
            {
                // When no source row matches, the result is null rather than an empty array, so
                // callers test for null.
                return null;
            }
            return _rows;
        }

        /// <summary>
        /// 创建交叉表结构
        /// </summary>
        /// <param name="_params"></param>
        private static DataTable CreateCrossTableStruct(CrossTableConvertorParameters _params)
        {
            // When no name is given, the result is named after the source table plus "Cross".
            string _tableName = string.IsNullOrEmpty(_params.CrossTableName) ? _params.SourceTable.TableName + "Cross" : _params.CrossTableName;
            DataTable _crossTable = new DataTable(_tableName);
            string[] _fixColumnNames = _params.FixColumnNames;
            DataTable _sourceTable = _params.SourceTable;
            foreach (string _colName in _fixColumnNames)
            {//创建固定列结构
                // The Contains check skips repeated fixed names, so each fixed column appears once
                // and keeps its source data type.
                if (!_crossTable.Columns.Contains(_colName))
                {
                    DataColumn _dc = new DataColumn(_colName, _sourceTable.Columns[_colName].DataType);
                    _crossTable.Columns.Add(_dc);
                }
            }
            //获取交叉头字段
            string _crossHeaderColumnName = _params.CrossHeaderColumnName;
            //获取交叉值列字段
            string[] _crossValueColumnNames = _params.CrossValueColumnNames;
            // Column order follows first appearance in the source rows: for headers Jan then Feb
            // and value columns Amount and Qty, this adds Amount§§Jan, Qty§§Jan, Amount§§Feb,
            // Qty§§Feb. Both branches add a string column, because filled cells hold comma-joined
            // text.
            foreach (DataRow _row in _sourceTable.Rows)
            {//创建交叉列值列的结构
                foreach (string _cvc in _crossValueColumnNames)
                {
                    string _colName = _cvc + "§§" + _row[_crossHeaderColumnName].ToString();
                    if (!_crossTable.Columns.Contains(_colName))
                    {
                        if (_sourceTable.Columns[_cvc] != null)
                        {
                            DataColumn _dc = new DataColumn(_colName, typeof(string));
                            _crossTable.Columns.Add(_dc);
                        }
                        else
                        {
                            DataColumn _dc = new DataColumn(_colName, typeof(string));
                            _crossTable.Columns.Add(_dc);
                        }
                    }
                }
            }
            return _crossTable;
        }

        /// <summary>
        /// 填充交叉数据
        /// </summary>
        /// <param name="_params"></param>
        private static void FillCrossTableData(CrossTableConvertorParameters _params, DataTable _dtCross)
        {
            DataTable _dt = _params.SourceTable;
            string[] _fixColumnNames = _params.FixColumnNames;
            //构造行基本定义
            bool _isNewRow = true;
            // Only adjacent rows merge. A new cross row starts whenever any fixed value differs
            // from the previous source row, so the source must be ordered by the fixed columns or
            // one key appears in several cross rows.
            for (int _i = 0; _i < _dt.Rows.Count; _i++)
            {
                DataRow _srcRow = _dt.Rows[_i];
                if (_i > 0)
                {
                    DataRow _tempRow = _dt.Rows[_i - 1];
                    foreach (string _colName in _fixColumnNames)
                    {
                        if (_srcRow[_colName].ToString() != _tempRow[_colName].ToString())
                        {
                            _isNewRow = true;
                            break;
                        }
                    }
                }
                if (_isNewRow)
                {
                    DataRow _newRow = _dtCross.NewRow();
                    foreach (string _colName in _fixColumnNames)
                    {
                        _newRow[_colName] = _srcRow[_colName];
                    }
                    _dtCross.Rows.Add(_newRow);
                }
                _isNewRow = false;
            }
            //填充交叉列的数据
            foreach (DataRow _crossRow in _dtCross.Rows)
            {
                StringBuilder _strSql = new StringBuilder();
                for (int _i = 0; _i < _fixColumnNames.Length; _i++)
                {
                    _strSql.Append(string.Format(" and {0}='{1}'", _fixColumnNames[_i], _crossRow[_fixColumnNames[_i]].ToString().Replace("'", "''")));
                }
                string _strWhere = _strSql.ToString().Substring(5);
                //开始交叉列的列循环
                for (int _i = _fixColumnNames.Distinct().Count(); _i < _dtCross.Columns.Count; _i++)
                {
                    string[] _sp = new string[] { "§§" };
                    string[] _spResult = _dtCross.Columns[_i].ColumnName.Split(_sp, StringSplitOptions.None);
                    string _columnName = _dtCross.Columns[_i].ColumnName;
                    // Column "Amount§§Jan" splits into value column Amount and header value Jan,
                    // and the header value is matched against CrossHeaderColumnName.
                    string _srcColVal = _spResult[1];
                    string _valueColumnName = _spResult[0];
                    string strWhere_02 = _strWhere;
                    strWhere_02 = strWhere_02 + string.Format(" and {0} = '{1}'", _params.CrossHeaderColumnName, _srcColVal.Replace("'", "''"));
                    DataRow[] _rows = _dt.Select(strWhere_02);
                    if (_rows.Length == 0)
                    {
                        // When no source row has this key and header, the cell is left as DBNull.
                        _crossRow[_columnName] = System.DBNull.Value;
                    }
                    else if (_dt.Columns.Contains(_valueColumnName))
                    {
                        string _str = "";
                        foreach (DataRow _row1 in _rows)
                        {
                            // Each match adds "," plus its value, with DBNull giving an empty
                            // piece; rows Tom/Jan/5 and Tom/Jan/3 give ",5,3", which becomes "5,3"
                            // once the leading comma is cut.
                            _str = _str + "," + (_row1[_valueColumnName] != System.DBNull.Value ? _row1[_valueColumnName].ToString() : "");
                        }
                        if (!string.IsNullOrEmpty(_str))
                        {
                            _str = _str.Substring(1);
                        }
                        _crossRow[_columnName] = _str;
                    }
                }
            }
        }
    }
}
