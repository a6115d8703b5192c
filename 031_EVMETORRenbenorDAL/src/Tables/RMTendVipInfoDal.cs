using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMTendVipInfoDal (table t_rm_tend_vip_info, key card_id,card_no,item_no)
    /// </summary>
    public class RMTendVipInfoDal : TableDal
    {
        public RMTendVipInfoDal()
            : base(typeof(t_rm_tend_vip_info), "card_id", "card_no", "item_no")
        {
        }
    }
}
