using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMSheetDetailDal (table t_im_sheet_detail, key flow_id)
    /// </summary>
    public class IMSheetDetailDal : TableDal
    {
        public IMSheetDetailDal()
            : base(typeof(t_im_sheet_detail), "flow_id")
        {
        }
    }
}
