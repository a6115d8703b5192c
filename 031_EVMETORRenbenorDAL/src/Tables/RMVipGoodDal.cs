using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMVipGoodDal (table t_rm_vip_good, key vg_no,vg_bdate,vg_edate,vg_branch_no)
    /// </summary>
    public class RMVipGoodDal : TableDal
    {
        public RMVipGoodDal()
            : base(typeof(t_rm_vip_good), "vg_no", "vg_bdate", "vg_edate", "vg_branch_no")
        {
        }
    }
}
