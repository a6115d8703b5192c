using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMVipInfoDal (table t_rm_vip_info, key card_id)
    /// </summary>
    public class RMVipInfoDal : TableDal
    {
        public RMVipInfoDal()
            : base(typeof(t_rm_vip_info), "card_id")
        {
        }
    }
}
