using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 储值卡类型项目（t_rm_tend_vip_type）
    /// </summary>
    public class RMTendVipTypeDal : EntityDal<t_rm_tend_vip_type>
    {
        public RMTendVipTypeDal() : base("type_id", "item_no") { }
    }
}
