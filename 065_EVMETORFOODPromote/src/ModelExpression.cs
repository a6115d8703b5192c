/*
 * Plain data holder describing one promotion expression: a result operand, two input operands, an
 * operator string, a logic flag, an and-switch and a command name. It has no behaviour of its own;
 * each property simply reads or writes its backing field.
 */
namespace EVMETOR.FOOD.Promote
{
    public class ModelExpression
    {
        #region Fields
        /// <summary>
        /// The three operand fields start null until assigned, while every string field starts
        /// empty rather than null.
        /// </summary>
        private ModelParm _result;
        private string _logicaFlag = string.Empty;
        private string _operator = string.Empty;
        private ModelParm _parmA;
        private ModelParm _parmB;
        /// <summary>
        /// Unlike the other fields, this one starts as true, so an expression that never sets IsAnd
        /// reports the and-case.
        /// </summary>
        private bool _isAnd = true;
        private string _commandName = string.Empty;
        #endregion

        public ModelParm Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string LogicaFlag
        {
            get { return _logicaFlag; }
            set { _logicaFlag = value; }
        }

        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public ModelParm ParmA
        {
            get { return _parmA; }
            set { _parmA = value; }
        }

        public ModelParm ParmB
        {
            get { return _parmB; }
            set { _parmB = value; }
        }

        public bool IsAnd
        {
            get { return _isAnd; }
            set { _isAnd = value; }
        }

        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }
    }
}
