/*
 * Holds one weight reading as plain settable properties with no logic; _net and _trae appear both
 * as decimals and as strings, which nothing here keeps in step.
 */
namespace EVMETOR.Balance
{
    public class EVMETORWeightData
    {
        public bool _isSuecess { get; set; }
        public decimal _net { get; set; }
        public decimal _trae { get; set; }
        public bool _isWD { get; set; }
        public bool _isLW { get; set; }
        public bool _isPZ { get; set; }
        public string _msg { get; set; }
        public string _netStr { get; set; }
        public string _traeStr { get; set; }
        public bool _isUnderLoad { get; set; }//欠载
        public bool _isOverLoad { get; set; }//超载
        public string strLong { get; set; }

    }
}
