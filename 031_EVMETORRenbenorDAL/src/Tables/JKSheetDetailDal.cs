using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:JKSheetDetailDal (table t_rm_payin_detail, key flow_id)
    /// </summary>
    public class JKSheetDetailDal : TableDal
    {
        public JKSheetDetailDal()
            : base(typeof(t_rm_payin_detail), "flow_id")
        {
        }
    }
}
