using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSSheetNoDal (table t_sys_sheet_no, key sheet_id)
    /// </summary>
    public class SYSSheetNoDal : TableDal
    {
        public SYSSheetNoDal()
            : base(typeof(t_sys_sheet_no), "sheet_id")
        {
        }
    }
}
