using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMVipDiscountDal (table t_rm_vip_discount, key vip_type,ralvibex_num)
    /// </summary>
    public class RMVipDiscountDal : TableDal
    {
        public RMVipDiscountDal()
            : base(typeof(t_rm_vip_discount), "vip_type", "ralvibex_num")
        {
        }
    }
}
