/*
 * Plain data holder for one operand: two code strings, three flags and a source string, each
 * exposed as a read-write property with no checks.
 */
namespace EVMETOR.FOOD.Promote
{
    public class ModelParm
    {
        private string _typeNo = string.Empty;
        public string TypeNo
        {
            get { return _typeNo; }
            set { _typeNo = value; }
        }

        private string _codeNo = string.Empty;
        public string CodeNo
        {
            get { return _codeNo; }
            set { _codeNo = value; }
        }

        /// <summary>
        /// The three flags are independent booleans that default to false; nothing here stops more
        /// than one of them being set at once.
        /// </summary>
        private bool _isQty;
        public bool IsQty
        {
            get { return _isQty; }
            set { _isQty = value; }
        }

        private bool _isAmt;
        public bool IsAmt
        {
            get { return _isAmt; }
            set { _isAmt = value; }
        }

        private bool _isN;
        public bool IsN
        {
            get { return _isN; }
            set { _isN = value; }
        }

        private string _sourceStr = string.Empty;
        public string SourceStr
        {
            get { return _sourceStr; }
            set { _sourceStr = value; }
        }

    }
}
