/*
 * Holds one query parameter entry as six read/write properties over private fields: a column name,
 * a data type, an untyped value, a comparison operator, a logical operator and a bracket marker.
 * Nothing in the class checks that Value agrees with DataType or that the operators fit together,
 * so any caller that builds a condition from it has to do that.
 */
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Renbenor.Model
{
    public class Parms
    {
        /// <summary>
        /// 参数名
        /// </summary>
        private string _ColumnName = string.Empty;
        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        private ParamDataType _DataType;
        public ParamDataType DataType
        {
            get { return _DataType ; }
            set { _DataType = value; }
        }
        /// <summary>
        /// 参数值
        /// </summary>
        private object _value;
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// 运算符
        /// </summary>
        private ComparOperators _comparOper;
        public ComparOperators ComparOper
        {
            get { return _comparOper; }
            set { _comparOper = value; }
        }

        /// <summary>
        /// 逻辑符
        /// </summary>
        private LogicalOperator _logicalOper;
        public LogicalOperator LogicalOper
        {
            get { return _logicalOper; }
            set { _logicalOper = value; }
        }
        /// <summary>
        /// 括号
        /// </summary>
        private BracketPart _bracket;
        public BracketPart Bracket
        {
            get { return _bracket; }
            set { _bracket = value; }
        }
    }
}
