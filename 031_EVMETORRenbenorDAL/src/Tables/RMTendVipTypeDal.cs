using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMTendVipTypeDal (table t_rm_tend_vip_type, key type_id,item_no)
    /// </summary>
    public class RMTendVipTypeDal : TableDal
    {
        public RMTendVipTypeDal()
            : base(typeof(t_rm_tend_vip_type), "type_id", "item_no")
        {
        }
    }
}
