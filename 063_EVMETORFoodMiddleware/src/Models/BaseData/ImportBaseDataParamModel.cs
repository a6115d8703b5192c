using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Settings for importing base data from a temporary Excel file.
    /// </summary>
    [Serializable]
    public class ImportBaseDataParamModel
    {
        /// <summary>
        /// 临时EXCEL 存放父目录。必须以 \ 结尾或使用 staticWebRootPath 
        /// </summary>
        public string ImportTmpExcelPath { get; set; }

        /// <summary>
        /// Passed as one string, and the caller decides how it is split.
        /// </summary>
        public string ExceptKeys { get; set; }

        /// <summary>
        /// 临时EXCEL 上传到服务器的 散列KEY
        /// </summary>
        public string importTmpExcelDataKey { get; set; }
    }
}
