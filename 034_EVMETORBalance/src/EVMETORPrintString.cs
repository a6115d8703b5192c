/*
 * Holds one line of text to print and a flag for large-font output, with no behaviour beyond
 * storing the two values. PrtSrt is an empty string after the parameterless constructor, and
 * IsBigSize stays false unless the two-argument constructor or the setter changes it.
 */
namespace EVMETOR.Balance
{
    using EVMETOR.Balance.Utils;

    public class EVMETORPrintString
    {
        /// <summary>
        /// Defaults to false, so text from the one-argument constructor prints at normal size.
        /// </summary>
        private bool _isBigSize;
        private string _prtSrt = "";

        public EVMETORPrintString()
        {
            this._prtSrt = "";
        }

        public EVMETORPrintString(string strPrt)
        {
            this._prtSrt = strPrt;
        }

        public EVMETORPrintString(string strPrt, bool isBigSize)
        {
            this._prtSrt = strPrt;
            this._isBigSize = isBigSize;
        }

        public bool IsBigSize
        {
            get
            {
                return this._isBigSize;
            }
            set
            {
                this._isBigSize = value;
            }
        }

        public string PrtSrt
        {
            get
            {
                return this._prtSrt;
            }
            set
            {
                this._prtSrt = value;
            }
        }
    }
}
