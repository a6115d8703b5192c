using System.Windows.Forms;
using System.Data.SqlClient;
using DataTransfer.Utils;

namespace DataTransfer.Business
{
    /// <summary>
    /// 传输类型
    /// </summary>
    public enum TransferType { 增量 = 1, 全部 = 2 }
}
