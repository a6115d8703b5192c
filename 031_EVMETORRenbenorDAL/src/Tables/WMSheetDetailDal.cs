using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:WMSheetDetailDal (table t_wm_sheet_detail, key flow_id)
    /// </summary>
    public class WMSheetDetailDal : TableDal
    {
        public WMSheetDetailDal()
            : base(typeof(t_wm_sheet_detail), "flow_id")
        {
        }
    }
}
