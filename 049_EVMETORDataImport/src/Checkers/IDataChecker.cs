using EVMETOR.DataImport.Utils;
using System.Data;

namespace EVMETOR.DataImport.Checkers
{
    /// <summary>
    /// 数据检查接口类
    /// </summary>
    public interface IDataChecker
    {
        /// <summary>
        /// 检查数据
        /// </summary>
        void CheckData(DataRow row, DataColumn dc);
    }
}
