using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:PMSheetDetailDal (table t_pm_sheet_detail, key sheet_no,item_no,flow_id)
    /// </summary>
    public class PMSheetDetailDal : TableDal
    {
        public PMSheetDetailDal()
            : base(typeof(t_pm_sheet_detail), "sheet_no", "item_no", "flow_id")
        {
        }
    }
}
