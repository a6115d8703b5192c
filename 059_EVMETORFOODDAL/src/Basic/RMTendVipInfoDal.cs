using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 储值卡项目（t_rm_tend_vip_info）
    /// </summary>
    public class RMTendVipInfoDal : EntityDal<t_rm_tend_vip_info>
    {
        public RMTendVipInfoDal() : base("card_id", "item_no") { }
    }
}
