using System.Collections.Generic;

namespace ReportDesigner.BarcodeLib
{
    /// <summary>
    /// 条码编码类的公共部分：原始数据与编码中出现的错误（IBarcode 的 RawData、Errors）
    /// </summary>
    abstract class BarcodeCommon
    {
        protected string Raw_Data = string.Empty;

        protected List<string> _Errors = new List<string>();

        public string RawData
        {
            get { return Raw_Data; }
        }

        public List<string> Errors
        {
            get { return _Errors; }
        }
    }
}
