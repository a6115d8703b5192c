/*
 * Collects filter conditions as Parms entries and turns them into SQL condition text in one of two
 * ways. Each Add overload appends one entry. The list is then read in insertion order by either
 * GetFilterSentence or GetWhereSentence. GetFilterSentence writes the values into the text as
 * literals. GetWhereSentence writes @-named placeholders and fills SqlParms with one SqlParameter
 * per entry. Both builders use the same operator mapping, and both join entries with And or Or
 * taken from each entry after the first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 参数列表
    /// </summary>
    public class ListParams
    {
        #region 声明变量
        /// <summary>
        /// Conditions in the order they were added; this order decides how the And/Or joins and the
        /// brackets read in the output.
        /// </summary>
        List<Parms> _listParms = new List<Parms>();
        /// <summary>
        /// Filled by GetWhereSentence slot for slot with _listParms; it is null until the first
        /// call, or holds whatever a caller assigns through SqlParms.
        /// </summary>
        SqlParameter[] _sqlParms = null;
        #endregion

        #region Function Method

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Only the conditions are cleared; _sqlParms keeps the array from the last
            // GetWhereSentence call until the next call replaces it.
            _listParms.Clear();
        }
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="operType">比较符</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="value">值</param>
        public void Add(string columnName, ComparOperators operType, ParamDataType dataType, object value)
        {
            // LogicalOper and Bracket are not set here, so they keep whatever values a new Parms
            // starts with.
            _listParms.Add(new Parms()
            {
                ColumnName = columnName,
                ComparOper = operType,
                DataType = dataType,
                Value = value
            });
        }

        /// <summary>
        /// 添加字符参数
        /// </summary>
        public void Add(string columnName, ComparOperators operType, string value)
        {
            // Shorthand that tags the value as ParamDataType.String, so both sentence builders
            // treat it as text.
            Add(columnName, operType, ParamDataType.String, value);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="operType">比较符</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="value">值</param>
        /// <param name="logicOper">逻辑，And和Or</param>
        public void Add(string columnName, ComparOperators operType, ParamDataType dataType, object value, LogicalOperator logicOper)
        {
            // Bracket is not set here, so it keeps the value a new Parms starts with.
            _listParms.Add(new Parms()
            {
                ColumnName = columnName,
                ComparOper = operType,
                DataType = dataType,
                Value = value,
                LogicalOper = logicOper
            });
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="operType">比较符</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="value">值</param>
        /// <param name="logicOper">逻辑，And和Or</param>
        /// <param name="bracket">括号，左，右，和为空</param>
        public void Add(string columnName, ComparOperators operType, ParamDataType dataType, object value, LogicalOperator logicOper, BracketPart bracket)
        {
            _listParms.Add(new Parms()
            {
                ColumnName = columnName,
                ComparOper = operType,
                DataType = dataType,
                Value = value,
                LogicalOper = logicOper,
                Bracket = bracket
            });
        }

        /// <summary>
        /// 取组合SQL语句
        /// </summary>
        /// <returns>SQL参数和值组合</returns>
        public string GetFilterSentence()
        {
            // Builds the condition with the values written in. Example: ("age", Greater, Integer,
            // 5) followed by ("name", Like, String, "O'B", Or) gives "age > 5 Or name like
            // 'O''B'". No WHERE keyword is added, and an empty list returns "".
            string strComparOper = "=";
            string strWhere = "";
            foreach (Parms parm in _listParms)
            {
                // Any operator not listed, including plain equality, falls through to " = ".
                switch (parm.ComparOper)
                {
                    case ComparOperators.Greater:
                        strComparOper = " > ";
                        break;
                    case ComparOperators.GreaterAndEqual:
                        strComparOper = " >= ";
                        break;
                    case ComparOperators.Less:
                        strComparOper = " < ";
                        break;
                    case ComparOperators.LessAndEqual:
                        strComparOper = " <= ";
                        break;
                    case ComparOperators.Like:
                        strComparOper = " like ";
                        break;
                    case ComparOperators.In:
                        strComparOper = " in ";
                        break;
                    case ComparOperators.NotIn:
                        strComparOper = " not in ";
                        break;
                    case ComparOperators.NotEqual:
                        strComparOper = " <> ";
                        break;
                    case ComparOperators.Is:
                        strComparOper = " is ";
                        break;
                    default:
                        strComparOper = " = ";
                        break;
                }
                // The first entry gets no joiner, so its LogicalOper is ignored. Later entries get
                // " And " only when LogicalOper is And; any other value gives " Or ".
                if (strWhere.Length > 0)
                {
                    if (parm.LogicalOper == LogicalOperator.And)
                    {
                        strWhere += " And ";
                    }
                    else
                    {
                        strWhere += " Or ";
                    }
                }
                string strOneSparam = "";
                switch (parm.DataType)
                {
                    // DBNull writes the word null whatever Value holds, so Is with DBNull gives
                    // "col is  null ".
                    case ParamDataType.DBNull:
                        strOneSparam = parm.ColumnName + strComparOper + " null ";
                        break;
                    // Numbers go in unquoted after their ToString text is trimmed; a null Value
                    // throws NullReferenceException here and in the default case.
                    case ParamDataType.Integer:
                    case ParamDataType.Decimal:
                        strOneSparam = parm.ColumnName + strComparOper + parm.Value.ToString().Trim();
                        break;
                    default:
                        // Text, dates and every other type are trimmed and wrapped in single
                        // quotes, and each quote inside the value is doubled, so O'B becomes
                        // 'O''B'.
                        strOneSparam = parm.ColumnName + strComparOper + "'" + parm.Value.ToString().Trim().Replace("'", "''") + "'";
                        break;
                }

                // Begin puts " (" before this condition and End puts ") " after it; nothing counts
                // them, so the caller must pair them. Example: A, then B with Or and Begin, then C
                // with And and End gives "A Or  (B And C) ".
                switch (parm.Bracket)
                {
                    case BracketPart.Begin:
                        strOneSparam = " (" + strOneSparam;
                        break;
                    case BracketPart.End:
                        strOneSparam += ") ";
                        break;
                    case BracketPart.None:
                        break;
                }
                strWhere += strOneSparam;
                strOneSparam = "";
            }
            return strWhere;
        }
        /// <summary>
        /// 取组合SQL语句，并返回相对应的参数
        /// </summary>
        /// <returns>SQL参数和值组合</returns>
        public string GetWhereSentence()
        {
            // Builds a WHERE clause with @ placeholders and fills _sqlParms in the same pass.
            // Example: ("age", Greater, Integer, 5) gives " WHERE age > @age", with SqlParms[0]
            // named @age, DbType Int32 and Value 5.
            string strWhere = "";
            // A fresh array sized to the entry count replaces any earlier one, so SqlParms matches
            // only the latest call.
            _sqlParms = new SqlParameter[_listParms.Count];
            int iOrder = 0;
            string strComparOper = "=";
            string strOneSparam = "";
            DbType dbType = DbType.String;
            foreach (Parms parm in _listParms)
            {
                switch (parm.ComparOper)
                {
                    case ComparOperators.Greater:
                        strComparOper = " > ";
                        break;
                    case ComparOperators.GreaterAndEqual:
                        strComparOper = " >= ";
                        break;
                    case ComparOperators.Less:
                        strComparOper = " < ";
                        break;
                    case ComparOperators.LessAndEqual:
                        strComparOper = " <= ";
                        break;
                    case ComparOperators.Like:
                        strComparOper = " like ";
                        break;
                    case ComparOperators.In:
                        strComparOper = " in ";
                        break;
                    case ComparOperators.NotIn:
                        strComparOper = " not in ";
                        break;
                    case ComparOperators.NotEqual:
                        strComparOper = " <> ";
                        break;
                    case ComparOperators.Is:
                        strComparOper = " is ";
                        break;
                    default:
                        strComparOper = " = ";
                        break;
                }
                if (strWhere.Length > 0)
                {
                    if (parm.LogicalOper == LogicalOperator.And)
                    {
                        strWhere += " And ";
                    }
                    else
                    {
                        strWhere += " Or ";
                    }
                }
                // DataType only chooses the SqlParameter type here. There is no DBNull case as in
                // GetFilterSentence, so DBNull falls to String.
                switch (parm.DataType)
                {
                    case ParamDataType.Integer:
                        dbType = DbType.Int32;
                        break;
                    case ParamDataType.Decimal:
                        dbType = DbType.Decimal;
                        break;
                    case ParamDataType.DateTime:
                        dbType = DbType.DateTime;
                        break;
                    default:
                        dbType = DbType.String;
                        break;
                }

                // Runs before this entry's slot is filled, so the name check sees only the names
                // taken by earlier entries.
                string parmName = CheckIsParmExist(parm.ColumnName);
                // Is with DBNull.Value writes a literal null instead of a placeholder. When the
                // operator is Is, a null Value throws on the Equals call.
                if (parm.ComparOper == ComparOperators.Is && parm.Value.Equals(DBNull.Value))
                {
                    strOneSparam = parm.ColumnName + strComparOper + "null ";
                }
                else if (parm.ComparOper == ComparOperators.NotIn || parm.ComparOper == ComparOperators.In)
                {
                    // In and NotIn put Value's text straight inside the parentheses, so Value must
                    // already be a list such as "1,2,3", giving "col in ( 1,2,3 )".
                    strOneSparam = parm.ColumnName + strComparOper + "( " + parm.Value + " )";
                }
                else
                {
                    // Every other case compares against the placeholder, whose value comes from
                    // the SqlParameter built below.
                    strOneSparam = parm.ColumnName + strComparOper + "@" + parmName;
                }

                switch (parm.Bracket)
                {
                    case BracketPart.Begin:
                        strOneSparam = " (" + strOneSparam;
                        break;
                    case BracketPart.End:
                        strOneSparam += ") ";
                        break;
                    case BracketPart.None:
                        break;
                }
                strWhere += strOneSparam;
                strOneSparam = "";
                // Slot iOrder matches this entry's position in _listParms, because iOrder advances
                // once per entry.
                _sqlParms[iOrder] = new SqlParameter();
                _sqlParms[iOrder].ParameterName = "@" + parmName;
                _sqlParms[iOrder].DbType = dbType;
                // Value is passed as given, with no trimming or quoting, unlike GetFilterSentence.
                _sqlParms[iOrder].Value = parm.Value;

                iOrder++;
            }
            // The WHERE prefix is added only when at least one condition exists, so an empty list
            // returns "".
            if (strWhere.Length > 0)
            {
                strWhere = " WHERE " + strWhere;
            }
            return strWhere;
        }

        private string CheckIsParmExist(string strValue)
        {
            foreach (SqlParameter parm in _sqlParms)
            {
                if (parm != null && parm.ParameterName == "@" + strValue)
                {
                    strValue += "1";
                    strValue = CheckIsParmExist(strValue);
                    break;
                }
            }
            return strValue;
        }
        #endregion

        #region Properties Method

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it are seen by both builders.
        /// </summary>
        public List<Parms> ListParms
        {
            get { return _listParms; }
        }

        /// <summary>
        /// Read it after GetWhereSentence returns. The setter lets callers replace the array, but
        /// the next GetWhereSentence call overwrites it again.
        /// </summary>
        public SqlParameter[] SqlParms
        {
            get { return _sqlParms; }
            set { _sqlParms = value; }
        }

        #endregion
    }
}
